using UnityEngine;

public class GameCamera : MonoBehaviour {

    public void PlayShake()
    {
        // Needs an Animator on the same object; Scene adds one to Main_Camera.
        GetComponent<Animator>().SetTrigger("Shake");
    }
}
