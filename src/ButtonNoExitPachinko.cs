/*
 * On release, deactivates this button's parent object, which also hides this button.
 */
using UnityEngine;

public class ButtonNoExitPachinko : ButtonAction {
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
