/*
 * Destroys this object when it enters a collider on an object tagged "Stena".
 */
using UnityEngine;

public class DestroyFire : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Stena")
        {
            Destroy(gameObject);
        }

    }
}
