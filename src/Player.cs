/*
 * Controls the player character: horizontal moves set the position directly each physics step,
 * jumps apply impulses only while touching ground, and trigger tags decide deaths, stomps, boss
 * hits, rocket boosts, bonuses and pipe teleports. Ground state is a count of current Ground
 * collisions, and score changes are mirrored into scoreText. The rocket trigger raises
 * signalEvent, which other components can listen to.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float speed;
    public float jumpForce;
    private int groundContacts;
    private bool isGrounded => groundContacts > 0;
    private bool jumpPressed;
    Rigidbody2D rigidbody2d;
    Animator animator;


    public int score;
    public Text scoreText;

    public UnityEvent signalEvent;

    public int health;

    private SpriteRenderer spriteRenderer;
    private void Start()
    {
        rigidbody2d = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        scoreText.text = score.ToString();
    }
    
    private void Update()
    {
        // GetKeyDown is reset each rendered frame, so the press is kept for the next physics step.
        if (Input.GetKeyDown(KeyCode.W))
        {
            jumpPressed = true;
        }
    }

    private void FixedUpdate()
    {
        if(jumpPressed)
        {
            jumpPressed = false;
            if (isGrounded)
            {
                Jump();
            }
        }

        //Moving
        Vector3 pos = transform.position;
        // Speed is a distance per physics step, not per second, and the transform is moved
        // directly rather than through the Rigidbody2D velocity.
        pos.x += Input.GetAxis("Horizontal") * speed;
        transform.position = pos;

        //Rotate
        if (Input.GetAxis("Horizontal") != 0)
        {
            if (Input.GetAxis("Horizontal") > 0) {
                spriteRenderer.flipX = false;
            }
            else if (Input.GetAxis("Horizontal") < 0)
            {
                spriteRenderer.flipX = true;
            }
            // The Animator's State parameter is 1 for any nonzero horizontal input and 0 when
            // idle.
            animator.SetInteger("State", 1);
        } 
        else
        {
            animator.SetInteger("State", 0);
        }
    }
    void Jump()
    {
        rigidbody2d.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
    }

    public void AddCoin(int count)
    {
        score += count;
        scoreText.text = score.ToString();
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            groundContacts++;
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            // Stays grounded while still touching another ground collider.
            groundContacts--;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        //Died 
        if (collision.gameObject.tag == "Died")
        {
            // Touching a "Died" trigger restarts from the scene at build index 0.
            SceneManager.LoadScene(0);
        }

        //Kill
        else if (collision.gameObject.tag == "Kill")
        {
            // Removes the parent of the Kill-tagged collider together with all its children,
            // including that collider.
            Destroy(collision.transform.parent.gameObject);
        }

        //Boss
        else if (collision.gameObject.tag == "Boss")
        {
            health -= 1;
            // The boss's parent object is destroyed only when health lands exactly on 0; health 3
            // takes three hits.
            if (health == 0)
            {
                Destroy(collision.transform.parent.gameObject);
            }

        }

        //Ruket
        else if (collision.gameObject.tag == "Roket")
        {
            signalEvent.Invoke();
            // Twice the normal jump impulse, applied even when not grounded.
            rigidbody2d.AddForce(transform.up * jumpForce*2f, ForceMode2D.Impulse);
        }

        // Trigger tag - BonusB
        else if (collision.gameObject.tag == "BonusB")
        {
            score += 5;
            scoreText.text = score.ToString();
            Destroy(collision.gameObject);
        }

        //pipe
        else if (collision.gameObject.tag == "Pipe")
        {
            Vector3 pos = transform.position;
            // A pipe moves the player straight to the fixed point (204, 50), keeping z.
            pos.x = 204f;
            pos.y = 50f;
            transform.position = pos;
        }
    }
}
