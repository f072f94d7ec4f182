/*
 * Pachinko peg that plays its collided animation when hit, plus a sound when _isBouncer is set;
 * StopAnimation clears the flag again.
 */
using UnityEngine;

public class PatchinkoObstacle : MonoBehaviour
{

    private GameObject _lastObjectColliding;
    
    public bool _isBouncer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Repeated hits by the same object are ignored until a different one collides, so a ball
        // bouncing on this peg triggers it only once.
        if (other.gameObject != _lastObjectColliding)
        {
            if (_isBouncer == true)
            {
                transform.GetComponent<AudioSource>().Play();
            }
            _lastObjectColliding = other.gameObject;
            Debug.Log("Collide");
            transform.GetComponent<Animator>().SetBool("collided", true);
        }
    }

    void StopAnimation()
    {
        transform.GetComponent<Animator>().SetBool("collided", false);
    }
}
