/*
 * Starts a pachinko round by spending one ticket. Setting pachinkoStart makes PatchinkoLifes reset
 * lives and balls on its next FixedUpdate. The lobby button then moves to the pachinko screen,
 * while the replay button clears the previous reward star and end popup in place. Without tickets,
 * the lobby button shows the lobby popup and the replay button does nothing.
 */
using UnityEngine;

public class ButtonPlayPachinko : ButtonAction {
    public bool _isReplay = false;
    void OnMouseDown()
    {
        ClickAction();
    }

    /// <summary>
    /// Only replay buttons are tinted each frame: white when a ticket is available, otherwise grey
    /// at half alpha.
    /// </summary>
    void Update()
    {
        if (_isReplay == true)
        {
            if (GameData.instance.inventoryManager.ticktes > 0)
            {
                GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                GetComponent<SpriteRenderer>().color = Color.grey;
                Color buttonColor = GetComponent<SpriteRenderer>().color;
                buttonColor.a = 0.5f;
                GetComponent<SpriteRenderer>().color = buttonColor;
            }
        }
    }

    void OnMouseUp()
    {
        ClickAction();
        if (GameData.instance.inventoryManager.ticktes > 0)
        {
            GameData.instance.pachinkoStart = true;
            GameData.instance.inventoryManager.ticktes--;
            GameData.instance.screencontroller.hudCamera.GetComponent<hudMenu>().StartFeedBackTicketBought();

            if (_isReplay == true)
            {
                if (GameObject.Find("RewardStar(Clone)") != null)
                {
                    GameObject.Find("RewardStar(Clone)").GetComponent<RewardStar>().DeleteRewardStarAndClearPachinko();
                }
                GameData.instance.patchinkoLifes._popUpEndPachinko.SetActive(false);
                // Shows the HUD ButtonNo again, which PatchinkoLifes hid when the round ended.
                GameData.instance.screencontroller.hudCamera.gameObject.transform.Find("ButtonNo").gameObject.SetActive(true);
            }
            else
            {
                GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.PACHINKO;
                GameData.instance.screencontroller.StartTransition();
            }

        }
        else
        {
            if (_isReplay == false)
            {
                GameData.instance.lobbyMenu.ShowPopUp();
            }
        }
    }
}
