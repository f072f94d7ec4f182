/*
 * On release, sets the game screen as the target when coming from the main menu, closet, score or
 * power-up screen. It then starts a transition in every case, so from any other screen the
 * transition runs to the target that was already set.
 */
using UnityEngine;

public class ButtonPlay : ButtonAction {

	// Use this for initialization
	void Start () {
		
	}
    void OnMouseDown()
    {
        ClickAction();
        Debug.Log("Button Down PLAY");
    }
    void OnMouseUp()
    {
        ClickAction();
        
        Debug.Log("Button UP PLAY okkk");
        switch (GameData.instance.screencontroller.SetScreenEnum)
        {
            case ScreenEnum.MENU_PRINCIPAL:
                GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.GAME;
                break;

            case ScreenEnum.CLOSET:
                GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.GAME;
                break;

            // Leaving the score screen also resets the player and banks the run's coins, cut to
            // int, before zeroing them, so a new run starts from zero.
            case ScreenEnum.PUNTUATION:
                GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.GAME;
                GameData.instance.playerData.ResetPlayer();
                if (GameData.instance.inventoryManager._coinsInGame > 0)
                {
                    GameData.instance.inventoryManager.AddMoney((int)GameData.instance.inventoryManager._coinsInGame);
                    GameData.instance.inventoryManager._coinsInGame = 0;
                }
                break;

            case ScreenEnum.POWERUP:
                GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.GAME;
                break;
        }
        GameData.instance.screencontroller.StartTransition();
    }
}
