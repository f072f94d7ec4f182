/*
 * Switches the closet to the pets panel with the pets selection and clears scrollsCrated; a click
 * on the panel already shown only logs and returns.
 */
using UnityEngine;

public class ButtonPetsPanel : MonoBehaviour
{
    void OnMouseDown()
    {
        Debug.Log("Skins");
        if (GameData.instance.closet._closetPanels == ClosetPanels.PETS)
            return;
        GameData.instance.closet._closetPanels = ClosetPanels.PETS;
        GameData.instance.closet._closetSelections = ClosetSelections.PETS;

        GameData.instance.closet.scrollsCrated = false;
    }

}
