/*
 * Fills the end-of-run panel and, after a delay, moves the run's coins into the global money one
 * per fixed step. OnEnable resets the transfer state, picks the best flag earned by the high score
 * against ScoreFlags' thresholds and writes both flag-and-score pairs through FixFlags.
 * FixedUpdate first grows a timer, then calls AnimFeedBackCoins, which starts the HUD coin
 * particles on its first call and stops them once the count reaches zero.
 */
using UnityEngine;

public class FinalScore : MonoBehaviour {

	public Sprite[] flags;

	private bool _animCoinsEnded;
	private bool _feedBackCoinsStarted;

	private float _timeToStartFeedBackCoins;
	private float VELOCITY = 1.0f;

	private FlagEnum _indexFlagEnum;
	
	public FlagEnum indexFlagEnum
	{
		set{ _indexFlagEnum = value; }
	}
	// Use this for initialization
	void Awake () {


	}

	void Start()
	{

	}
	
	void OnEnable()
	{
		_animCoinsEnded = false;
		_feedBackCoinsStarted = false;
		_timeToStartFeedBackCoins = Time.time;
		transform.Find("coins").GetComponent<TextMesh>().text = ((int)GameData.instance.inventoryManager._coinsInGame).ToString();
		// Thresholds are checked in ascending order, so the highest one met wins; below the blue
		// threshold the field keeps its prior value.
		if (GameData.instance.playerData.highScore >= GameData.instance.scoreFlags._blueTrail)
        {
            _indexFlagEnum = FlagEnum.BLUE;
        }
        if (GameData.instance.playerData.highScore >= GameData.instance.scoreFlags._redTrail)
        {
            _indexFlagEnum = FlagEnum.RED;
        }
        if (GameData.instance.playerData.highScore >= GameData.instance.scoreFlags._blackTrail)
        {
            _indexFlagEnum = FlagEnum.BLACK;
        }
		FixFlags();
	}
	
	void FixedUpdate()
	{
		// The timer gains the current Time.time each step until it passes Time.time + 1000;
		// starting at Time.time 20, that takes about 51 steps.
		if(_timeToStartFeedBackCoins > 1000.0f+Time.time && !_animCoinsEnded && GameData.instance.inventoryManager._coinsInGame > 0)
		{
			AnimFeedBackCoins();
		}
		else if(!_animCoinsEnded)
		{
			_timeToStartFeedBackCoins+=Time.time;
		}
	}

	private void FixFlags()
	{
		// Children 0 and 1 show this run's flag from ScoreFlags and this run's score; children 2
		// and 3 show the best flag and the high score.
		transform.GetChild (0).GetComponent<SpriteRenderer>().sprite = flags[(int)GameData.instance.scoreFlags.indexFlagEnum];
		transform.GetChild (1).GetComponent<TextMesh>().text = ((int)GameData.instance.playerData.score).ToString();

		transform.GetChild (2).GetComponent<SpriteRenderer>().sprite = flags[(int)_indexFlagEnum];
		transform.GetChild (3).GetComponent<TextMesh>().text = ((int)GameData.instance.playerData.highScore).ToString();
	}
	
	private void AnimFeedBackCoins()
	{
		if(!_feedBackCoinsStarted)
		{
			_feedBackCoinsStarted = true;
			GameData.instance.screencontroller.hudCamera.GetComponent<hudMenu>().ParticleSystemCoinsStart();

		}
		GameData.instance.inventoryManager._coinsInGame-= VELOCITY;
		GameData.instance.inventoryManager._globalMoney++;
		// The label shows the count left after this step's subtraction; the count ends at zero, so
		// exactly the run's coins reach the wallet.
		transform.Find("coins").GetComponent<TextMesh>().text  = ((int)GameData.instance.inventoryManager._coinsInGame).ToString();
		// The cast truncates, so a remainder below 1 also ends the transfer.
		if((int)GameData.instance.inventoryManager._coinsInGame <=0)
		{
			_animCoinsEnded = true;
			GameData.instance.screencontroller.hudCamera.GetComponent<hudMenu>().ParticleSystemCoinsEnd();
		}
	}
}
