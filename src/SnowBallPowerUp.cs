/*
 * Snowball pickup. When the Player enters its trigger, it plays its sound, hides its sprite and
 * first child, and sets snowBallEnabled on the player.
 */
using UnityEngine;

public class SnowBallPowerUp : MonoBehaviour {
    SpriteRenderer sp_snowball;
	AudioSource coinSound;

    private void Awake()
    {
		coinSound = gameObject.GetComponent<AudioSource>();    
    }
    void Start () {
        sp_snowball = GetComponent<SpriteRenderer>();
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
			coinSound.Play();
            sp_snowball.enabled = false;
            GameData.instance.playerData.snowBallEnabled = true;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
