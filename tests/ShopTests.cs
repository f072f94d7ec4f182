/*
 * Runs the closet and pachinko screens through Play: the HUD wallet texts, coins turning into
 * tickets, the pachinko lobby, and the buy popup with its coin and store purchases. Store.pays,
 * set to false by each new Play, decides whether a pack bought through the store is paid.
 */
using UnityEngine;
using Xunit;

// The wallet, the pachinko lobby and buying tickets.
public class ShopTests
{
    /// <summary>
    /// Reads the text of a named child of the Hud object; a missing Hud or child throws.
    /// </summary>
    static string Text(string name)
    {
        return Play.Find("Hud").transform.Find(name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void Every500CoinsBecomeATicketAndTheHudShowsCoinsTicketsAndTheBar()
    {
        Play play = new Play();
        play.Do("click ButtonShop", "wait 1.5");
        // 1250 coins hold two whole 500s, so within a frame two tickets come and 250 coins are
        // left.
        Play.data.inventoryManager.globalMoney = 1250;
        play.Do("wait 0.1");
        Assert.Equal(250, Play.data.inventoryManager.globalMoney);
        Assert.Equal(2, Play.data.inventoryManager.ticktes);
        Assert.True(Play.Find("FeedBackTicket").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("250", Text("coins"));
        Assert.Equal("2", Text("tickets"));
        Transform hud = Play.Find("Hud").transform;
        float middle = (hud.Find("BarStart").position.x + hud.Find("BarEnd").position.x) / 2;
        // 250 of 500 is half way to the next ticket, so the bar sits midway between its ends.
        Assert.Equal(middle, hud.Find("CoinsProgressionBar").position.x, 3);
    }

    [Fact]
    public void ThePachinkoButtonAddsTheRunsCoinsAndOpensTheLobbyWhereBallsFallAndTheMachineShowsTickets()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 3");
        play.Die();
        int coins = Play.data.playerData.coinsPicked;
        // The run's coins go into a wallet that was 0 in this fresh folder.
        play.Do("click ButtonOpenPachinko", "wait 1.5");
        Assert.Equal(coins, Play.data.inventoryManager.globalMoney);
        Assert.Equal(ScreenEnum.PACHINKO_LOBBY, Play.data.screencontroller.SetScreenEnum);
        Assert.NotNull(Play.Find("PachinkoLobby"));
        Assert.Equal("0", Play.Find("TicketsMachine").GetComponent<TextMesh>().text);
        play.Do("wait 10");
        int balls = GameObject.FindObjectsOfType<PatchinkoBola>().Length;
        // Ten seconds in the lobby let one to three balls fall.
        Assert.InRange(balls, 1, 3);

        // With no ticket, play opens the popup; leaving for the closet closes it, and no new balls
        // appear over the next three seconds.
        play.Do("click ButtonPlayPachinko", "click ButtonShop", "wait 1.5");
        Assert.Null(Play.Find("BuyPopup"));
        balls = GameObject.FindObjectsOfType<PatchinkoBola>().Length;
        play.Do("wait 3");
        Assert.Equal(balls, GameObject.FindObjectsOfType<PatchinkoBola>().Length);
    }

    [Fact]
    public void WithoutATicketPlayOpensTheBuyPopupWhereTicketsAreBoughtWithCoinsOrPacks()
    {
        Play play = new Play();
        play.Ride();
        play.Die();
        play.Do("click ButtonOpenPachinko", "wait 1.5", "click ButtonPlayPachinko");
        Assert.NotNull(Play.Find("BuyPopup"));
        Assert.Null(Play.Find("ButtonPlayPachinko"));
        Play.data.inventoryManager.globalMoney = 499;
        // 499 is one short of a ticket, so buying adds none and the popup closes.
        play.Do("click ButtonBuyOne");
        Assert.Equal(0, Play.data.inventoryManager.ticktes);
        Assert.Null(Play.Find("BuyPopup"));

        // The wallet turns 500 coins into a ticket every frame, so the coins are bought with at once.
        play.Do("click ButtonPlayPachinko", "press ButtonBuyOne");
        Play.data.inventoryManager.globalMoney = 600;
        // OnMouseUp is sent right after the coins are set, before a frame can turn 500 of them
        // into a ticket.
        Play.Find("ButtonBuyOne").SendMessage("OnMouseUp");
        Assert.Equal(1, Play.data.inventoryManager.ticktes);
        // 600 less the 500 paid leaves 100.
        Assert.Equal(100, Play.data.inventoryManager.globalMoney);
        Assert.Contains("Shop/BuyTicketWithCoins 1", Analytics.events);
    }

    [Fact]
    public void APackGoesThroughTheStoreWhichAnswersUnpaidUnlessATestMakesItPay()
    {
        Play play = new Play();
        play.Ride();
        play.Die();
        play.Do("click ButtonOpenPachinko", "wait 1.5", "click ButtonPlayPachinko", "click ButtonBuyFive");
        Assert.Equal(0, Play.data.inventoryManager.ticktes);
        // With Store.pays false the five-pack gives no tickets and no payment is left in progress.
        Assert.False(Play.data.iabManager.processingPayment);

        Store.pays = true;
        play.Do("click ButtonPlayPachinko", "click ButtonBuyFifteen");
        Assert.Equal(15, Play.data.inventoryManager.ticktes);
        // Fifteen tickets arrive while Store.Owned stays empty.
        Assert.Empty(Store.Owned());
    }
}
