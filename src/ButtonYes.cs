/*
 * On release, after the press toggle, starts a transition back to the main menu screen.
 */
using UnityEngine;

public class ButtonYes : ButtonAction {
    public GameObject root;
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
        GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.MENU_PRINCIPAL;

        GameData.instance.screencontroller.StartTransition();
    }
}
