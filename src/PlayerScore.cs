/*
 * Holds the current and best score; UpdateScore adds a quarter of the player's downward speed per
 * call and calls the achievement on every call once the score reaches 9000.
 */
using UnityEngine;

public class PlayerScore {
	
	private string _saveDataName;
	
	private float _highScore;
	private float _score;
	
	public float highScore{
		get { return _highScore;}
		set { _highScore = value; }
	}
	
	public float score{
		get { return _score;}
		set { _score = value; }
	}
	
	void Start(){
		_highScore = GameData.instance._gameDataHighscore;
        _saveDataName = Application.persistentDataPath + "/data.dat";
	}
	
	public void InitScore(){
		_score = 0.0f;
	}
	
	public void UpdateScore()
	{
		// A falling velocity.y is negative, so dividing by -4 adds points: y = -8 adds 2.
		_score += GameData.instance.playerData.velocity.y/-4;
		if(_score >= 9000.0f)
		{
			GameData.instance.achievements.AchievementItsOver9000();
		}
	}
}
