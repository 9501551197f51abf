/*
 * Bobs an object up and down by a fixed distance per frame, using count as a frame counter between
 * turns.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    public float speed;
    public int flag;
    public int count;
    void Update()
    {
        Vector3 pos = transform.position;
        if (flag == 1)
        {
            pos.y += speed;
            transform.position = pos;
            count += 1;
            if (count >= 100)
            {
                flag = 0;
            }
        }
        else
        {
            pos.y -= speed;
            transform.position = pos;
            count -= 1;
            // Turning at -1 rather than 0 gives 101 falling frames against 100 rising ones from 0
            // to 100.
            if (count < 0)
            {
                flag = 1;
            }
        }
    }
}
