/*
 * Follows a tracked Player horizontally at a fixed height until the player's signalEvent fires,
 * then follows it on both axes.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    public Transform trackingObject;
    public bool camera = true;
    void Update()
    {
        // Once camera is false nothing here sets it back, so vertical following stays on.
        if (camera)
            transform.position = new Vector3(trackingObject.position.x, transform.position.y, transform.position.z);
        else
            transform.position = new Vector3(trackingObject.position.x, trackingObject.position.y, transform.position.z);
    }
    void OnSignalReceived()
    {
        camera = false;
    }
    private void OnEnable()
    {
        // Listens for the rocket signal of the Player that it tracks.
        trackingObject.GetComponent<Player>().signalEvent.AddListener(OnSignalReceived);
    }
}
