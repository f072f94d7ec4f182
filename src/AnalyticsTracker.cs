using UnityEngine;

/// <summary>
/// Sends the game's events to analytics; the run's end-game info is gathered during the run and
/// sent when it ends.
/// </summary>
public class AnalyticsTracker : MonoBehaviour {

    public class EndGameInfo
    {
        public int gaCoinsPicked;
        public int gaTimesHit;
        public int gaSnowBallTimes;
    }

    private EndGameInfo _gaEndGameInfo = new EndGameInfo();

    public EndGameInfo gaEndGameInfo
    {
        get { return _gaEndGameInfo; }
    }

    public void GATimesPlayed()
    {
        Analytics.LogEvent("Game", "TimesPlayed", 1);
    }

    public void GATimesHit()
    {
        Analytics.LogEvent("Game", "TimesHit", 1);
    }

    public void GaBuyTicketWithCoins()
    {
        Analytics.LogEvent("Shop", "BuyTicketWithCoins", 1);
    }

    /// <summary>
    /// Sends the run's end-game info and clears it for the next run.
    /// </summary>
    public void GASendAll()
    {
        Analytics.LogEvent("EndGame", "CoinsPicked", _gaEndGameInfo.gaCoinsPicked);
        Analytics.LogEvent("EndGame", "TimesHit", _gaEndGameInfo.gaTimesHit);
        Analytics.LogEvent("EndGame", "SnowBallTimes", _gaEndGameInfo.gaSnowBallTimes);
        _gaEndGameInfo = new EndGameInfo();
    }
}
