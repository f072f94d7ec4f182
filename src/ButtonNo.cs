/*
 * On release, after the press toggle, hides the popup camera object held by the screen controller.
 */
using UnityEngine;

public class ButtonNo : ButtonAction {

	// Use this for initialization
	void Start () {
		
	}
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
		GameData.instance.screencontroller.Popup_Camera.SetActive(false);
    }
}
