/*
 * Base obstacle that shakes the game camera the first time the player collides with it; isTouched,
 * shared with subclasses, blocks repeats.
 */
using UnityEngine;

public class ObstacleData : MonoBehaviour
{
    protected bool isTouched = false;

    void Start()
    {
        Init();
    }

    void Update () {

	}

    void FixedUpdate()
    {

    }

    public void Init()
    {
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (!isTouched)
        {
            if (other.gameObject.tag == "Player")
            {
                isTouched = true;
                GameData.instance.gameCamera.PlayShake();
            }
        }
    }

}
