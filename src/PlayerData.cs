/*
 * Drives a snowboarding player on a 2D rigidbody. Each FixedUpdate sets sound volumes from the
 * fall speed and updates the power-up timers and the snowball bonus, then acts on the state
 * machine's state. In IDDLE it waits for a touch or runs the pause/tutorial path. In MOVING the
 * touch's horizontal position sets a board angle that picks a sprite frame, a collider preset and
 * a trail size, then steering and drag forces are applied. Stun holds the player still until a
 * delayed ReleaseStun, and DEATH reports and saves the score once per run.
 */
using UnityEngine;
using System;

public class PlayerData : MonoBehaviour
{

    /// <summary>
    /// Tilt limit in degrees; the clamped touch offset is scaled by it, so m_angle spans -85..85.
    /// </summary>
    private const int m_maxAngle = 85;
    /// <summary>
    /// Multiplier for the sideways steering force outside snowball mode; the vertical push uses 10
    /// instead.
    /// </summary>
    private const float m_rotateSpeed = 20;

    /// <summary>
    /// Only ResetPlayer writes this (to false); isDead exposes it.
    /// </summary>
    private bool m_isDead;
    private PlayerStateMachine m_stateMachine;
    /// <summary>
    /// Touch index chosen in Iddle and followed by Move; if fewer touches exist later, Move drops
    /// back to IDDLE.
    /// </summary>
    private int m_indexTouch;
    /// <summary>
    /// Current tilt in whole degrees; Init and ResetPlayer set 5, which lies in the level band.
    /// </summary>
    private int m_angle;
    /// <summary>
    /// Tilt from the previous steering step; a change re-arms estela_on.
    /// </summary>
    private int last_angle;
    private GameObject collider;
    private GameObject groupParticleSystem;
    public Sprite[] sprites;
    /// <summary>
    /// Frame index 0..20 passed to Wardrobe.getSelectedSkin; 10 is the level board, 0 and 20 the
    /// steepest tilts.
    /// </summary>
    public int _currentSprite = 0;
    public GameObject estela;
    AudioSource boardSound;
    AudioSource draftSound;

    /// <summary>
    /// Reused in Init to fetch both audio sources, first from child 0, then from child 1.
    /// </summary>
    private Transform m_sounds;

    private Vector3 m_initPosition; // Initial player position
    private AngleEnum m_angleEnum;
    private PlayerScore m_playerScore;

    // Game screen movement attributes.
    private Vector3 gameScreenInitPos;

    private int _coinsPicked = 0;  // For score menu display.

    // GameObject's Components.
    private ParticleSystem ps_estela;

    /// <summary>
    /// One-shot flag for the steepest bands: while true they resize the trail (and at ±85 restart
    /// it and play the draft sound), then clear it until the angle changes.
    /// </summary>
    private bool estela_on;
    private bool _startedTransition;

    /// <summary>
    /// Their time is 0 after a reset and 3 while steering.
    /// </summary>
    private TrailRenderer centerTrail, leftTrail, rightTrail;

    /// <summary>
    /// _imanEnabled is set from outside; _imanCd marks that the 15 s magnet window has started;
    /// _endTimeIman is its deadline.
    /// </summary>
    private bool _imanEnabled;
    private bool _imanCd;
    private float _endTimeIman;

    /// <summary>
    /// Snowball counterparts of the magnet fields; _snowBallEnabled is also set by
    /// UpdateSnowBallBonus.
    /// </summary>
    private bool _snowBallEnabled;
    private bool _bolaCd;
    private float _endTimeBola;
    /// <summary>
    /// The snowball mode ends only once its deadline has passed and this is true.
    /// </summary>
    private bool _triggeringObstacle;
    /// <summary>
    /// Set from outside; the next UpdateSnowBallBonus clears it and zeroes the bonus.
    /// </summary>
    private bool _playerHit;
    private ParticleSystem _bonusTrail;
    /// <summary>
    /// Accumulates downward speed; reaching 1000 turns on snowball mode.
    /// </summary>
    private float _currentBonus;
    /// <summary>
    /// Lower bound for the vertical drag factor in CalcSnowBoardMove; ResetPlayer restores 1.5.
    /// </summary>
    private float _maxFriction = 1.5f;
    /// <summary>
    /// Makes Death report, save and send tracking once per run; Init and ResetPlayer clear it.
    /// </summary>
    private bool _scoreReported = false;
    private PetController _petController;
    /// <summary>
    /// Set on any touch; Pause changes screens only after this is true.
    /// </summary>
    private bool _firstTouch = false;
    private float trail_v = 1;
    /// <summary>
    /// Presets indexed 0..20 by CollidersVectorsUpdate and filled by InitVectorsOfAngles;
    /// CollidersVectorsUpdate reads the angles.
    /// </summary>
    Vector3[] m_listOfAngles = new Vector3[21];
    Vector3[] m_listOfPositions = new Vector3[21];

    // Use this for initialization.
    void Start()
    {
        // Init must run before OnEnable's ResetPlayer can work, because the trails, state machine
        // and score are created there; the first OnEnable, before Start, skips it.
        Init();
    }

    /// <summary>
    /// The body's rotation is zeroed each step, so tilt shows only through the sprite and the
    /// collider child. ApplyPowerUps runs before UpdateSnowBallBonus, so a snowball the bonus turns
    /// on gets its colliders and trails on the next step.
    /// </summary>
    void FixedUpdate()
    {
        fixBoardSound();
        ApplyPowerUps();
        UpdateSnowBallBonus();
        transform.localEulerAngles = new Vector3(0, 0, 0);

        switch (m_stateMachine.index_state)
        {
            case PlayerStateEnum.IDDLE:
                Iddle();
                break;
            case PlayerStateEnum.MOVING:
                Move();
                break;
            // No input or forces; Stun already zeroed the velocity.
            case PlayerStateEnum.STUN:
                break;
            case PlayerStateEnum.DEATH:
                Death();
                break;
            default:
                break;
        }
    }

    void OnEnable()
    {
        if (m_stateMachine != null)
            ResetPlayer();
    }

    /// <summary>
    /// Relies on a fixed child order: 0 board sound, 1 draft sound, 2 magnet object, 3 box/circle
    /// colliders, 4 snowball object, 5 trails (center, right, left), 6 bonus trail, 7 magnet
    /// particles. InitVectorsOfAngles must run before the first CollidersVectorsUpdate.
    /// </summary>
    public void Init()
    {
        _petController = transform.Find("PetController").gameObject.GetComponent<PetController>();
        _petController.Init();
        _bonusTrail = transform.GetChild(6).GetComponent<ParticleSystem>();
        centerTrail = transform.GetChild(5).transform.GetChild(0).GetComponent<TrailRenderer>();
        rightTrail = transform.GetChild(5).transform.GetChild(1).GetComponent<TrailRenderer>();
        leftTrail = transform.GetChild(5).transform.GetChild(2).GetComponent<TrailRenderer>();
        gameScreenInitPos = GameData.instance.gameScreen.transform.position;
        collider = transform.Find("Collider").gameObject;
        groupParticleSystem = transform.Find("GroupParticleSystem").gameObject;
        InitVectorsOfAngles();
        m_sounds = transform.GetChild(0);
        this.boardSound = m_sounds.GetComponent<AudioSource>();
        m_sounds = transform.GetChild(1);
        this.draftSound = m_sounds.GetComponent<AudioSource>();
        ps_estela = estela.gameObject.GetComponent<ParticleSystem>();
        m_playerScore = new PlayerScore();
        // The position here becomes the spawn point that ResetPlayer returns to.
        m_initPosition = transform.position;
        m_stateMachine = new PlayerStateMachine(PlayerStateEnum.IDDLE);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        estela_on = true;
        
        GameData.instance.groupObstacleGeneratorData.ReplayGenerate();
        _scoreReported = false;

        // Seeds the high score from GameData so Death compares the run against the saved best.
        m_playerScore.highScore = GameData.instance._gameDataHighscore;
      
    
        GameData.instance.tracker.GATimesPlayed();
        // Starts on the level frame; m_angle 5 falls in the same -10..10 band.
        _currentSprite = 10;
        m_angle = 5;
        GetComponent<SpriteRenderer>().sprite = GameObject.Find("Wardrobe").GetComponent<Wardrobe>().getSelectedSkin(GameData.instance.inventoryManager.playerInventory.equipedSkin, _currentSprite);
    }

    /// <summary>
    /// Restores the player for a new run and also resets shared world objects: borders, avalanche,
    /// scrolling floor, obstacles and the coin counter text. Needs Init to have run, since it uses
    /// the trails, score and state machine created there.
    /// </summary>
    public void ResetPlayer()
    {
        m_playerScore.InitScore();
        // Init counts the first play; each later one is counted here.
        GameData.instance.tracker.GATimesPlayed(); 
        _imanEnabled = false;
        transform.GetChild(7).GetComponent<ParticleSystem>().Stop();
        _snowBallEnabled = false;
        GameData.instance.scoreFlags.ResetFlags();
        m_isDead = false;
        transform.position = m_initPosition;
        // Trail time 0 clears the trails left from the last run; Move sets it back to 3.
        centerTrail.time = 0;
        rightTrail.time = 0;
        leftTrail.time = 0;
        _maxFriction = 1.5f;
        m_stateMachine.index_state = PlayerStateEnum.IDDLE;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        estela_on = true;
        transform.localEulerAngles = new Vector3(0, 0, 0);
        GameData.instance.borderLeft.ResetBorders();
        GameData.instance.avalancha.InitAvalancha();
        GameData.instance.floorTreadMill.ResetScrolls();
        GameData.instance.borderRight.ResetBorders();
        GameData.instance.destroyerData.DestroyAll();
        GameData.instance.groupObstacleGeneratorData.ReplayGenerate();
        _coinsPicked = 0;
        GameData.instance.coinManager.transform.GetChild(0).GetComponent<TextMesh>().text = "0";
        _scoreReported = false;
        _firstTouch = false;
        petController.Init();
        _currentSprite = 10;
        m_angle = 5;
        GetComponent<SpriteRenderer>().sprite = GameObject.Find("Wardrobe").GetComponent<Wardrobe>().getSelectedSkin(GameData.instance.inventoryManager.playerInventory.equipedSkin, _currentSprite);
    }

    /// <summary>
    /// Follows the first touch in Began, Stationary or Moved; MOVING takes effect on the next step.
    /// Any touch at all, even if none qualified, marks the first touch, starts the tutorial, shows
    /// the avalanche and plays the board sound.
    /// </summary>
    void Iddle()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    m_indexTouch = i;
                    m_stateMachine.index_state = PlayerStateEnum.MOVING;
                    break;
                }
            }
            _firstTouch = true;
            GameData.instance.screencontroller.StartTutorial();
            GameData.instance.screencontroller.ShowTutorial();
            GameData.instance.avalancha.gameObject.SetActive(true);
            boardSound.Play();
           
        }
        else
        {
            // With no touch, this is the pause path.
            Pause();
        }
    }

    /// <summary>
    /// Does nothing while the game is already paused. Before the first touch it only shows the
    /// tutorial and hides the avalanche, unless the "Game Tutorial" pref is 1. After a touch it
    /// also stops the board sound and, if no screen transition has started, changes screen and
    /// marks PAUSA unless a popup is showing.
    /// </summary>
    void Pause()
    {
        if (!GameData.instance.timeController.isPaused)
        {

            if (_firstTouch)
            {
                if (PlayerPrefs.GetInt("Game Tutorial") != 1)
                {
                    GameData.instance.screencontroller.ShowTutorial();
                    GameData.instance.avalancha.gameObject.SetActive(false);
                }
                boardSound.Stop();
                if (!GameData.instance.screencontroller._transitionStarted)
                {
                    GameData.instance.screencontroller.ChangeScreen();
                    if (GameData.instance.screencontroller.SetScreenEnum != ScreenEnum.POPUP)
                        GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.PAUSA;
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("Game Tutorial") != 1)
                {
                    GameData.instance.screencontroller.ShowTutorial();
                    GameData.instance.avalancha.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Steers and scores only while the followed touch is still active; otherwise the state returns
    /// to IDDLE, which leads to Pause on the next step if nothing is touching.
    /// </summary>
    void Move()
    {
        if (Input.touchCount > m_indexTouch)
        {
            if (Input.GetTouch(m_indexTouch).phase == TouchPhase.Began || Input.GetTouch(m_indexTouch).phase == TouchPhase.Stationary || Input.GetTouch(m_indexTouch).phase == TouchPhase.Moved)
            {
                CalcSnowBoardMove();
                m_playerScore.UpdateScore();
                centerTrail.time = 3;
                rightTrail.time = 3;
                leftTrail.time = 3;
            }
            else
            {
                m_stateMachine.index_state = PlayerStateEnum.IDDLE;
            }
        }
        else
        {
            m_stateMachine.index_state = PlayerStateEnum.IDDLE;
        }
    }

    /// <summary>
    /// Maps the touch x to a tilt: the offset from the screen centre is divided by 20% of the width
    /// and clamped to ±1. For example, width 1000 and touch x 650 give x = 2*150/400 = 0.75, so
    /// m_angle = (int)63.75 = 63, which selects frame 5 and preset 15.
    /// </summary>
    void CalcSnowBoardMove()
    {
        float x;
        x = 2 * ((Input.GetTouch(m_indexTouch).position.x - Screen.width / 2) / (Screen.width * 0.4f));
        if (x > 1)
            x = 1;
        if (x < -1)
            x = -1;
        // The int cast truncates toward zero, so the -10..10 band covers about ±2.35% of the width
        // around the centre.
        m_angle = (int)(m_maxAngle * x);
        collider.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, m_angle);
        // Bands run from the left extreme to the right; the frame index is always 20 minus the
        // preset index. Middle bands set the trail size every step; the four outer bands on each
        // side set it only while estela_on is true.
        if (m_angle <= -m_maxAngle)
        {
            _currentSprite = 20;
            CollidersVectorsUpdate(0);
            if (estela_on)
            {
                draftSound.Play();
                ps_estela.time = 0;
                ps_estela.startSize = 0.2f;
                estela_on = false;
            }
        }
        else if (m_angle > -m_maxAngle && m_angle < -80)
        {
            _currentSprite = 19;
            CollidersVectorsUpdate(1);
            if (estela_on)
            {
                ps_estela.startSize = 0.18f;
                estela_on = false;
            }
        }
        else if (m_angle >= -80 && m_angle < -75)
        {
            _currentSprite = 18;
            CollidersVectorsUpdate(2);
            if (estela_on)
            {
                ps_estela.startSize = 0.14f;
                estela_on = false;
            }
        }
        else if (m_angle >= -75 && m_angle < -70)
        {
            _currentSprite = 17;
            CollidersVectorsUpdate(3);
            if (estela_on)
            {
                ps_estela.startSize = 0.1f;
                estela_on = false;
            }
        }
        else if (m_angle >= -70 && m_angle < -65)
        {
            _currentSprite = 16;
            CollidersVectorsUpdate(4);

            ps_estela.startSize = 0.08f;
        }
        else if (m_angle >= -65 && m_angle < -60)
        {
            _currentSprite = 15;
            CollidersVectorsUpdate(5);

            ps_estela.startSize = 0.07f;
        }
        else if (m_angle >= -60 && m_angle < -50)
        {
            _currentSprite = 14;
            CollidersVectorsUpdate(6);

            ps_estela.startSize = 0.06f;
        }
        else if (m_angle >= -50 && m_angle < -40)
        {
            _currentSprite = 13;
            CollidersVectorsUpdate(7);

            ps_estela.startSize = 0.05f;
        }
        else if (m_angle >= -40 && m_angle < -35)
        {
            _currentSprite = 12;
            CollidersVectorsUpdate(8);

            ps_estela.startSize = 0.04f;
        }
        else if (m_angle >= -35 && m_angle < -10)
        {
            _currentSprite = 11;
            CollidersVectorsUpdate(9);

            ps_estela.startSize = 0.03f;
        }
        else if (m_angle >= -10 && m_angle < 10)
        {
            _currentSprite = 10;
            CollidersVectorsUpdate(10);

            ps_estela.startSize = 0.02f;
        }
        else if (m_angle >= 10 && m_angle < 35)
        {
            _currentSprite = 9;
            CollidersVectorsUpdate(11);

            ps_estela.startSize = 0.02f;
        }
        else if (m_angle >= 35 && m_angle < 40)
        {
            _currentSprite = 8;
            CollidersVectorsUpdate(12);

            ps_estela.startSize = 0.03f;
        }
        else if (m_angle >= 40 && m_angle < 50)
        {
            _currentSprite = 7;
            CollidersVectorsUpdate(13);

            ps_estela.startSize = 0.04f;
        }
        else if (m_angle >= 50 && m_angle < 60)
        {
            _currentSprite = 6;
            CollidersVectorsUpdate(14);

            ps_estela.startSize = 0.05f;
        }
        else if (m_angle >= 60 && m_angle < 65)
        {
            _currentSprite = 5;
            CollidersVectorsUpdate(15);
            ps_estela.startSize = 0.06f;
        }
        else if (m_angle >= 65 && m_angle < 70)
        {
            _currentSprite = 4;
            CollidersVectorsUpdate(16);
            ps_estela.startSize = 0.07f;
        }
        else if (m_angle >= 70 && m_angle < 75)
        {
            _currentSprite = 3;
            CollidersVectorsUpdate(17);
            ps_estela.startSize = 0.08f;
        }
        else if (m_angle >= 75 && m_angle < 80)
        {
            _currentSprite = 2;
            CollidersVectorsUpdate(18);
            if (estela_on)
            {
                ps_estela.startSize = 0.14f;
                estela_on = false;
            }
        }
        else if (m_angle >= 80 && m_angle < m_maxAngle)
        {
            _currentSprite = 1;
            CollidersVectorsUpdate(19);
            if (estela_on)
            {
                ps_estela.startSize = 0.18f;
                estela_on = false;
            }
        }
        else if (m_angle >= m_maxAngle)
        {
            _currentSprite = 0;
            CollidersVectorsUpdate(20);
            if (estela_on)
            {
                draftSound.Play();
                ps_estela.time = 0;
                ps_estela.startSize = 0.2f;
                estela_on = false;
            }

        }
        // The Wardrobe is looked up by name and the sprite reassigned on every steering step.
        GetComponent<SpriteRenderer>().sprite = GameObject.Find("Wardrobe").GetComponent<Wardrobe>().getSelectedSkin(GameData.instance.inventoryManager.playerInventory.equipedSkin, _currentSprite);

        groupParticleSystem.transform.localEulerAngles = new Vector3(0f, 0f, m_angle);

        // A new angle re-arms estela_on, so the next steep band can resize or restart the trail
        // again.
        if (last_angle != m_angle)
        {
            last_angle = m_angle;
            estela_on = true;
        }

        // Runs after the band's size is set. In the gated bands the size keeps shrinking by 0.003
        // each step until the angle changes; in the others the net size is the band's value minus
        // 0.003.
        ps_estela.startSize -= 0.003f;

        Vector3 _upVector;
        // Rotating (0,-1) by the tilt gives (sin a, -cos a): at 0 the push is straight down; at 85
        // it is about (0.996, -0.087), mostly to the right.
        _upVector = Quaternion.Euler(0, 0, m_angle) * new Vector3(0, -1, 0);

        Vector2 _velocity = GetComponent<Rigidbody2D>().velocity;

        // Vertical drag factor |2 sin a|, never below _maxFriction. At 63 degrees it is about
        // 1.78; at 30 degrees it is 1.0, raised to 1.5, so a sideways board brakes the descent
        // more.
        float _friction = Mathf.Abs((float)Math.Sin(m_angle * Mathf.Deg2Rad) * 2.0f);
        if (_friction < _maxFriction)
        {
            _friction = _maxFriction;
        }
        if (m_stateMachine.index_state == PlayerStateEnum.MOVING)
        {
            if (!_snowBallEnabled)
            {
                // Normal mode: sideways push 20, downward push 10, horizontal drag 8 times the
                // speed, vertical drag scaled by the friction factor.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(_upVector.x * m_rotateSpeed, _upVector.y * 10), ForceMode2D.Force);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-_velocity.x * 8, -_velocity.y * _friction), ForceMode2D.Force);
            }
            else
            {
                // Snowball mode: equal push on both axes and lighter drag that ignores the tilt
                // friction.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(_upVector.x * 10.0f, _upVector.y * 10.0f), ForceMode2D.Force);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-_velocity.x * 1.5f, -_velocity.y), ForceMode2D.Force);
            }
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(_upVector.x * m_rotateSpeed, 0), ForceMode2D.Force);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-_velocity.x * 8, 0), ForceMode2D.Force);
        }
    }

    /// <summary>
    /// Builds a new STUN state machine instead of changing the state in place; until ReleaseStun,
    /// FixedUpdate applies no input or forces.
    /// </summary>
    public void Stun(float seconds)
    {
        m_stateMachine = new PlayerStateMachine(PlayerStateEnum.STUN);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        // ReleaseStun returns to MOVING, even if the player released the touch, unless the player
        // died or was reset during the stun.
        Invoke("ReleaseStun", seconds);
        // When time is over should restore the state machine.
    }

    /// <summary>
    /// Acts only if still stunned, so a reset or death during the stun is kept.
    /// </summary>
    void ReleaseStun()
    {
        if (m_stateMachine.index_state == PlayerStateEnum.STUN)
            m_stateMachine = new PlayerStateMachine(PlayerStateEnum.MOVING);
    }

    /// <summary>
    /// percentage is a factor, not a percent: 0.5 halves the velocity and 1 leaves it unchanged.
    /// </summary>
    public void ReduceSpeed(float percentage)
    {
        GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * percentage;
    }

    /// <summary>
    /// Holds the player still on every DEATH step. On the first call it reports the score, and if
    /// the run beats the high score it updates the saved best and copies the current score flag. In
    /// both cases it stores the picked coins, saves all data and sends tracking.
    /// </summary>
    void Death()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        if (!_scoreReported)
        {
            _scoreReported = true;
            GameData.instance.achievements.ReportHighScore((int)m_playerScore.score);
            if (m_playerScore.score > m_playerScore.highScore)
            {
                m_playerScore.highScore = m_playerScore.score; 
                GameData.instance._gameDataHighscore = m_playerScore.score;
                GameData.instance.finalScore.indexFlagEnum = GameData.instance.scoreFlags.indexFlagEnum;
            }
            GameData.instance.inventoryManager._coinsInGame = coinsPicked;
            GameData.instance.saveload.SaveAllData();
            GameData.instance.tracker.GASendAll();
        }

    }
    /// <summary>
    /// Magnet: while enabled, child 2 is active. The first step starts a 15 s window and the child
    /// 7 particles, and after the deadline the flag clears, so child 2 hides on the next step. Only
    /// ResetPlayer stops those particles.
    /// </summary>
    void ApplyPowerUps()
    {
        if (_imanEnabled)
        {
            transform.GetChild(2).gameObject.SetActive(true);
            if (!_imanCd)
            {
                _imanCd = true;
                _endTimeIman = Time.time + 15;
                transform.GetChild(7).GetComponent<ParticleSystem>().Play();
            }
            if (Time.time >= _endTimeIman)
            {
                _imanEnabled = false;
            }
        }
        else
        {
            _imanCd = false;
            transform.GetChild(2).gameObject.SetActive(false);

        }
        // Snowball: on its first step it swaps child 3's box collider for the circle, widens the
        // trails to 1, starts the snowball particles and counts the use. The trail size is zeroed
        // every step. It ends only when the 15 s deadline has passed and an obstacle is being
        // triggered, so it can last longer than 15 s.
        if (_snowBallEnabled)
        {
            this.transform.GetChild(4).gameObject.SetActive(true);
            ps_estela.startSize = 0;
            if (!_bolaCd)
            {
                transform.GetChild(3).GetComponent<BoxCollider2D>().enabled = false;
                transform.GetChild(3).GetComponent<CircleCollider2D>().enabled = true;
                transform.GetChild(4).gameObject.SetActive(true);
                transform.Find("Wardrobe").GetComponent<Wardrobe>().disableTrail();
                centerTrail.endWidth = 1;
                centerTrail.startWidth = 1;
                leftTrail.endWidth = 1 ;
                leftTrail.startWidth = 1;
                rightTrail.endWidth = 1;
                rightTrail.startWidth = 1;
                _bolaCd = true;
                _endTimeBola = Time.time + 15;
                transform.Find("Snowball").transform.Find("Snowballpick").GetComponent<ParticleSystem>().Play();
                transform.Find("Snowball").transform.Find("SnowStars").GetComponent<ParticleSystem>().Play();
                GameData.instance.achievements.AchievementSnowBall();
                GameData.instance.tracker.gaEndGameInfo.gaSnowBallTimes++;
            }
            if (Time.time >= _endTimeBola && _triggeringObstacle)
            {
                _snowBallEnabled = false;
                _triggeringObstacle = false;
            }
        }
        else
        {
            // Runs on every step without the snowball, restoring the narrow trails, the Wardrobe
            // trail and the box collider.
            _bolaCd = false;
            transform.Find("Snowball").gameObject.SetActive(false);
            transform.Find("Wardrobe").GetComponent<Wardrobe>().enableTrail();
            centerTrail.endWidth = 0.05f;
            centerTrail.startWidth = 0.1f;
            rightTrail.endWidth = 0.05f;
            rightTrail.startWidth = 0.1f;
            leftTrail.endWidth = 0.05f;
            leftTrail.startWidth = 0.1f;
            transform.GetChild(3).GetComponent<BoxCollider2D>().enabled = true;
            transform.GetChild(3).GetComponent<CircleCollider2D>().enabled = false;
        }
    }
    
    /// <summary>
    /// Read live from the Rigidbody2D on each access.
    /// </summary>
    public Vector2 velocity
    {
        get { return GetComponent<Rigidbody2D>().velocity; }
    }

    public bool isDead
    {
        get { return m_isDead; }
    }
    public float score
    {
        get { return m_playerScore.score; }
    }

    public PlayerStateMachine stateMachine
    {
        get { return m_stateMachine; }
    }

    /// <summary>
    /// Write-only; ApplyPowerUps starts and times the magnet from it.
    /// </summary>
    public bool imanEnabled
    {
        set { _imanEnabled = value; }
    }

    public bool snowBallEnabled
    {
        get { return _snowBallEnabled; }
        set { _snowBallEnabled = value; }
    }

    public bool playerHit
    {
        set { _playerHit = value; }
    }

    public int coinsPicked
    {
        get { return _coinsPicked; }
        set { _coinsPicked = value; }
    }

    public float maxFriction
    {
        get { return _maxFriction; }
        set { _maxFriction = value; }
    }
    public float highScore {
        get { return m_playerScore.highScore; }
        set { m_playerScore.highScore = value; }
    }
    public bool triggeringObstacle
    {
        get { return _triggeringObstacle; }
        set { _triggeringObstacle = value; }
    }
    /// <summary>
    /// Setting it moves the deadline ApplyPowerUps checks to end snowball mode.
    /// </summary>
    public float endTimeBola
    {
        get { return _endTimeBola; }
        set { _endTimeBola = value; }
    }
    public PetController petController
    {
        get { return _petController; }
    }

    /// <summary>
    /// Preset 10 is level (0 degrees). Presets 0..9 hold 280..349 degrees for negative tilts and
    /// 11..20 hold 12..80 degrees for positive ones, in the order CalcSnowBoardMove selects them.
    /// </summary>
    private void InitVectorsOfAngles()
    {
        m_listOfPositions[0] = new Vector3(0.106f, -0.435f, 0);
        m_listOfAngles[0] = new Vector3(0, 0, 280.6481f);

        m_listOfPositions[1] = new Vector3(0.091f, -0.377f, 0);
        m_listOfAngles[1] = new Vector3(0, 0, 286.7277f);

        m_listOfPositions[2] = new Vector3(0.09099f, -0.3569f, 0);
        m_listOfAngles[2] = new Vector3(0, 0, 292.8851f);

        m_listOfPositions[3] = new Vector3(0.105f, -0.314f, 0);
        m_listOfAngles[3] = new Vector3(0, 0, 297.9966f);

        m_listOfPositions[4] = new Vector3(0.0094f, -0.206f, 0);
        m_listOfAngles[4] = new Vector3(0, 0, 309.3062f);

        m_listOfPositions[5] = new Vector3(0.094f, -0.198f, 0);
        m_listOfAngles[5] = new Vector3(0, 0, 309.599f);

        m_listOfPositions[6] = new Vector3(0.062f, -0.222f, 0);
        m_listOfAngles[6] = new Vector3(0, 0, 323.055f);

        m_listOfPositions[7] = new Vector3(0.070f, -0.244f, 0);
        m_listOfAngles[7] = new Vector3(0, 0, 330.0389f);

        m_listOfPositions[8] = new Vector3(0.091f, -0.242f, 0);
        m_listOfAngles[8] = new Vector3(0, 0, 338.9387f);

        m_listOfPositions[9] = new Vector3(0.137f, -0.209f, 0);
        m_listOfAngles[9] = new Vector3(0, 0, 348.8f);

        m_listOfPositions[10] = new Vector3(0.091f, -0.062f, 0);
        m_listOfAngles[10] = new Vector3(0, 0, 0f);

        m_listOfPositions[20] = new Vector3(-0.080f, -0.441f, 0);
        m_listOfAngles[20] = new Vector3(0, 0, 79.5736f);

        m_listOfPositions[19] = new Vector3(-0.074f, -0.350f, 0);
        m_listOfAngles[19] = new Vector3(0, 0, 66.6560f);

        m_listOfPositions[18] = new Vector3(-0.097f, -0.336f, 0);
        m_listOfAngles[18] = new Vector3(0, 0, 65.75631f);

        m_listOfPositions[17] = new Vector3(-0.097f, -0.301f, 0);
        m_listOfAngles[17] = new Vector3(0, 0, 61.46033f);

        m_listOfPositions[16] = new Vector3(-0.075f, -0.237f, 0);
        m_listOfAngles[16] = new Vector3(0, 0, 49.8907f);

        m_listOfPositions[15] = new Vector3(-0.068f, -0.2439f, 0);
        m_listOfAngles[15] = new Vector3(0, 0, 45.898f);

        m_listOfPositions[14] = new Vector3(-0.0939f, -0.255f, 0);
        m_listOfAngles[14] = new Vector3(0, 0, 36.6787f);

        m_listOfPositions[13] = new Vector3(-0.045f, -0.264f, 0);
        m_listOfAngles[13] = new Vector3(0, 0, 31.30156f);

        m_listOfPositions[12] = new Vector3(-0.061f, -0.241f, 0);
        m_listOfAngles[12] = new Vector3(0, 0, 20.39187f);

        m_listOfPositions[11] = new Vector3(-0.039f, -0.152f, 0);
        m_listOfAngles[11] = new Vector3(0, 0, 12.1771f);
    }

    /// <summary>
    /// presetIndex is 0..20. The four steepest presets on each side push the trail emitter to z=-3,
    /// and the rest put it at z=1.
    /// </summary>
    private void CollidersVectorsUpdate(int presetIndex)
    {
        collider.transform.localEulerAngles = m_listOfAngles[presetIndex];
        // Presets 0..3 and 17..20 match |m_angle| of 70 or more.
        if(presetIndex <= 3 || presetIndex >= 17)
        {
            this.estela.transform.localPosition = new Vector3(this.estela.transform.localPosition.x, this.estela.transform.localPosition.y, -3);
        }
        else
        {
            this.estela.transform.localPosition = new Vector3(this.estela.transform.localPosition.x, this.estela.transform.localPosition.y, 1);
        }
    }


    /// <summary>
    /// Volumes follow downward speed: the board sound reaches 1 at 9 units/s downward and the draft
    /// sound at 3 units/s.
    /// </summary>
    void fixBoardSound()
    {
        boardSound.volume = gameObject.GetComponent<Rigidbody2D>().velocity.y / -9;
        draftSound.volume = gameObject.GetComponent<Rigidbody2D>().velocity.y / -3;
    }

    /// <summary>
    /// Outside snowball mode, a hit or a descent slower than 1 unit/s zeroes the bonus, and each
    /// step then adds downward speed / 4. At a steady -8 units/s that adds 2 per step, so the bonus
    /// reaches 1000 after 500 fixed steps.
    /// </summary>
    private void UpdateSnowBallBonus()
    {
        if (!_snowBallEnabled)
        {
            if(_playerHit || velocity.y >= -1)
            {
                _playerHit = false;
                _currentBonus = 0;
            }
            _currentBonus += velocity.y / -4.0f;
            if(_currentBonus >= 1000)
            {
                _snowBallEnabled = true;
                _currentBonus = 0;
            }
        }
        else
        {
            // Snowball mode keeps the bonus trail at its full rate.
            transform.GetChild(6).GetComponent<ParticleSystem>().emissionRate = 1000;
            return;

        }
        // Emission tracks the bonus: a bonus of 350 gives 500, and it nears the snowball rate of
        // 1000 at a bonus of 700.
        transform.GetChild(6).GetComponent<ParticleSystem>().emissionRate = (_currentBonus*1000)/700;
    }

}
