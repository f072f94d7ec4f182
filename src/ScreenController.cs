/*
 * Switches the game between screens by turning camera GameObjects on and off according to a stored
 * ScreenEnum. A caller sets SetScreenEnum and calls StartTransition; TransitionScript then calls
 * ChangeScreen midway and DesactiveTransition at the end, so the swap happens behind the
 * transition camera. The class also tracks tutorial progress through PlayerPrefs keys and the
 * PartidaIniciada flag that TutorialController reads.
 */
using UnityEngine;

public class ScreenController : MonoBehaviour {

    public GameObject Main_Camera;
    public GameObject GameScreen;

    public GameObject Menu_Camera;
    public GameObject Pause_Camera;
    public GameObject PuntuationMenu_Camera;
    public GameObject Transition_Camera;
    public GameObject Popup_Camera;
    public GameObject Closet_Camera;
    public GameObject Tutorial_Camera;
    public GameObject hudCamera;
    public GameObject powerUpCamera;
    public GameObject pachinkoCamera;
    public GameObject pachinkoGameCamera;

    public GameObject TutorialPachinkoCamera;

    private bool _partidaIniciada = false;
    /// <summary>
    /// True from StartTransition until DesactiveTransition.
    /// </summary>
    public bool _transitionStarted = false;

    private ScreenEnum _ScreenEnum;

	void Start () {

        _ScreenEnum = ScreenEnum.MENU_PRINCIPAL;
	}

    public ScreenEnum SetScreenEnum
    {
        get
        {
            return _ScreenEnum;
        }
        set
        {
            _ScreenEnum = value;
        }
    }


    public void StartTransition()
    {
        // Restores timeScale to 1, undoing a pause set by the PAUSA screen, before the transition
        // camera turns on.
        GameData.instance.timeController.TimeControlUnPause();
        _transitionStarted = true;
        Transition_Camera.SetActive(true);
    }
    
    void Update () {

	}

    public void ChangeScreen()
    {
        // Full screens call DesactiveAll first; PAUSA, POPUP and PUNTUATION do not, so they open
        // on top of whatever is showing.
        switch (_ScreenEnum)
        {
            case ScreenEnum.MENU_PRINCIPAL:
                DesactiveAll();
                GameScreen.SetActive(false);
                Menu_Camera.SetActive(true);
                break;

            case ScreenEnum.GAME:

                DesactiveAll();
                Main_Camera.SetActive(true);
                GameScreen.SetActive(true);
                break;

            case ScreenEnum.PAUSA:

                Pause_Camera.SetActive(true);
                GameData.instance.timeController.TimeControlPause();
                break;

            case ScreenEnum.POPUP:
                Popup_Camera.SetActive(true);
                break;

            case ScreenEnum.PUNTUATION:
                PuntuationMenu_Camera.SetActive(true);
                hudCamera.SetActive(true);
                break;

            case ScreenEnum.CLOSET:
                DesactiveAll();
                GameScreen.SetActive(false);
                hudCamera.SetActive(true);
                Closet_Camera.SetActive(true);
                // Entering the closet or the pachinko lobby writes the save file.
                GameData.instance.saveload.SaveAllData();
                break;

            case ScreenEnum.PACHINKO_LOBBY:
                DesactiveAll();
                GameScreen.SetActive(false);
                pachinkoCamera.SetActive(true);
                hudCamera.SetActive(true);
                GameData.instance.saveload.SaveAllData();
                break;

            case ScreenEnum.POWERUP:
                DesactiveAll();
                GameScreen.SetActive(false);
                hudCamera.SetActive(true);
                powerUpCamera.SetActive(true);
                break;

            case ScreenEnum.PACHINKO:
                DesactiveAll();
                GameScreen.SetActive(false);
                hudCamera.SetActive(true);
                // GetInt returns 0 for a missing key, so the tutorial shows until
                // FinishPachinkoTutorial stores 1.
                if (PlayerPrefs.GetInt("Pachinko Tutorial") != 1)
                {
                    pachinkoGameCamera.SetActive(true);
                    TutorialPachinkoCamera.SetActive(true);
                }
                else
                {
                    pachinkoGameCamera.SetActive(true);
                    pachinkoCamera.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Turns off the eleven screen cameras but leaves Main_Camera, GameScreen and Transition_Camera
    /// as they are, which is why callers hide GameScreen themselves.
    /// </summary>
    public void DesactiveAll()
    {
        Menu_Camera.SetActive(false);
        Pause_Camera.SetActive(false);
        PuntuationMenu_Camera.SetActive(false);
        Popup_Camera.SetActive(false);
        Closet_Camera.SetActive(false);
        Tutorial_Camera.SetActive(false);
        hudCamera.SetActive(false);
        powerUpCamera.SetActive(false);
        pachinkoCamera.SetActive(false);
        pachinkoGameCamera.SetActive(false);
        TutorialPachinkoCamera.SetActive(false);
    }

    public void DesactiveTransition()
    {
        Transition_Camera.SetActive(false);
        _transitionStarted = false;
    }

    public void ShowTutorial()
    {
        // The game tutorial counts as done once TutorialController stores 1 under this key.
        if (PlayerPrefs.GetInt("Game Tutorial") != 1)
        {
            Tutorial_Camera.SetActive(true);
        }
    }

    public void StartTutorial()
    {
        if (PlayerPrefs.GetInt("Game Tutorial") != 1)
        {
            // Hides the tutorial camera's first child and marks the run as started, which
            // TutorialController passes to its animator.
            Tutorial_Camera.transform.GetChild(0).gameObject.SetActive(false);
            _partidaIniciada = true;
        }
    }

    public void StartPachinkoTutorial()
    {
        if (PlayerPrefs.GetInt("Pachinko Tutorial") != 1)
        {
            TutorialPachinkoCamera.SetActive(true);
        }
    }

    public void FinishPachinkoTutorial()
    {
        TutorialPachinkoCamera.SetActive(false);
        // Stores completion so that later PACHINKO entries skip the tutorial.
        PlayerPrefs.SetInt("Pachinko Tutorial", 1);
    }

    public void FinishTutorial()
    {
        // Only hides the camera; TutorialController writes the completion key.
        Tutorial_Camera.SetActive(false);
    }

    public bool PartidaIniciada
    {
        get { return _partidaIniciada; }
        set { _partidaIniciada = value; }
    }
}
