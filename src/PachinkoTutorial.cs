/*
 * Passes FinishTutorial on to the screen controller's FinishPachinkoTutorial; nothing else happens
 * here.
 */
using UnityEngine;

public class PachinkoTutorial : MonoBehaviour {

    void FinishTutorial()
    {
        GameData.instance.screencontroller.FinishPachinkoTutorial();
    }
}
