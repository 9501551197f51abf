/*
 * Switches a named boss's Animator to the "Mig" state while the player touches this trigger, then
 * cross-fades it back to "WalkBoss" two seconds after the latest entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bosshead : MonoBehaviour
{
    public string Bossname;
    private GameObject Boss;
    private Animator animator;
    private void Start()
    {
        // Bossname must match a scene object that has an Animator, or Start fails here.
        Boss = GameObject.Find(Bossname);
        animator = Boss.GetComponent<Animator>();
    }
    private void Update()
    {

    }
    private IEnumerator ExitAnimation(float delay)
    {
        yield return new WaitForSeconds(delay);
        animator.CrossFade("WalkBoss", 0.1f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            animator.Play("Mig");
            // A new entry restarts the two seconds.
            StopAllCoroutines();
            StartCoroutine(ExitAnimation(2f));
        }
    }
}
