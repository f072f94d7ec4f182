/*
 * Switches the closet selection to skins and clears scrollsCrated; a click while skins are already
 * selected is ignored.
 */
using UnityEngine;
using System.Xml.Serialization;

public class ButtonSelectSkin : MonoBehaviour
{
    void OnMouseDown()
    {
        if (GameData.instance.closet._closetSelections == ClosetSelections.SKINS)
            return;
        GameData.instance.closet._closetSelections = ClosetSelections.SKINS;
        GameData.instance.closet.scrollsCrated = false;
    }

}
