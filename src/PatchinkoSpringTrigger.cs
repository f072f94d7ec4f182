/*
 * Registers balls tagged EjectedBall or PatchinkoBall with the spring while they are inside this
 * trigger and unregisters them on exit, so only balls on the plunger at release get launched.
 */
using UnityEngine;

public class PatchinkoSpringTrigger : MonoBehaviour
{
    public PatchinkoSpringData patchinkospring;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "EjectedBall" || coll.gameObject.tag == "PatchinkoBall"){
            patchinkospring.AddBall(coll.gameObject);
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "PatchinkoBall" || coll.gameObject.tag == "EjectedBall"){
            patchinkospring.RemoveBall(coll.gameObject);
        }
    }
}
