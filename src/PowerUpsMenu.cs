/*
 * On start, places a copy of the player's equipped hat, found by index in the item list, at the
 * spawning anchor.
 */
using UnityEngine;

public class PowerUpsMenu : MonoBehaviour {

    public Transform _startSpawningPos;
    public GameObject[] _itemsToScroll;

	void Start ()
    {
        Instantiate(GameData.instance.inventoryManager._listOfItems[GameData.instance.inventoryManager.playerInventory.equipedHat], _startSpawningPos.position, Quaternion.identity);
    }

    private ItemsScroll _powerUps;
    private ItemsScroll _powerUps2;
    private void Update()
    {
     
    }
}
