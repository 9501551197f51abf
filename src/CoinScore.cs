/*
 * Gives the player count points once when the player enters this coin's trigger, plays a pickup
 * sound, and removes the coin.
 */
using UnityEngine;

public class CoinScore : MonoBehaviour
{
    public int count;
    private GameObject player;
    public AudioClip audioClip;
    private AudioSource audioSource;
    private bool taken;
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        audioSource = player.GetComponent<AudioSource>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && !taken)
        {
            taken = true;
            collision.GetComponent<Player>().AddCoin(count);
            // The clip plays on the player's AudioSource, so it is not cut off when this coin is
            // destroyed.
            audioSource.PlayOneShot(audioClip);
            // The coin scores once; it is destroyed a second later.
            Destroy(gameObject,1f);
        }
    }
}
