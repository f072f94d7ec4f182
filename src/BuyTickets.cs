/*
 * Gives only the press toggle on down and up; it starts no purchase.
 */
using UnityEngine;

public class BuyTickets : ButtonAction {

    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
    }
}
