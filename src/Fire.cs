/*
 * Moves a projectile in a straight line from where it starts, adding x_speed and y_speed times
 * speed_up each second to offsets from that start point.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public float x_begin;
    public float x_end;
    public float y_begin;
    public float y_end;
    public float x_distance = 200f;
    public float y_distance = 200f;
    public float x_speed;
    public float y_speed;
    public float speed_up;
    public bool DontRotate = true;
    public float x_distanceNow;
    public float y_distanceNow;
    private void Start()
    {
        x_begin = transform.position.x;
        y_begin = transform.position.y;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    private void Update()
    {
        Vector3 pos = transform.position;
        // Offsets build on any inspector value of x_distanceNow and y_distanceNow; x_speed 3 with
        // speed_up 2 advances x by 6 per second.
        x_distanceNow += Time.deltaTime * x_speed * speed_up;
        pos.x = x_begin + x_distanceNow;
        y_distanceNow += Time.deltaTime * y_speed * speed_up;
        pos.y = y_begin + y_distanceNow;
        transform.position = pos;

    }
}
