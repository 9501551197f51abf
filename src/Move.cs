/*
 * Walks an object between absolute x and y bounds at per-second speeds, mirroring its scale on x
 * each time the horizontal direction reverses.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public float x_begin;
    public float x_end;
    public float y_begin;
    public float y_end;
    public float x_speed;
    public float y_speed;
    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        Vector3 local = transform.localScale;
        // Mirrors the object once at start; each later reversal mirrors it again, so facing
        // alternates with direction.
        local.x = -local.x;
        transform.localScale = local;
    }
    public void Rotate()
    {
        Vector3 local = transform.localScale;
        local.x = -local.x;
        transform.localScale = local;
    }
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x += Time.deltaTime * x_speed;
        pos.y += Time.deltaTime * y_speed;
        transform.position = pos;
        // Checks after moving and turns only while heading past a bound, so an overshoot of any
        // size is walked back.
        if (transform.position.x >= x_end && x_speed > 0)
        {
            x_speed *= -1f;
            Rotate();
        } else if (transform.position.x <= x_begin && x_speed < 0)
        {
            x_speed *= -1f;
            Rotate();
        }
        // Vertical motion bounces between y_begin and y_end the same way but never mirrors the
        // sprite; with y_speed 0 it stays still.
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
