/*
 * Offsets the material's texture by half the player's x and y each physics step.
 */
using UnityEngine;

public class Scroll : MonoBehaviour{

    void Start () {

	}

    void FixedUpdate ()
    {
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GameData.instance.playerData.gameObject.transform.position.x / 2.0f, GameData.instance.playerData.gameObject.transform.position.y / 2.0f);
    }
}
