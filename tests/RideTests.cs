/*
 * Drives whole runs through Play, which starts the game in its own data folder and feeds it text
 * commands, then checks the live objects through Play.data and the rider's PlayerData. Each test
 * begins with a new Play, which clears the analytics events, sets Store.pays back to false and
 * starts the program again; a second Play on the same folder is a restart that reads the save
 * back. Touches steer by their x coordinate around the 540 centre, and game time moves forward
 * through wait commands between checks. Social.reports and Analytics.events collect what was sent
 * to the services as strings.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The ride from start to score screen.
public class RideTests
{
    /// <summary>
    /// Read afresh on every use, so after a new Play it gives that start's rider, not one from an
    /// earlier start.
    /// </summary>
    static PlayerData player
    {
        get { return Play.data.playerData; }
    }

    /// <summary>
    /// Groups are told apart by the "(Clone)" name Unity gives an instantiated prefab and by their
    /// height.
    /// </summary>
    static GroupObstacles[] Groups()
    {
        return Object.FindObjectsOfType<GroupObstacles>();
    }

    // The speed after the frame in which the condition comes true, over the speed before it.
    static float SpeedRatioWhen(Play play, System.Func<bool> condition)
    {
        // Holds the speed read before the last 0.02 second step, so when the loop stops it is the
        // speed one step before the change.
        float speed = 0;
        // At most 200 steps, four seconds of game time, so a condition that never comes true ends
        // at the assertion below.
        for (int i = 0; i < 200 && !condition(); i++)
        {
            speed = player.velocity.y;
            play.Do("wait 0.02");
        }
        Assert.True(condition());
        // Downhill speeds are negative, so the ratio is positive: -8 before and -4 after gives
        // 0.5, a halved speed. If the condition is already true at the start, speed stays 0 and
        // the division gives an infinite or NaN ratio.
        return player.velocity.y / speed;
    }

    [Fact]
    public void PlayReachesTheRideThroughTheTransitionFromTheMenuTheClosetAndTheScoreScreen()
    {
        // First start: the transition object is caught mid-way at 0.2 seconds, then gone after
        // another second.
        Play play = new Play();
        play.Do("click ButtonPlay", "wait 0.2");
        Assert.NotNull(Play.Find("Transition"));
        play.Do("wait 1");
        Assert.Null(Play.Find("Transition"));
        // The game writes its log to Player.log in the data folder; no exception text may appear
        // after the start and the first transition.
        Assert.DoesNotContain("Exception", File.ReadAllText(Path.Combine(play.folder, "Player.log")));
        Assert.Equal(ScreenEnum.GAME, Play.data.screencontroller.SetScreenEnum);
        Assert.NotNull(Play.Find("Player"));
        Assert.Null(Play.Find("Menu"));

        // Second start: the ride is reached from the closet rather than the menu.
        play = new Play();
        play.Do("click ButtonShop", "wait 1.5", "click ButtonPlay", "wait 1.5");
        Assert.NotNull(Play.Find("Player"));
        Assert.Null(Play.Find("Closet"));

        // Three seconds riding straight picks up coins before the death brings the score screen.
        play.Do("touch 540 960", "wait 3");
        play.Die();
        int coins = player.coinsPicked;
        Assert.True(coins > 0);
        // Playing again from the score screen moves the run's coins into the wallet, which was 0
        // in this fresh folder, and puts the score and the rider back to zero.
        play.Do("click ButtonPlay", "wait 1.5");
        Assert.Equal(coins, Play.data.inventoryManager.globalMoney);
        Assert.Equal(0, player.score);
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.NotNull(Play.Find("Player"));
        Assert.Null(Play.Find("Score"));
        // Three seconds later the rider still waits in IDDLE, with no pause screen, until a touch
        // sets it MOVING and the score grows.
        play.Do("wait 3");
        Assert.Null(Play.Find("Pause"));
        Assert.Equal(PlayerStateEnum.IDDLE, player.stateMachine.index_state);
        play.Do("touch 540 960", "wait 2");
        Assert.Equal(PlayerStateEnum.MOVING, player.stateMachine.index_state);
        Assert.True(player.score > 0);
    }

    [Fact]
    public void ATouchRightOfCentreTiltsTheBoardOneWayAndLeftTheOtherWhileTheRiderSpeedsUpDownhill()
    {
        Play play = new Play();
        play.Ride();
        // Sampled twice 0.2 seconds apart: a lower velocity.y later means a faster rider downhill.
        play.Do("wait 0.2");
        float speed = player.velocity.y;
        play.Do("wait 0.2");
        Assert.True(player.velocity.y < speed && speed < 0);

        // The right edge gives the extreme sprite 0 with the base skin and moves the trail to z
        // -3.
        play.Do("touch 1080 960", "wait 0.1");
        Assert.Equal(0, player._currentSprite);
        Assert.Equal("_baseSkin_0", player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(79.5736f, player.transform.Find("Collider").localEulerAngles.z, 3);
        Assert.Equal(-3, player.estela.transform.localPosition.z);

        // Unity reports a negative z angle as 360 minus the turn, so 280.6481 is about 79.35
        // degrees the other way, at sprite 20.
        play.Do("touch 0 960", "wait 0.1");
        Assert.Equal(20, player._currentSprite);
        Assert.Equal(280.6481f, player.transform.Find("Collider").localEulerAngles.z, 3);
    }

    // The bands from 65 to 70 degrees either way take their own collider presets, 16 and 4.
    [Theory]
    [InlineData(711, 4, 49.8907f)]
    [InlineData(369, 16, 309.3062f)]
    public void TheBandsBetween65And70DegreesTakeTheirOwnColliderPreset(int x, int sprite, float angle)
    {
        Play play = new Play();
        play.Ride();
        // 711 and 369 sit 171 pixels either side of the 540 centre, mirror points that land the
        // rider in those bands.
        play.Do("wait 0.2", "touch " + x + " 960", "wait 0.1");
        Assert.Equal(sprite, player._currentSprite);
        Assert.Equal(angle, player.transform.Find("Collider").localEulerAngles.z, 3);
        // Unlike the edge touches, these bands keep the trail at z 1.
        Assert.Equal(1, player.estela.transform.localPosition.z);
    }

    [Fact]
    public void TheScoreGrowsWithSpeedAndTheFlagTurnsBlueRedAndBlackWithTheirAchievements()
    {
        Play play = new Play();
        play.Ride();
        FlagEnum flag = FlagEnum.GREEN;
        // Indexed by the flag's integer value, the score at which each flag begins: 3000, 6000 and
        // 10000 for the second, third and fourth.
        int[] thresholds = { 0, 3000, 6000, 10000 };
        while (flag != FlagEnum.BLACK)
        {
            float score = player.score;
            play.Do("wait 1");
            Assert.True(player.score > score);
            // The first child of the flag holds the score text, shown as a whole number.
            Assert.Equal(((int)player.score).ToString(), Play.data.scoreFlags.transform.GetChild(0).GetComponent<TextMesh>().text);
            if (Play.data.scoreFlags.indexFlagEnum != flag)
            {
                flag = Play.data.scoreFlags.indexFlagEnum;
                // A change is seen up to one second after it happens, so the score may sit up to
                // 300 past the threshold: at 3000 a reading of 3250 passes and 3400 fails.
                Assert.InRange(player.score, thresholds[(int)flag], thresholds[(int)flag] + 300);
                // Each flag's sprite is named after its FlagEnum value.
                Assert.Equal(flag.ToString(), Play.data.scoreFlags.GetComponent<SpriteRenderer>().sprite.name);
            }
        }
        Assert.Contains("achievement achievement_beginner", Social.reports);
        Assert.Contains("achievement achievement_rookie", Social.reports);
        Assert.Contains("achievement achievement_not_for_cardiacs", Social.reports);

        // A new run from the score screen starts the flag at green again.
        play.Die();
        play.Do("click ButtonPlay", "wait 1.5");
        Assert.Equal(FlagEnum.GREEN, Play.data.scoreFlags.indexFlagEnum);
    }

    [Fact]
    public void EachGroupsTriggerSpawnsTheNextGroupBelowAndSpecialGroupsComeWhileTheSnowballRuns()
    {
        Play play = new Play();
        play.Ride();
        // A fresh ride begins with a single easy group.
        Assert.Equal(new[] { "GroupEasy(Clone)" }, Groups().Select(g => g.name));
        float first = Groups()[0].transform.position.y;
        play.Do("wait 1.5");
        // After 1.5 seconds exactly one group lies below the first, and it sits more than 10 units
        // below the rider.
        GroupObstacles next = Groups().Single(g => g.transform.position.y < first);
        Assert.Equal("GroupEasy(Clone)", next.name);
        Assert.True(next.transform.position.y < player.transform.position.y - 10);

        // Setting the flag directly skips the pickup; within 2.5 seconds a snowball group is among
        // those spawned.
        player.snowBallEnabled = true;
        play.Do("wait 2.5");
        Assert.Contains("GroupSnowBall(Clone)", Groups().Select(g => g.name));
    }

    [Fact]
    public void ATreeHitHalvesTheSpeedAndTheTreeFallsMovesBackAndShakesTheCamera()
    {
        Play play = new Play();
        play.Ride();
        // Touch 640 steers gently right for one second, then 540 straightens the rider.
        play.Do("touch 640 960", "wait 1", "touch 540 960");
        // Single fails unless exactly one small tree is above y -12.
        FallObstacleData tree = Object.FindObjectsOfType<FallObstacleData>().Single(t => t.name == "SmallTree" && t.transform.position.y > -12);
        // The tree's collider turns off at the hit, so the ratio is taken across that frame; 0.5
        // is half speed, with 0.05 of room either way.
        Assert.InRange(SpeedRatioWhen(play, () => !tree.GetComponent<BoxCollider2D>().enabled), 0.45f, 0.55f);
        Assert.True(tree.GetComponent<Animator>().GetBool("isFall"));
        Assert.True(Play.data.gameCamera.GetComponent<Animator>().GetBool("Shake"));
        Assert.Equal(1, Play.data.tracker.gaEndGameInfo.gaTimesHit);
        play.Do("wait 0.5");
        // Half a second later the tree sits exactly 5 units further along z than the rider.
        Assert.Equal(player.transform.position.z + 5, tree.transform.position.z);
    }

    // A solid tree counts the hit: 1, 10 and 25 trees unlock their achievements, and counting
    // stops past 25.
    [Fact]
    public void TreesHitUnlockTheirAchievementsAt1And10And25()
    {
        // Each index is one case: the count set before the hit, the count expected after, and the
        // achievement reported; at 26 the count stays put and nothing is reported.
        int[] before = { 0, 9, 24, 26 };
        int[] after = { 1, 10, 25, 26 };
        string[] achievement = { "toothless", "without_hands", "mr_tree", null };
        for (int i = 0; i < before.Length; i++)
        {
            Play play = new Play();
            play.Ride();
            Play.data.achievements.treesHit = before[i];
            // Touch 440 steers left of centre for a second, then straight, leaving 2.5 seconds for
            // the hit to land.
            play.Do("touch 440 960", "wait 1", "touch 540 960", "wait 2.5");
            Assert.Equal(after[i], Play.data.achievements.treesHit);
            if (achievement[i] != null)
                Assert.Contains("achievement achievement_" + achievement[i], Social.reports);
            else
                Assert.Empty(Social.reports);
            // Each case, including the one past 25, still sends the hit to analytics.
            Assert.Contains("Game/TimesHit 1", Analytics.events);
        }
    }

    [Fact]
    public void ACoinTouchedIsCountedFlashesAndIsRemoved()
    {
        Play play = new Play();
        play.Ride();
        // At 1.9 seconds a touched coin has its sprite hidden while its Flash child shows; First
        // takes any such coin.
        play.Do("wait 1.9");
        GameObject coin = Object.FindObjectsOfType<Coin>().First(c => !c.GetComponent<SpriteRenderer>().enabled).gameObject;
        Assert.True(coin.transform.Find("Flash").gameObject.activeSelf);
        play.Do("wait 1.5");
        Assert.Equal(3, player.coinsPicked);
        Assert.Equal("3", Play.data.coinManager.transform.GetChild(0).GetComponent<TextMesh>().text);
        Assert.Equal(3, Play.data.tracker.gaEndGameInfo.gaCoinsPicked);
        // Unity's == makes a destroyed object compare equal to null, so this checks the coin was
        // destroyed.
        Assert.True(coin == null);
    }

    [Fact]
    public void TheMagnetPullsCoinsInRangeToTheRiderFor15Seconds()
    {
        Play play = new Play();
        play.Ride();
        // Set to 4 so the next magnet is the fifth, which unlocks achievement_magnetized.
        Play.data.achievements.magnetsObtained = 4;
        play.Do("touch 440 960", "wait 2", "touch 540 960", "wait 1.5");
        Assert.True(player.transform.Find("Iman").gameObject.activeSelf);
        Assert.Equal(5, Play.data.achievements.magnetsObtained);
        Assert.Contains("achievement achievement_magnetized", Social.reports);
        play.Do("wait 3");
        // Three more seconds bring six coins in all, and the rider has drifted left past x -3.
        Assert.Equal(6, player.coinsPicked);
        Assert.True(player.transform.position.x < -3);
        // By now more than 15 seconds have passed since the pickup, so the Iman child is off.
        play.Do("wait 13");
        Assert.False(player.transform.Find("Iman").gameObject.activeSelf);
    }

    [Fact]
    public void TheSnowballPickupLasts15SecondsKnocksTreesDownAndEndsAtTheNextGroup()
    {
        Play play = new Play();
        play.Ride();
        play.Do("touch 640 960", "wait 2", "touch 540 960", "wait 2");
        Assert.True(player.snowBallEnabled);
        Assert.Contains("achievement achievement_snowball", Social.reports);
        Assert.Equal(1, Play.data.tracker.gaEndGameInfo.gaSnowBallTimes);
        play.Do("wait 1");
        // While the snowball runs each tree's collider is a trigger, so touching a tree gives no
        // solid contact.
        Assert.All(Object.FindObjectsOfType<FallObstacleData>(), tree => Assert.True(tree.GetComponent<BoxCollider2D>().isTrigger));
        // Thirteen seconds later, past 15 since the pickup, it still runs because it ends only at
        // the next group, which the next four seconds reach.
        play.Do("wait 13");
        Assert.True(player.snowBallEnabled);
        play.Do("wait 4");
        Assert.False(player.snowBallEnabled);
    }

    // A long fast descent without a hit fills the snowball; a hit starts the count again.
    [Fact]
    public void ALongFastDescentWithoutAHitStartsTheSnowball()
    {
        Play play = new Play();
        play.Ride();
        // Setting playerHit after ten seconds counts as a hit without riding into a tree.
        play.Do("wait 10");
        player.playerHit = true;
        play.Do("wait 10");
        // Ten seconds after the hit the snowball is still off, so the ten clean seconds before it
        // did not carry over; five seconds more turn it on.
        Assert.False(player.snowBallEnabled);
        play.Do("wait 5");
        Assert.True(player.snowBallEnabled);
        play.Do("wait 3");
        // At least one tree has been knocked down, with its collider off, and the rider is going
        // faster than 7 downhill.
        Assert.Contains(Object.FindObjectsOfType<FallObstacleData>(), tree => !tree.GetComponent<BoxCollider2D>().enabled);
        Assert.True(player.velocity.y < -7);
    }

    [Fact]
    public void TheShieldPetTakesAHitWithAnOrbAndThePickCoinsPetFetchesACoin()
    {
        Play play = new Play();
        // The pet is picked by writing the equipped pair, type then variant, before Ride so the
        // run starts with it.
        Play.data.inventoryManager.playerInventory.equipedPet = new Vector2((int)PetsEnum.SHIELDPET, (int)ShieldPetEnum.AXE);
        play.Ride();
        play.Do("touch 640 960", "wait 1", "touch 540 960");
        ShieldPetController shield = player.petController.shieldPetController;
        // The first orb goes at the hit while the speed stays within 5 percent of what it was: the
        // shield took the hit.
        Assert.InRange(SpeedRatioWhen(play, () => !shield.petList[0].gameObject.activeSelf), 0.95f, 1.05f);
        // The second orb is still there for the next hit.
        Assert.True(shield.petList[1].gameObject.activeSelf);

        // Fresh start with the coin-fetching pet: after steering left it has one coin at two
        // seconds and four after two more.
        play = new Play();
        Play.data.inventoryManager.playerInventory.equipedPet = new Vector2((int)PetsEnum.PICKCOINSPET, (int)PickCoinsPetEnum.MAGNEMITE);
        play.Ride();
        play.Do("touch 440 960", "wait 1", "touch 540 960", "wait 2");
        Assert.Equal(1, player.coinsPicked);
        play.Do("wait 2");
        Assert.Equal(4, player.coinsPicked);

        // A coin straight below the pet: once it is fetched, the pet comes straight back up to its
        // spot.
        play = new Play();
        Play.data.inventoryManager.playerInventory.equipedPet = new Vector2((int)PetsEnum.PICKCOINSPET, (int)PickCoinsPetEnum.MAGNEMITE);
        play.Ride();
        play.Do("wait 0.5");
        Transform pet = Object.FindObjectsOfType<PickCoinsPet>().Single().transform;
        // The topmost coin is moved 2 units below the pet and 5 further along z.
        Object.FindObjectsOfType<Coin>().OrderByDescending(coin => coin.transform.position.y).First().transform.position = pet.position + new Vector3(0, -2, 5);
        play.Do("wait 0.8");
        // Within 0.8 seconds the pet has fetched the coin and is back level with the rider, within
        // a quarter unit.
        Assert.InRange(pet.position.y - player.transform.position.y, -0.25f, 0.25f);
    }

    // After three hits the shield is spent: the next tree halves the speed.
    [Fact]
    public void ASpentShieldLetsTheTreeHalveTheSpeed()
    {
        Play play = new Play();
        Play.data.inventoryManager.playerInventory.equipedPet = new Vector2((int)PetsEnum.SHIELDPET, (int)ShieldPetEnum.AXE);
        play.Ride();
        // Three calls spend the shield without riding into three trees.
        for (int i = 0; i < 3; i++)
            player.petController.shieldPetController.IncreaseCollisionCount();
        play.Do("touch 640 960", "wait 1", "touch 540 960");
        FallObstacleData tree = Object.FindObjectsOfType<FallObstacleData>().Single(t => t.name == "SmallTree" && t.transform.position.y > -12);
        Assert.InRange(SpeedRatioWhen(play, () => !tree.GetComponent<BoxCollider2D>().enabled), 0.45f, 0.55f);
    }

    [Fact]
    public void TheAvalancheCatchesASlowRiderAndTheRunEndsReportedSavedAndSentOnce()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 3");
        // Three seconds in, the avalanche is above the rider, between 0.1 and 10.2 units up the
        // slope.
        float gap = Play.data.avalancha.transform.position.y - player.transform.position.y;
        Assert.InRange(gap, 0.1f, 10.2f);
        play.Die();
        Assert.Equal(PlayerStateEnum.DEATH, player.stateMachine.index_state);
        Assert.False(Play.data.avalancha.gameObject.activeSelf);
        Assert.NotNull(Play.Find("Score"));
        int score = (int)player.score;
        // The leaderboard report carries the score as a whole number.
        Assert.Contains("score leaderboard_high_score " + score, Social.reports);
        // Assert.Single with a value checks that this end-of-run event was sent exactly once.
        Assert.Single(Analytics.events, "EndGame/CoinsPicked " + player.coinsPicked);

        // A new Play on the same folder starts the game again from its save, which holds the run's
        // score as the best.
        play = new Play(play.folder);
        Assert.Equal(score, (int)Play.data._gameDataHighscore);
    }

    // The best score changes only when a run beats it.
    [Fact]
    public void TheBestScoreIsKeptUntilARunBeatsIt()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 5");
        play.Die();
        float best = Play.data._gameDataHighscore;
        // The second run gets no straight touch and dies soon after starting, against five seconds
        // for the first, so it scores lower.
        play.Do("click ButtonPlay", "wait 1.5", "press ButtonContinue", "wait 1");
        play.Die();
        Assert.True(player.score < best);
        Assert.Equal(best, Play.data._gameDataHighscore);
        // The best stays the first run's score, yet the lower score is still sent to the
        // leaderboard.
        Assert.Equal(best, player.highScore);
        Assert.Contains("score leaderboard_high_score " + (int)player.score, Social.reports);
    }

    [Fact]
    public void TheScoreScreenShowsTheRunAndBestAndCountsTheRunsCoinsIntoTheWallet()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 3", "touch 1080 960");
        // Waits in 0.1 second steps, up to ten seconds, until the score screen is up and the
        // transition to it has ended.
        for (int i = 0; i < 100 && (Play.Find("Score") == null || Play.Find("Transition") != null); i++)
            play.Do("wait 0.1");
        Transform screen = Play.Find("Score").transform;
        // Children 0 to 3 are the run's flag and score, then the best flag and best score; a first
        // run is also the best, so both flags are green.
        Assert.Equal("GREEN", screen.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(((int)player.score).ToString(), screen.GetChild(1).GetComponent<TextMesh>().text);
        Assert.Equal("GREEN", screen.GetChild(2).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(((int)player.highScore).ToString(), screen.GetChild(3).GetComponent<TextMesh>().text);
        int coins = player.coinsPicked;
        Assert.Equal(coins.ToString(), screen.Find("coins").GetComponent<TextMesh>().text);
        // Leaving by the closet before the count begins takes the run's coins into the wallet.
        play.Do("click ButtonShop", "wait 1.5");
        Assert.Equal(coins, Play.data.inventoryManager.globalMoney);

        play.Do("click ButtonPlay", "wait 1.5", "touch 540 960", "wait 3");
        play.Die();
        coins += player.coinsPicked;
        // Ten seconds let the score screen count the coins into the wallet, leaving its counter at
        // 0.
        play.Do("wait 10");
        Assert.Equal(coins, Play.data.inventoryManager.globalMoney);
        Assert.Equal("0", screen.Find("coins").GetComponent<TextMesh>().text);
    }

    // A run without coins adds none; the best flag follows the saved best score after a restart.
    [Fact]
    public void ARunWithoutCoinsAddsNoneAndTheBestFlagFollowsTheSavedBestScore()
    {
        Play play = new Play();
        // Set before riding; this short run does not beat it, and the restart below reads it back.
        Play.data._gameDataHighscore = 7000;
        play.Ride();
        play.Die();
        play.Do("wait 10");
        Assert.Equal(0, player.coinsPicked);
        Assert.Equal(0, Play.data.inventoryManager.globalMoney);

        play = new Play(play.folder);
        play.Ride();
        play.Die();
        Transform screen = Play.Find("Score").transform;
        // 7000 falls in the red band, from 6000 up to 10000, so the best flag is RED though this
        // run's flag is green.
        Assert.Equal("RED", screen.GetChild(2).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("7000", screen.GetChild(3).GetComponent<TextMesh>().text);
    }
}
