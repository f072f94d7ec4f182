/*
 * Switches the closet selection to trails and clears scrollsCrated, and does nothing when trails
 * are already selected.
 */
using UnityEngine;
public class ButtonSelectTrail : MonoBehaviour
{
    void OnMouseDown()
    {
        if (GameData.instance.closet._closetSelections == ClosetSelections.TRAILRENDERS)
            return;
        GameData.instance.closet._closetSelections = ClosetSelections.TRAILRENDERS;
        GameData.instance.closet.scrollsCrated = false;
    }

}
