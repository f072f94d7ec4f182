/*
 * One-shot trigger: the first collider to enter ejects the next ball, then the object disables
 * itself until ActiveTrigger re-enables it.
 */
using UnityEngine;

public class PatchinkoTrigger : MonoBehaviour
{
    public PatchinkoController patchinkoController;

    public void OnTriggerEnter2D(Collider2D other)
    {
        patchinkoController.patchinkoLifes.EjectNextBall();
        this.gameObject.SetActive(false);
    }

    public void ActiveTrigger()
    {
        this.gameObject.SetActive(true);
    }
}
