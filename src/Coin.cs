/*
 * Makes a pickup that is collected when the player's trigger touches it or, once moveToMe is set,
 * after it glides to the player's Rigidbody2D over several physics steps. Both paths go through
 * Collected, which hides the sprite, shows the flash object, and raises the coin counts and their
 * display.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public GameObject flash;

    private SpriteRenderer sp_coin;
    private bool _moveToMe;
    private AudioSource coinSound;

    /// <summary>
    /// World units moved per FixedUpdate while homing, so the real speed depends on the fixed
    /// timestep.
    /// </summary>
    private float _speed = .4f;

    public bool moveToMe
    {
        set { _moveToMe = value; }
    }

    #region Private Methods

    private void GoToMe()
    {
        gameObject.GetComponent<Rigidbody2D>().position = Vector2.MoveTowards(gameObject.GetComponent<Rigidbody2D>().position, GameData.instance.playerData.GetComponent<Rigidbody2D>().position, _speed);
        // Within 0.2 units the coin counts as reached and homing stops; a coin already collected
        // would return early from Collected anyway.
        if (Vector2.Distance(gameObject.GetComponent<Rigidbody2D>().position, GameData.instance.playerData.GetComponent<Rigidbody2D>().position) < 0.2)
        {
            Collected();
            _moveToMe = false;
        }

        
    }
    #endregion

    void Awake()
    {
        coinSound = gameObject.GetComponent<AudioSource>();
    }

    void Start () {
        sp_coin = GetComponent<SpriteRenderer>();
        flash.gameObject.SetActive(false);
    }
    void FixedUpdate()
    {
        if (_moveToMe)
        {
            GoToMe();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            Collected();
        }
    }

    /// <summary>
    /// Hides the sprite and shows the flash; the Flash component later destroys the coin. A coin
    /// already collected counts no more.
    /// </summary>
    public void Collected()
    {
        // sp_coin is assigned in Start, so this guard needs Start to have run before any
        // collection.
        if (!sp_coin.enabled)
            return;
        coinSound.Play();
        sp_coin.enabled = false;
        flash.gameObject.SetActive(true);

        GameData.instance.playerData.coinsPicked = GameData.instance.playerData.coinsPicked + 1;

        // The coin manager must have a ParticleSystem on child 1 and, on child 0, the TextMesh
        // that shows this run's count.
        GameData.instance.coinManager.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        GameData.instance.coinManager.transform.GetChild(0).GetComponent<TextMesh>().text = GameData.instance.playerData.coinsPicked.ToString();
        GameData.instance.tracker.gaEndGameInfo.gaCoinsPicked = GameData.instance.tracker.gaEndGameInfo.gaCoinsPicked + 1;
        
        
    }
}
