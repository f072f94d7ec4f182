/*
 * Checks what the game writes to allData.dat in its data folder and reads back when a second Play
 * starts on the same folder, and what reaches the achievement, leaderboard and analytics lists.
 * The show command prints the screen, the wallet, the equipped and unlocked items and the reported
 * events, which the tests match by substring.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// The start, saving and loading, and what reaches the services.
public class SaveTests
{
    [Fact]
    public void OnAFreshInstallTheMenuShowsAndASaveWithEverythingLockedAndZeroIsWritten()
    {
        Play play = new Play();
        Assert.Contains("screen: MENU_PRINCIPAL (Menu)", play.Do("show"));
        Assert.True(File.Exists(Path.Combine(play.folder, "allData.dat")));

        // The restart reads back the save written at the first start.
        play = new Play(play.folder);
        Assert.Contains("wallet: 0 coins, 0 tickets", play.Do("show"));
        Assert.Contains("unlocked: hats 0; skins 0; pets 0", play.Do("show"));
        Assert.Equal(0, Play.data._gameDataHighscore);
    }

    [Fact]
    public void ProgressSavedOnEnteringTheClosetComesBackAfterARestart()
    {
        // Every field is set by hand, and only entering the closet comes before the restart, so
        // the restart shows whether that path saves them all.
        Play play = new Play();
        InventoryManager inventory = Play.data.inventoryManager;
        inventory.globalMoney = 300;
        inventory.ticktes = 2;
        Play.data.achievements.treesHit = 3;
        Play.data.achievements.magnetsObtained = 4;
        Play.data._gameDataHighscore = 1234;
        inventory._listOfItems[3].GetComponent<ItemInformation>().unlocked = 1;
        inventory._listOfSkins[5].GetComponent<ItemInformation>().unlocked = 1;
        inventory._listOfPets[2].GetComponent<ItemInformation>().unlocked = 1;
        inventory.playerInventory.equipedHat = 3;
        inventory.playerInventory.equipedSkin = 5;
        inventory.playerInventory.equipedPet = new Vector2((int)PetsEnum.PICKCOINSPET, 0);
        play.Do("click ButtonShop", "wait 1.5");

        play = new Play(play.folder);
        string shown = play.Do("show");
        Assert.Contains("wallet: 300 coins, 2 tickets", shown);
        // pet 1/0 is the equipped pair: type PICKCOINSPET, printed as 1, and variant 0.
        Assert.Contains("equipped: hat 3, skin 5, pet 1/0", shown);
        // Index 0 of each list is unlocked from the start, so the ones set above follow it.
        Assert.Contains("unlocked: hats 0 3; skins 0 5; pets 0 2", shown);
        Assert.Equal(3, Play.data.achievements.treesHit);
        Assert.Equal(4, Play.data.achievements.magnetsObtained);
        Assert.Equal(1234, Play.data._gameDataHighscore);
    }

    // The save file may hold only the game's own save types.
    [Fact]
    public void ASaveFileHoldingAnyOtherTypeIsRefused()
    {
        // The first Play creates the folder; its save is then overwritten with a serialized
        // List<int>.
        string folder = new Play().folder;
        using (FileStream file = File.Create(Path.Combine(folder, "allData.dat")))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(file, new System.Collections.Generic.List<int> { 500 });
#pragma warning restore SYSLIB0011
        }
        // On restart the load logs the refusal and the game goes on with an empty wallet.
        Play play = new Play(folder);
        Assert.Contains("SerializationException: Unexpected type in save data", File.ReadAllText(Path.Combine(folder, "Player.log")));
        Assert.Contains("wallet: 0 coins, 0 tickets", play.Do("show"));
    }

    [Fact]
    public void AchievementsTheLeaderboardAndAnalyticsReachTheirServices()
    {
        Play play = new Play();
        play.Ride();
        // Steers left into a tree so one hit is counted before the death.
        play.Do("touch 440 960", "wait 1", "touch 540 960", "wait 2.5");
        play.Die();
        string shown = play.Do("show");
        Assert.Contains("achievement achievement_toothless", shown);
        Assert.Contains("score leaderboard_high_score " + (int)Play.data.playerData.score, shown);
        // The events appear in the order they were sent, from the start of the run to its end.
        Assert.Contains("analytics: Game/TimesPlayed 1; Game/TimesHit 1; EndGame/CoinsPicked 0; EndGame/TimesHit 1; EndGame/SnowBallTimes 0", shown);
        Assert.Contains("Analytics EndGame/TimesHit 1", File.ReadAllText(Path.Combine(play.folder, "Player.log")));
    }
}
