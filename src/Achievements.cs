/*
 * Reports game events through Unity's Social API. Every Achievement method passes one fixed id to
 * Unlock, and ReportHighScore posts a score to one leaderboard id. Both pass callbacks that ignore
 * the success flag.
 */
using UnityEngine;

/// <summary>
/// Unlocks achievements and reports the best score through Unity's Social API (Google Play Games).
/// </summary>
public class Achievements : MonoBehaviour {

    /// <summary>
    /// These are stored counters only; nothing in this class reads them.
    /// </summary>
    private int _treesHit;
    private int _magnetsObtained;

    public int treesHit
    {
        get { return _treesHit; }
        set { _treesHit = value; }
    }

    public int magnetsObtained
    {
        get { return _magnetsObtained; }
        set { _magnetsObtained = value; }
    }

    public void AchievementToothless() { Unlock("achievement_toothless"); }
    public void AchievementWithoutHands() { Unlock("achievement_without_hands"); }
    public void AchievementMrTree() { Unlock("achievement_mr_tree"); }
    public void AchievementMagnetized() { Unlock("achievement_magnetized"); }
    public void AchievementSnowBall() { Unlock("achievement_snowball"); }
    public void AchievementItsOver9000() { Unlock("achievement_its_over_9000"); }
    public void AchievementBeginner() { Unlock("achievement_beginner"); }
    public void AchievementRookie() { Unlock("achievement_rookie"); }
    public void AchievementNotForCardiacs() { Unlock("achievement_not_for_cardiacs"); }

    public void ReportHighScore(int score)
    {
        Social.ReportScore(score, "leaderboard_high_score", success => { });
    }

    private void Unlock(string id)
    {
        // A progress of 100.0 marks the achievement as complete.
        Social.ReportProgress(id, 100.0, success => { });
    }
}
