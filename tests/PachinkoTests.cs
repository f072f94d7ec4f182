/*
 * These tests play pachinko rounds end to end and check lives, the score bar, rewards, replay and
 * the exit popup. Round takes a new Play through a ride and a death to the score screen, sets the
 * ticket count and enters a round. Throw drags the spring and then waits three seconds for the
 * ball to land. The lifes and score properties read the live round through Play.data, so they mean
 * something only after Round. Some tests set lives or the score directly to reach the end of a
 * round without throwing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The pachinko round, its end and rewards, and its exit.
public class PachinkoTests
{
    static PatchinkoLifes lifes
    {
        get { return Play.data.patchinkoLifes; }
    }

    static PatchinkoScore score
    {
        get { return lifes.patchinkoController.patchinkoScore; }
    }

    // From a ride to the score screen, then with tickets through the lobby into a round.
    static Play Round(int tickets)
    {
        Play play = new Play();
        play.Ride();
        play.Die();
        Play.data.inventoryManager.ticktes = tickets;
        play.Do("click ButtonOpenPachinko", "wait 1.5", "click ButtonPlayPachinko", "wait 1.5");
        return play;
    }

    // Pulls the spring down by `pixels` and lets go; the ball on it flies into the board.
    static string[] Throw(int pixels)
    {
        return new[] { "touch 540 1000", "wait 0.1", "touch 540 " + (1000 - pixels), "wait 0.1", "release", "wait 3" };
    }

    [Fact]
    public void ATicketStartsARoundWhereThrownBallsFallIntoZonesThatCostLivesAndFillTheBar()
    {
        Play play = Round(1);
        Assert.Equal(0, Play.data.inventoryManager.ticktes);
        Assert.Equal(ScreenEnum.PACHINKO, Play.data.screencontroller.SetScreenEnum);
        Assert.Equal(10, lifes.lifes);
        // Only the ball waiting on the spring lies past x = 100, and it must sit at the eject
        // spawn point.
        GameObject ball = GameObject.FindGameObjectsWithTag("PatchinkoBall").Single(b => b.transform.position.x > 100);
        Assert.Equal(lifes._ballEjectSpawnPoint.position, ball.transform.position);

        // Each drag length lands in its own zone. A 210 drag costs a life and adds 0.1, a 270 drag
        // costs one and adds 0.2 for a total of 0.3, and a 335 drag costs one and adds nothing.
        play.Do(Throw(210));
        Assert.Equal(9, lifes.lifes);
        Assert.Equal(0.1f, score.patchinkoScore, 3);
        play.Do(Throw(270));
        Assert.Equal(8, lifes.lifes);
        Assert.Equal(0.3f, score.patchinkoScore, 3);
        play.Do(Throw(335));
        Assert.Equal(7, lifes.lifes);
        Assert.Equal(0.3f, score.patchinkoScore, 3);
        int balls = GameObject.FindGameObjectsWithTag("PatchinkoBall").Length;
        play.Do(Throw(460));
        Assert.Equal(8, lifes.lifes);
        // The thrown ball is gone and two more have come.
        Assert.Equal(balls + 1, GameObject.FindGameObjectsWithTag("PatchinkoBall").Length);
    }

    // The bar turns yellow, orange and red at 0.4, 0.7 and 0.95.
    [Fact]
    public void TheBarTurnsYellowOrangeAndRed()
    {
        Round(1);
        PatchinkoScore.ColorEnum[] colours = { PatchinkoScore.ColorEnum.Green, PatchinkoScore.ColorEnum.Yellow, PatchinkoScore.ColorEnum.Orange, PatchinkoScore.ColorEnum.Red };
        // Traced: a score of 0.35 stays green, 0.45 is yellow, 0.75 is orange and 1.05 is red, and
        // the fill amount stops at 1.
        float[] increments = { 0.35f, 0.1f, 0.3f, 0.3f };
        for (int i = 0; i < colours.Length; i++)
        {
            score.IncrementScore(increments[i]);
            // One frame lets the bar pick its colour from the new score.
            Engine.Frame();
            Assert.Equal(colours[i], score.currentColor);
        }
        Assert.Equal(1, score._barraCarga.fillAmount);
    }

    // Hats and skins are all unlocked, so the star's item is a pet.
    [Fact]
    public void AtNoLivesLeftARedBarWinsAStarWhosePetIsUnlockedEquippedAndShownInTheCloset()
    {
        Play play = Round(1);
        InventoryManager inventory = Play.data.inventoryManager;
        foreach (GameObject item in inventory._listOfItems.Concat(inventory._listOfSkins))
            item.GetComponent<ItemInformation>().unlocked = 1;
        // A full increment turns the bar red. Ten 335 drags, each of which costs a life and scores
        // nothing, then use up the ten lives.
        score.IncrementScore(1);
        for (int i = 0; i < 10; i++)
            play.Do(Throw(335));
        Assert.Equal(0, lifes.lifes);
        Assert.NotNull(Play.Find("EndPopup"));
        Assert.NotNull(Play.Find("WinText"));
        Assert.Null(Play.Find("FailText"));
        Assert.Null(Play.Find("ButtonNo"));
        play.Do("wait 1.5");
        Vector2 pet = inventory.playerInventory.equipedPet;
        Assert.NotEqual(-1, pet.x);
        // The equipped pet has a real kind rather than -1, and two pets now count as unlocked.
        Assert.Equal(2, inventory._listOfPets.Count(item => item.GetComponent<ItemInformation>().unlocked != 0));

        play.Do("click ButtonCloset", "wait 1.5");
        Assert.NotNull(Play.Find("Closet"));
        Assert.Equal(ClosetPanels.PETS, Play.data.closet._panels);
        Assert.Equal(pet, inventory.playerInventory.equipedPet);
        Assert.Null(Play.Find("RewardStar(Clone)"));
    }

    // With everything unlocked the star gives 600 coins; a replay spends a ticket and clears the
    // star, and without a ticket it does nothing.
    [Fact]
    public void TheRewardIs600CoinsWhenAllIsUnlockedAndReplayNeedsATicket()
    {
        Play play = Round(2);
        InventoryManager inventory = Play.data.inventoryManager;
        foreach (GameObject item in inventory._listOfItems.Concat(inventory._listOfSkins).Concat(inventory._listOfPets))
            item.GetComponent<ItemInformation>().unlocked = 1;
        score.IncrementScore(1);
        // Setting lives to zero ends the round without throws. The star shows 600 coins while
        // globalMoney still reads 100 and tickets read 2.
        play.Do("wait 0.1");
        lifes.lifes = 0;
        play.Do("wait 1.5");
        Assert.Equal("600", Play.Find("CoinReward(Clone)").transform.Find("NumberOfCoins").GetComponent<TextMesh>().text);
        Assert.Equal(100, inventory.globalMoney);
        Assert.Equal(2, inventory.ticktes);

        play.Do("click ButtonReplay", "wait 0.1");
        Assert.Equal(1, inventory.ticktes);
        Assert.Equal(10, lifes.lifes);
        Assert.Null(Play.Find("RewardStar(Clone)"));
        Assert.Null(Play.Find("CoinReward(Clone)"));
        Assert.Null(Play.Find("EndPopup"));
        Assert.NotNull(Play.Find("ButtonNo"));

        inventory.ticktes = 0;
        lifes.lifes = 0;
        // With no ticket and a finished round, a replay leaves the end popup up and lives at zero.
        play.Do("wait 0.1", "click ButtonReplay", "wait 0.1");
        Assert.NotNull(Play.Find("EndPopup"));
        Assert.Equal(0, lifes.lifes);
    }

    // Below yellow the bar wins only on a roll of 3 to 6, drawn from the second the round ends in.
    [Fact]
    public void AGreenBarFailsOnARollOutside3To6()
    {
        Play play = Round(1);
        // This steps on by half seconds, at most twenty times, while the second of the next frame
        // would roll a win, so the round ends on a losing second.
        for (int i = 0; i < 20 && Wins(Time.time + Engine.step); i++)
            play.Do("wait 0.5");
        lifes.lifes = 0;
        play.Do("wait 0.02");
        Assert.NotNull(Play.Find("FailText"));
        Assert.Null(Play.Find("WinText"));
        Assert.Null(Play.Find("RewardStar(Clone)"));
    }

    static bool Wins(float time)
    {
        // Seeding with whole seconds gives every time in a second the same roll; for example, 12.3
        // and 12.9 both seed 12.
        Random.seed = (int)time;
        int roll = Random.Range(0, 10);
        return roll >= 3 && roll <= 6;
    }

    [Fact]
    public void TheExitPopupsYesEndsTheRoundAtOnceAndNoOnlyHidesIt()
    {
        Play play = Round(1);
        play.Do("click ButtonNo");
        Assert.NotNull(Play.Find("ExitPopup"));
        // No hides the popup, and the round goes on with all ten lives.
        play.Do("click ButtonNoExitPachinko", "wait 0.1");
        Assert.Null(Play.Find("ExitPopup"));
        Assert.Equal(10, lifes.lifes);
        Assert.Null(Play.Find("EndPopup"));

        // Yes brings up the end popup within one short wait, and after ten seconds no pachinko
        // ball or ejected ball is left.
        play.Do("click ButtonNo", "click ButtonYesExitPachinko", "wait 0.02");
        Assert.Null(Play.Find("ExitPopup"));
        Assert.NotNull(Play.Find("EndPopup"));
        play.Do("wait 10");
        Assert.Empty(GameObject.FindGameObjectsWithTag("PatchinkoBall"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("EjectedBall"));
    }
}
