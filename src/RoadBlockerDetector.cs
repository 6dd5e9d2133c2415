using UnityEngine;

public class RoadBlockerDetector : MonoBehaviour
{
    public Animator roadBlocker;
    // Start is called before the first frame update
    void Start()
    {
        // Disabling the Animator freezes the barrier until a tagged collider enters.
        roadBlocker.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter enter");
        // Other colliders still log, but never start the animation.
        if (other.gameObject.CompareTag("PlayerCar")||other.gameObject.CompareTag("Player"))
        {
            Debug.Log("OnTriggerEnter enter");
            roadBlocker.enabled = true;
        }
    }
}
