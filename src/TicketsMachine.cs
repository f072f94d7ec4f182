using UnityEngine;

public class TicketsMachine : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame so the count follows the inventory without any change event.
        this.transform.GetComponent<TextMesh>().text = GameData.instance.inventoryManager.ticktes.ToString();
    }
}
