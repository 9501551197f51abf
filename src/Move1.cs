/*
 * Moves an object back and forth over a span measured from its start position: x_distanceNow and
 * y_distanceNow are offsets kept between 0 and x_distance or y_distance, and each frame the
 * position is rebuilt as start plus offset.
 */
using UnityEngine;

public class Move1 : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public float x_begin;
    public float x_end;
    public float y_begin;
    public float y_end;
    public float x_distance;
    public float y_distance;
    public float x_speed;
    public float y_speed;
    public bool DontRotate = true;
    public float x_distanceNow;
    public float y_distanceNow;
    private void Start()
    {
        // Start overwrites any inspector x_begin and y_begin with the current position, and x_end
        // and y_end play no part in the motion.
        x_begin = transform.position.x;
        y_begin = transform.position.y;
        spriteRenderer = GetComponent<SpriteRenderer>();
        Vector3 local = transform.localScale;
        local.x = -local.x;
        transform.localScale = local;
    }
    public void Rotate()
    {
        // Mirroring happens only while DontRotate is true, its default.
        if (DontRotate)
        {
            Vector3 local = transform.localScale;
            local.x = -local.x;
            transform.localScale = local;
        }
    }
    void Update()
    {
        Vector3 pos = transform.position;
        x_distanceNow += Time.deltaTime * x_speed;
        pos.x = x_begin + x_distanceNow;
        y_distanceNow += Time.deltaTime * y_speed;
        pos.y = y_begin + y_distanceNow;
        transform.position = pos;
        // Overshoot past a limit stays in the offset; it turns only while heading past the limit,
        // so the reversed speed brings it back.
        if (x_distanceNow >= x_distance && x_speed > 0)
        {
            x_speed *= -1f;
            Rotate();
        }
        else if (x_distanceNow <= 0f && x_speed < 0)
        {
            x_speed *= -1f;
            Rotate();
        }
        if (y_distanceNow >= y_distance && y_speed > 0)
        {
            y_speed *= -1f;
        }
        else if (y_distanceNow <= 0f && y_speed < 0)
        {
            y_speed *= -1f;
        }

    }
}
