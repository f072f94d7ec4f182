/*
 * While enabled, spawns a ball every second at a random spawn point, and swaps the popup with the
 * play button; disabling it stops spawning and restores the button.
 */
using UnityEngine;

public class LobbyMenu : MonoBehaviour {

    public GameObject[] _spawnBallpositions;
    public GameObject _ball;
    public GameObject _popUp;
    public GameObject _buttonPlay;
	
    void OnEnable()
    {
        InvokeRepeating("SpawnBalls", 1.0f, 1.0f);
    }
    
    void SpawnBalls()
    {
        // Random.Range with ints excludes 5, so only the first five spawn positions are used.
        Instantiate(_ball, _spawnBallpositions[Random.Range(0, 5)].transform.position , Quaternion.identity);
    }

    public void ShowPopUp()
    {
        _popUp.SetActive(true);
        _buttonPlay.SetActive(false);
    }

    public void UnShowPopUp()
    {
        _popUp.SetActive(false);
        _buttonPlay.SetActive(true);
    }

    void OnDisable()
    {
        UnShowPopUp();
        CancelInvoke();
    }

}
