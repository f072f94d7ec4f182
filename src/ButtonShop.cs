/*
 * On release, moves to the closet screen and banks positive _coinsInGame through AddMoney before
 * zeroing it. With _isPachinkoLeave set, it first removes any spawned reward star and shows the
 * HUD ButtonNo again, which the end of a round hides.
 */
using UnityEngine;

public class ButtonShop : ButtonAction {
    public bool _isPachinkoLeave = false;
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        // This pachinko cleanup runs before ClickAction, unlike the other buttons, which toggle
        // first.
        if (_isPachinkoLeave == true)
        {
            if (GameObject.Find("RewardStar(Clone)") != null)
            {
                GameObject.Find("RewardStar(Clone)").GetComponent<RewardStar>().DeleteRewardStarAndClearPachinko();
            }
            GameData.instance.screencontroller.hudCamera.gameObject.transform.Find("ButtonNo").gameObject.SetActive(true);
        }
        ClickAction();
        GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.CLOSET;
        GameData.instance.screencontroller.StartTransition();
        if (GameData.instance.inventoryManager._coinsInGame > 0)
        {
            GameData.instance.inventoryManager.AddMoney((int)GameData.instance.inventoryManager._coinsInGame);
            GameData.instance.inventoryManager._coinsInGame = 0;
        }
    }
}
