/*
 * On release, starts a transition to the pachinko lobby and moves any positive _coinsInGame into
 * the inventory through AddMoney, cut to int. It then zeroes _coinsInGame so the same coins are
 * not added twice.
 */
using UnityEngine;

public class ButtonOpenPachinko : ButtonAction {
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
        GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.PACHINKO_LOBBY;
        GameData.instance.screencontroller.StartTransition();

        if (GameData.instance.inventoryManager._coinsInGame > 0)
        {
            GameData.instance.inventoryManager.AddMoney((int)GameData.instance.inventoryManager._coinsInGame);
            GameData.instance.inventoryManager._coinsInGame = 0;
        }
    }
}
