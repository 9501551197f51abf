/*
 * Walks an object through the positions waypoints in order and loops back to the first, moving at
 * most speed units per physics step.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float speed;
    public Vector3[] positions;
    private int currentTarget;
    public void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, positions[currentTarget], speed);
        // Exact equality holds because MoveTowards lands on the target once it is within speed.
        if (transform.position == positions[currentTarget])
        {
            if (currentTarget < positions.Length - 1)
            {
                currentTarget += 1;
            }
            else
            {
                currentTarget = 0;
            }
        }
    }
}
