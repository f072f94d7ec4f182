/*
 * Magnet pickup. When the Player enters its trigger, it plays its sound, hides its sprite and
 * first child, turns on imanEnabled for the player and counts the magnet toward the achievement.
 */
using UnityEngine;

public class Iman : MonoBehaviour {
    SpriteRenderer sp_iman;
	AudioSource coinSound;
    private void Awake()
    {
		coinSound = gameObject.GetComponent<AudioSource>();    
    }
	void Start () {
        sp_iman = GetComponent<SpriteRenderer>();
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
			coinSound.Play();
            sp_iman.enabled = false;
            GameData.instance.playerData.imanEnabled = true;
            // Trace: a pickup that raises the count to 7 calls AchievementMagnetized once, to 12
            // twice, and to 15 or 16 three times. Once the count is 16 this check fails and
            // nothing more is counted.
            if (GameData.instance.achievements.magnetsObtained <= 15)
            {
                GameData.instance.achievements.magnetsObtained++;
                if (GameData.instance.achievements.magnetsObtained >= 5)
                {
                    GameData.instance.achievements.AchievementMagnetized();
                }
                if (GameData.instance.achievements.magnetsObtained >= 10)
                {
                    GameData.instance.achievements.AchievementMagnetized();
                }
                if (GameData.instance.achievements.magnetsObtained >= 15)
                {
                    GameData.instance.achievements.AchievementMagnetized();
                }
            }
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
