/*
 * Transition hooks: MiddleTransition swaps screens in ScreenController, and FinishTransition hides
 * the transition camera.
 */
using UnityEngine;

public class TransitionScript : MonoBehaviour {

    

    private void MiddleTransition()
    {
        GameData.instance.screencontroller.ChangeScreen();
    }

    private void FinishTransition()
    {
        GameData.instance.screencontroller.DesactiveTransition();
    }

}
