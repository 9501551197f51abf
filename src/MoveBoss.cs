/*
 * Drives a boss that paces left and right over random leg lengths, bobs vertically within
 * y_distance, and every five seconds fires a Fire prefab toward the object named "Player".
 * Position is x_begin plus the signed offset x_go on x and y_begin plus y_distanceNow on y, with
 * x_begin and y_begin taken from the inspector.
 */
using UnityEngine;

public class MoveBoss : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public float x_begin;
    public float x_end;
    public float y_begin;
    public float y_end;
    public float x_speed;
    public float y_speed;
    public float x_distance;
    public float y_distance;
    public float x_distanceNow;
    public float y_distanceNow;

    public float x_random;

    public float x_strike;
    public float y_strike;
    public float x_strikeV;
    public float y_strikeV;

    public float x_vector;
    public float y_vector;

    private GameObject Mario;

    public GameObject Fire;
    public float x_go;
    public float speedfire;

    private Fire F;

    public bool DontRotate = true;

    private GameObject targetObject;
    private GameObject FireObj;

    private void Start()
    {
        Rotate();
        // The first shot fires immediately, then one every 5 seconds.
        InvokeRepeating("Strike", 0f, 5f);
    }
    public void Rotate()
    {
        if (DontRotate)
        {
            Vector3 local = transform.localScale;
            local.x = -local.x;
            transform.localScale = local;
        }
    }
    public void Strike()
    {
        Mario = GameObject.Find("Player");
        Vector2 target = Mario.transform.position;
        Vector2 origin = transform.position;
        FireObj = Instantiate(this.Fire, origin, Quaternion.identity);
        Rigidbody2D rb = FireObj.GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            Debug.Log("Okei");
            // Velocity scales with distance to the player: an offset of (4, 3) with speedfire 2
            // gives (8, 6).
            rb.velocity = (target - origin) * speedfire;
        }
    }
    void Update()
    {
        Vector3 pos = transform.position;
        // x_distanceNow counts unsigned travel on the current leg, while x_go keeps the signed
        // offset that sets the position.
        x_distanceNow += Mathf.Abs(Time.deltaTime * x_speed);
        x_go += Time.deltaTime * x_speed;
        pos.x = x_begin + x_go;
        y_distanceNow += Time.deltaTime * y_speed;
        pos.y = y_begin + y_distanceNow;
        transform.position = pos;
        if (x_distanceNow >= x_distance)
        {
            x_distanceNow = 0f;
            x_speed *= -1f;
            Rotate();
            // The int overload of Random.Range gives a new leg length from 5 to 24.
            x_distance = Random.Range(5, 25);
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
