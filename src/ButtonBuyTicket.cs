/*
 * Sells tickets when the button is released, then closes the lobby popup in every case. With
 * ONETICKET it spends TICKETPRICE coins only when globalMoney covers the price. The pack options
 * first call RestoreInventory and ask iabManager for 5, 15 or 50 tickets only while no payment is
 * being processed.
 */
using UnityEngine;

public class ButtonBuyTicket : ButtonAction
{

    public TypeOfBuy _typeOfBuy;
    private static readonly int TICKETPRICE = 500;          //Precio de cada ticket en monedas.
    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
        switch (_typeOfBuy)
        {
            case TypeOfBuy.ONETICKET:
                // Trace: with 499 coins nothing changes and no tracking event is sent; with 500
                // the balance drops to 0, one ticket is added and the purchase is tracked.
                if (GameData.instance.inventoryManager.globalMoney >= TICKETPRICE)
                {
                    GameData.instance.inventoryManager.globalMoney -= TICKETPRICE;
                    GameData.instance.inventoryManager.ticktes++;
                   
                    GameData.instance.tracker.GaBuyTicketWithCoins();
                }
                break;
            case TypeOfBuy.FIVETICKETS:
                GameData.instance.iabManager.RestoreInventory();
                if (!GameData.instance.iabManager.processingPayment)
                    GameData.instance.iabManager.BuyTickets(5);
                break;
            case TypeOfBuy.FIFTEENTICKETS:
                GameData.instance.iabManager.RestoreInventory();
                if (!GameData.instance.iabManager.processingPayment)
                    GameData.instance.iabManager.BuyTickets(15);
                break;
            case TypeOfBuy.FIFTYTICKETS:
                GameData.instance.iabManager.RestoreInventory();
                if (!GameData.instance.iabManager.processingPayment)
                    GameData.instance.iabManager.BuyTickets(50);
                break;
        }

        GameData.instance.lobbyMenu.UnShowPopUp();
    }
}
