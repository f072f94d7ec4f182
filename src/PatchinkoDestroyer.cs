using UnityEngine;

public class PatchinkoDestroyer : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        //Situacion extrema en la que la pelota se quede colgada en el lobby
        if(other.gameObject.tag == "EjectedBall")
        {
            // Queued balls keep the PatchinkoBall tag and are ignored. Lives are not changed here.
            Destroy(other.gameObject);
        }
    }
}
