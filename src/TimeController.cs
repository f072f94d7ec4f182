/*
 * Pauses and resumes the game by setting Time.timeScale to 0 or 1; the scale and isPaused change
 * only when the scale differs from the target, so repeated calls do nothing.
 */
using UnityEngine;

public class TimeController : MonoBehaviour {

    private bool _isPaused = false;

	public void TimeControlPause()
    {
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
            _isPaused = true;
        }
    }

    public void TimeControlUnPause()
    {
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
            _isPaused = false;
        }
    }

    public bool isPaused
    {
        get { return _isPaused; }
    }
}
