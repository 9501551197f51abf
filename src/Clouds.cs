using UnityEngine;

public class Clouds : MonoBehaviour
{
    public float speed;
    private int V = 1;
    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x += speed * Time.deltaTime*V;
        transform.position = pos;
        // Reverses at fixed world x bounds; the speed field sets only the magnitude.
        if (transform.position.x >= 54.21)
        {
            V = -1;
        } 
        else if (transform.position.x <= -12.85)
        {
            V = 1;
        }
    }
}
