/*
 * Runs a pachinko round: it counts lives, queues spawned balls, ejects them one at a time and
 * settles the reward at the end. Setting GameData.pachinkoStart makes the next FixedUpdate reset
 * lives to 10, schedule ten balls, turn on the trigger and clear the bar. Each ball that leaves
 * this object's trigger is retagged, and the next queued ball is moved to the eject point. When
 * lives reach zero, the end popup shows once per round, either a win with a reward star or a fail
 * text.
 */
using UnityEngine;
using System.Collections;

public class PatchinkoLifes : MonoBehaviour
{
    public PatchinkoController patchinkoController;

    public Transform _ballSpawnPoint;
    public Transform _ballEjectSpawnPoint;
    public Transform _starSpawnPos;
    public GameObject _rewardStar;
    public GameObject _popUpEndPachinko;

    public GameObject patchinkoBola;

    private bool ultimaBola = false;

    /// <summary>
    /// Starts at 5, but ResetLifes sets it to 10 when a round begins.
    /// </summary>
    private int _lifes = 5; //5 BASE

    private ArrayList arrayBalls = new ArrayList();

    private PatchinkoBola BolaAux;

    /// <summary>
    /// Marks the end of a round so the popup and reward roll happen only once; ResetLifes clears
    /// it.
    /// </summary>
    private bool pachinkoEnded = false;

    public int lifes
    {
        get
        {
            return _lifes;
        }
        set
        {
            this._lifes = value;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if(GameData.instance.pachinkoStart)
        {
            ResetLifes();
            patchinkoController.patchinkoTrigger.ActiveTrigger();
			patchinkoController.patchinkoScore.ResetBar();
			GameData.instance.pachinkoStart = false;
        }

        Debug.Log("lifes : " + _lifes);

        // Both texts are hidden first so that only the outcome chosen below stays visible. The HUD
        // ButtonNo stays hidden until a play or shop button shows it again.
        if(_lifes <= 0 && pachinkoEnded == false)
        {
            _popUpEndPachinko.transform.Find("WinText").gameObject.SetActive(false);
            _popUpEndPachinko.transform.Find("FailText").gameObject.SetActive(false);
            GameData.instance.screencontroller.hudCamera.gameObject.transform.Find("ButtonNo").gameObject.SetActive(false);
            _popUpEndPachinko.SetActive(true);

            if (PlayerRewarded() == true)
            {
                _popUpEndPachinko.transform.Find("WinText").gameObject.SetActive(true);
                Instantiate(_rewardStar, _starSpawnPos.position, Quaternion.identity);
            }
            else
            {
                _popUpEndPachinko.transform.Find("FailText").gameObject.SetActive(true);
            }
            pachinkoEnded = true;
        }


    }

    public void Bolax2()
    {
        if(arrayBalls.Count == 0)
        {
            patchinkoController.patchinkoTrigger.ActiveTrigger();
        }
        GenerateBalls(2);
    }

    public void GenerateBalls(int number)
    {
        // Each delay is i - 0.75 seconds: with number 3 the balls spawn at 0.25, 1.25 and 2.25
        // seconds, one second apart.
        for (int i = 1; i <= number; i++)
        {
            Invoke("CreateBall", i - 0.75f);
        }
    }

    private void CreateBall()
    {
        arrayBalls.Add(Instantiate(patchinkoBola, _ballSpawnPoint.position, Quaternion.identity));
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "PatchinkoBall")
        {
            // Retagging stops this exit from firing twice for one ball, and lets DeletePachinko
            // and PatchinkoDestroyer find the ball as ejected.
            other.gameObject.tag = "EjectedBall";
            EjectNextBall();
        }
    }

    public void ResetLifes()
    {
        arrayBalls.Clear();
        _lifes = 10;
        GenerateBalls(_lifes);
		patchinkoController.patchinkoScore.ResetBar();
        pachinkoEnded = false;
    }

    public void EjectNextBall()
    {
        // Nothing happens when the queue is empty, such as when a ball exits before the next one
        // has spawned.
        if (arrayBalls.Count > 0)
        {
            ((GameObject)arrayBalls[0]).GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            ((GameObject)arrayBalls[0]).transform.position = _ballEjectSpawnPoint.position;
            ((GameObject)arrayBalls[0]).GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;
            arrayBalls.RemoveAt(0);
        }

    }

    public void DeletePachinko()
    {

        // Destroys waiting and ejected balls by tag, then cancels pending CreateBall calls so no
        // more balls appear after teardown.
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("PatchinkoBall"))
        {
            Destroy(go.gameObject);
        }

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("EjectedBall"))
        {
            Destroy(go.gameObject);
        }

        CancelInvoke();
        arrayBalls.Clear();
    }

    public bool PlayerRewarded()
    {
        // The seed comes from whole seconds of game time, so rolls made in the same second repeat.
        // With int arguments, Range returns 0 to 9, which is stored as a float.
        Random.seed = (int)Time.time;
        float randomOnePoint = Random.Range(0, 10);

        // Win chances by bar colour from the 0 to 9 roll: Green wins 4 in 10 (3 to 6), Yellow 5 in
        // 10 (2 to 6), Orange 7 in 10 (1 to 7), and Red always wins; Init always loses.
        switch (patchinkoController.patchinkoScore.currentColor)
        {
            case PatchinkoScore.ColorEnum.Green:
                if (randomOnePoint >= 3 && randomOnePoint <= 6)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case PatchinkoScore.ColorEnum.Yellow:
                if (randomOnePoint >= 2 && randomOnePoint <= 6)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case PatchinkoScore.ColorEnum.Orange:
                if (randomOnePoint >= 1 && randomOnePoint <= 7)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case PatchinkoScore.ColorEnum.Red:
                return true;
            default:
                return false;
        }
    }

    public void GetReward()
    {
        GameData.instance.inventoryManager.FindReward(_starSpawnPos);
    }

    void OnDisable()
    {
        _popUpEndPachinko.SetActive(false);
    }
}
