/*
 * These tests check pausing by lifting the finger, the exit popup of the pause menu, and the ride
 * and pachinko tutorials, each driven by Play commands. A second Play built on the first one's
 * folder checks that a tutorial seen once does not come back.
 */
using UnityEngine;
using Xunit;

// Pause, exit and the tutorials.
public class PauseTests
{
    [Fact]
    public void LiftingTheFingerPausesTheRideAndContinueGoesOnUnderTheFingerThatPressedIt()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 3", "release", "wait 0.1");
        Assert.NotNull(Play.Find("Pause"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, a further second of waiting must leave the rider, the avalancha and
        // Time.time where they were.
        Vector2 rider = Play.data.playerData.transform.position;
        Vector2 avalancha = Play.data.avalancha.transform.position;
        float time = Time.time;
        play.Do("wait 1");
        Assert.Equal(rider, (Vector2)Play.data.playerData.transform.position);
        Assert.Equal(avalancha, (Vector2)Play.data.avalancha.transform.position);
        Assert.Equal(time, Time.time);

        // Continue is pressed rather than clicked, and the ride then goes on: the rider is MOVING
        // and lower than at the pause.
        play.Do("press ButtonContinue", "wait 0.5");
        Assert.Null(Play.Find("Pause"));
        Assert.Equal(PlayerStateEnum.MOVING, Play.data.playerData.stateMachine.index_state);
        Assert.True(Play.data.playerData.transform.position.y < rider.y);
    }

    [Fact]
    public void ExitFromThePauseMenuAsksYesForTheMenuOrNoToStay()
    {
        Play play = new Play();
        play.Ride();
        play.Do("wait 1", "release", "wait 0.1", "click ButtonExit");
        Assert.NotNull(Play.Find("Popup"));
        play.Do("click ButtonNo");
        Assert.Null(Play.Find("Popup"));
        Assert.NotNull(Play.Find("Pause"));
        Assert.Equal(0, Time.timeScale);

        play.Do("click ButtonExit", "click ButtonYes", "wait 1.5");
        Assert.Equal(ScreenEnum.MENU_PRINCIPAL, Play.data.screencontroller.SetScreenEnum);
        Assert.NotNull(Play.Find("Menu"));
        Assert.Null(Play.Find("GameScreen"));
        Assert.Null(Play.Find("Pause"));
    }

    [Fact]
    public void TheRideTutorialShowsUntilScore500ForGoodAndTheFirstLiftOnlyShowsIt()
    {
        Play play = new Play();
        play.Do("click ButtonPlay", "wait 1.5");
        Assert.NotNull(Play.Find("Tutorial"));
        Assert.Null(Play.Find("Pause"));
        // Holding a finger for eight seconds must reach a score of at least 500, which removes the
        // tutorial.
        play.Do("touch 540 960", "wait 8");
        Assert.True(Play.data.playerData.score >= 500);
        Assert.Null(Play.Find("Tutorial"));

        play = new Play(play.folder);
        play.Do("click ButtonPlay", "wait 1.5");
        Assert.Null(Play.Find("Tutorial"));
    }

    [Fact]
    public void ThePachinkoTutorialShowsOnTheFirstRoundUntilItFinishes()
    {
        Play play = new Play();
        play.Ride();
        play.Die();
        Play.data.inventoryManager.ticktes = 2;
        play.Do("click ButtonOpenPachinko", "wait 1.5", "click ButtonPlayPachinko", "wait 1.5");
        Assert.NotNull(Play.Find("PachinkoTutorial"));
        // Three seconds are enough for the tutorial to finish and close.
        play.Do("wait 3");
        Assert.Null(Play.Find("PachinkoTutorial"));

        play = new Play(play.folder);
        play.Ride();
        play.Die();
        play.Do("click ButtonOpenPachinko", "wait 1.5", "click ButtonPlayPachinko", "wait 1.5");
        Assert.NotNull(Play.Find("Pachinko"));
        Assert.Null(Play.Find("PachinkoTutorial"));
    }
}
