/*
 * Turns an obstacle into one that falls when the player hits it. While the snowball is on or the
 * equipped pet's x is 0, the collider is a trigger and the player passes through; otherwise it
 * stays solid. In either mode the first contact counts a hit, shakes the camera, plays the fall
 * animation and then shifts the obstacle in depth. Solid contacts also feed the tree-hit
 * achievements.
 */
using UnityEngine;

public class FallObstacleData : ObstacleData
{
    /// <summary>
    /// Seconds between the fall animation starting and MoveBack changing the obstacle's depth.
    /// </summary>
    public float moveBackTime = 0.4f;
    /// <summary>
    /// Limits the tree-hit achievement count to one per contact; OnCollisionExit2D clears it.
    /// </summary>
    bool _playerHit = false;

    private AudioSource fallSound;

    /// <summary>
    /// Whether the collider started as a trigger; only colliders that started solid get their
    /// trigger flag switched each step.
    /// </summary>
    private bool trigger;

    void Awake()
    {
        fallSound = this.gameObject.GetComponent<AudioSource>();
    }

    void Start()
    {
        trigger = GetComponent<BoxCollider2D>().isTrigger;
    }

    void FixedUpdate()
    {
        if (!trigger)
        {
            // A trigger collider lets the player pass and sends contacts to OnTriggerEnter2D; a
            // solid one sends them to OnCollisionEnter2D.
            if (GameData.instance.playerData.snowBallEnabled || (int)GameData.instance.inventoryManager.playerInventory.equipedPet.x == 0)
            {
                GetComponent<BoxCollider2D>().isTrigger = true;
            }
            else
            {
                GetComponent<BoxCollider2D>().isTrigger = false;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (!isTouched)
        {
            if (other.gameObject.tag == "Player" )
            {
                if (GameData.instance.playerData.snowBallEnabled)
                {
                    fallSound.Play();
                    GameData.instance.playerData.playerHit = true;
                    GetComponent<BoxCollider2D>().enabled = false;

                    GetComponent<Animator>().SetTrigger("isFall");
                    Invoke("MoveBack", moveBackTime);
                    isTouched = true;
                }
                // The hit count and camera shake happen on every untouched contact, whether or not
                // the snowball is on.
                GameData.instance.tracker.gaEndGameInfo.gaTimesHit = GameData.instance.tracker.gaEndGameInfo.gaTimesHit + 1;
                GameData.instance.gameCamera.PlayShake();
                if (!_playerHit)
                {
                    _playerHit = true;
                    // treesHit grows only while it is at most 25, so it stops at 26. For example,
                    // going from 9 to 10 calls the first two achievement methods, and every later
                    // hit calls them again.
                    if (GameData.instance.achievements.treesHit <= 25)
                    {
                        GameData.instance.achievements.treesHit++;
                        if (GameData.instance.achievements.treesHit >= 1) { GameData.instance.achievements.AchievementToothless(); }
                        if (GameData.instance.achievements.treesHit >= 10) { GameData.instance.achievements.AchievementWithoutHands(); }
                        if (GameData.instance.achievements.treesHit >= 25) { GameData.instance.achievements.AchievementMrTree(); }
                    }

                }

            }

        }
    }


    void OnCollisionExit2D(Collision2D other)
    {
        // Any collision ending clears the per-contact guard and reports to the tracker, whatever
        // the other object is.
        _playerHit = false;
        GameData.instance.tracker.GATimesHit();
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (!isTouched && other.gameObject.tag == "Player")
        {
            // When shield pets are present, the shield takes the hit instead of slowing the
            // player; the hit count, shake and fall below still happen.
            if (GameData.instance.playerData.petController.hasShieldController() && GameData.instance.playerData.petController.shieldPetController.HasShieldPets())
            {
                GameData.instance.playerData.petController.shieldPetController.IncreaseCollisionCount();
            }
            else if (!GameData.instance.playerData.snowBallEnabled && other.gameObject.tag == "Player")
            {
                GameData.instance.playerData.playerHit = true;
                GameData.instance.playerData.ReduceSpeed(0.5f);
            }

            GameData.instance.tracker.gaEndGameInfo.gaTimesHit = GameData.instance.tracker.gaEndGameInfo.gaTimesHit + 1;
            isTouched = true;

            GameData.instance.gameCamera.PlayShake();
            GetComponent<Animator>().SetTrigger("isFall");
            Invoke("MoveBack", moveBackTime);
            // Together with isTouched, disabling the collider stops this obstacle from reacting
            // again.
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    void MoveBack()
    {
        // Only z changes: the obstacle moves to the player's z plus 5 and keeps its x and y.
        transform.position = new Vector3(transform.position.x, transform.position.y, GameData.instance.playerData.transform.position.z + 5);
    }
}
