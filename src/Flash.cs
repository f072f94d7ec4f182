/*
 * Destroys the linked coin object whenever ObjectDestroy is called.
 */
using UnityEngine;

public class Flash : MonoBehaviour {
    public GameObject coin;

    public void ObjectDestroy()
    {
        Destroy(coin.gameObject);
    }
}
