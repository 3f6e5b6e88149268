/*
 * Slows the Player2-tagged object on a trigger surface: entry caches its root Rigidbody, each
 * physics step inside adds friction to drag, and exit sets drag to 0.1.
 */
using UnityEngine;





public class SurfaceManager : MonoBehaviour
{
    public float surfaceType;

    [System.NonSerialized]
    public float friction;

    private Rigidbody body;

    // Use this for initialization
    void Start()
    {
		
        // Other values leave friction at 0, adding no drag.
        if(surfaceType == 1)
        {
            friction = 0.1f;
        }
        else if(surfaceType == 2)
        {
            friction = 0.5f;
        }
    }

    // Update is called once per frame
    void Update()
    {
		
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.transform.root.CompareTag("Player2"))
        {
            body = col.transform.root.GetComponent<Rigidbody>();
        }
    }

    void OnTriggerStay(Collider col)
    {
        // Caps growth: with friction 0.5, drag 3.0 becomes 3.5, then stops.
        if(col.transform.root.CompareTag("Player2") && body.drag <= 3)
        {
            body.drag += friction;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.transform.root.CompareTag("Player2"))
        {
            body.drag = 0.1f;
        }
    }
}
