/*
 * When a ball tagged EjectedBall enters, plays the particle system on the first child every time,
 * and on the second child only if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatchinkoTriggerScore : MonoBehaviour
{
    public PatchinkoScore patchinkoScore;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "EjectedBall")
        {
            this.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            if(this.transform.childCount > 1)
            {
                this.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            }
        }
    }
}
