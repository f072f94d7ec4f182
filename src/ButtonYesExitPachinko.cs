/*
 * On release, closes its parent object and ends the pachinko round: lives go to -1, all balls are
 * destroyed, pending spawns are cancelled and queued throws are cleared.
 */
using UnityEngine;

public class ButtonYesExitPachinko : ButtonAction {
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
        gameObject.transform.parent.gameObject.SetActive(false);
        GameData.instance.patchinkoLifes.lifes = -1;
        GameData.instance.patchinkoLifes.DeletePachinko();
        GameData.instance.patchinkoLifes.patchinkoController.patchinkoSpringData.ClearBallsToBeThrown();
    }
}
