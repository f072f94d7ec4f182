/*
 * Tracks the rank flag during a run. Each FixedUpdate promotes the rank from GREEN through BLUE
 * and RED to BLACK as the score passes each threshold; each promotion calls an achievement,
 * recolours two child particle systems and plays them. The score text is then refreshed.
 * FinalScore reads indexFlagEnum and these thresholds, and ResetFlags must be called to start a
 * new run from green.
 */
using UnityEngine;

public class ScoreFlags : MonoBehaviour {

	public Sprite[] flags;

	/// <summary>
	/// Score units; FinalScore compares the high score against these same public fields.
	/// </summary>
	public int _blueTrail = 3000;
	public int _redTrail = 6000;
	public int _blackTrail = 10000;

	private Transform scoreText;
    private FlagEnum _indexFlagEnum;
	
    public FlagEnum indexFlagEnum
    {
        get { return _indexFlagEnum; }
    }

	void Start () {
		// Shows the green flag and caches child 0 as the score label, which FixedUpdate needs
		// before its first call.
		gameObject.GetComponent<SpriteRenderer>().sprite = flags[0];
		scoreText = transform.GetChild(0);
	}
	
	void FixedUpdate () {
		UpdateFlag();
		scoreText.GetComponent<TextMesh>().text = ((int)GameData.instance.playerData.score).ToString();
	}

	private void UpdateFlag()
	{
		// Each step needs the previous rank, but the checks run in sequence, so a score jumping
		// from 2000 to 7000 passes blue and then red in one call.
		if (GameData.instance.playerData.score >= _blueTrail && _indexFlagEnum == FlagEnum.GREEN)
		{
            GameData.instance.achievements.AchievementBeginner();
			transform.GetChild(1).GetComponent<ParticleSystem>().startColor = new Color32(87, 160, 227, 255);
			transform.GetChild(2).GetComponent<ParticleSystem>().startColor = new Color32(146, 175, 201, 255);
			PlayParticleSystem();
			_indexFlagEnum = FlagEnum.BLUE;
		}
		if (GameData.instance.playerData.score >= _redTrail && _indexFlagEnum == FlagEnum.BLUE)
		{
            GameData.instance.achievements.AchievementRookie();
			transform.GetChild(1).GetComponent<ParticleSystem>().startColor = new Color32(251,55,55,255);
			transform.GetChild(2).GetComponent<ParticleSystem>().startColor = new Color32(244,109,109,255);
			_indexFlagEnum = FlagEnum.RED;
			PlayParticleSystem();
		}
		if (GameData.instance.playerData.score >= _blackTrail && _indexFlagEnum == FlagEnum.RED)
		{
            GameData.instance.achievements.AchievementNotForCardiacs();
			transform.GetChild(1).GetComponent<ParticleSystem>().startColor = new Color32(0,0,0,255);
			transform.GetChild(2).GetComponent<ParticleSystem>().startColor = new Color32(69,69,69,255);
			PlayParticleSystem();
			_indexFlagEnum = FlagEnum.BLACK;
		}
		
		// Indexing by rank means flags needs at least 4 sprites, since BLACK is 3.
		gameObject.GetComponent<SpriteRenderer>().sprite = flags[(int)_indexFlagEnum];
	}

	private void PlayParticleSystem()
	{
		transform.GetChild(1).GetComponent<ParticleSystem>().Play();
		transform.GetChild(2).GetComponent<ParticleSystem>().Play();
	}
	
	public void ResetFlags(){
		// Nothing else in this class lowers the rank, so without this call a new run keeps the
		// last flag.
		_indexFlagEnum = FlagEnum.GREEN;
		gameObject.GetComponent<SpriteRenderer>().sprite = flags[(int)_indexFlagEnum];
	}
}
