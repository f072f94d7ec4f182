/*
 * Switches the closet selection to hats and clears scrollsCrated, unless hats are already
 * selected.
 */
using UnityEngine;
public class ButtonSelectHat : MonoBehaviour
{
    void OnMouseDown()
    {
        if (GameData.instance.closet._closetSelections == ClosetSelections.HATS)
            return;
        GameData.instance.closet._closetSelections = ClosetSelections.HATS;
        GameData.instance.closet.scrollsCrated = false;
    }

}
