/*
 * Moves a cloud back and forth along x between -12.85 and 54.21 at speed units per second.
 */
using UnityEngine;

public class Clouds : MonoBehaviour
{
    public float speed;
    private int direction = 1;
    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x += speed * Time.deltaTime*direction;
        transform.position = pos;
        // Direction flips only after a bound has been crossed.
        if (transform.position.x >= 54.21)
        {
            direction = -1;
        } 
        else if (transform.position.x <= -12.85)
        {
            direction = 1;
        }
    }
}
