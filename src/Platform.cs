/*
 * Moves a platform between absolute x and y bounds at per-second speeds, reversing each axis when
 * it passes a bound while still heading outward.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{

    public float x_begin;
    public float x_end;
    public float y_begin;
    public float y_end;
    public float x_speed;
    public float y_speed;
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x += Time.deltaTime * x_speed;
        pos.y += Time.deltaTime * y_speed;
        transform.position = pos;
        // Testing the speed sign keeps the axis from flipping again on the next frame while it is
        // still outside the bound.
        if (transform.position.x >= x_end && x_speed > 0)
        {
            x_speed *= -1f;
        }
        else if (transform.position.x <= x_begin && x_speed < 0)
        {
            x_speed *= -1f;
        }
        if (transform.position.y >= y_end && y_speed > 0)
        {
            y_speed *= -1f;
        }
        else if (transform.position.y <= y_begin && y_speed < 0)
        {
            y_speed *= -1f;
        }
    }
}
