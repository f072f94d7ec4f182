/*
 * On press, unpauses time and switches straight to the game screen with ChangeScreen instead of a
 * transition.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

    void OnMouseDown()
    {
        GameData.instance.timeController.TimeControlUnPause();
        GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.GAME;
        GameData.instance.screencontroller.ChangeScreen();
    }
}
