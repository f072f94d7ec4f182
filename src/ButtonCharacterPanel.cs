/*
 * Switches the closet to the character panel with skins selected and clears scrollsCrated;
 * clicking while already there does nothing.
 */
using UnityEngine;
public class ButtonCharacterPanel : MonoBehaviour
{
    void OnMouseDown()
    {
        if (GameData.instance.closet._closetPanels == ClosetPanels.CHARACTER)
            return;
        GameData.instance.closet._closetPanels = ClosetPanels.CHARACTER;
        GameData.instance.closet._closetSelections = ClosetSelections.SKINS;

        GameData.instance.closet.scrollsCrated = false;
    }

}
