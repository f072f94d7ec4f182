/*
 * Draws the equipped hat over the player and controls a coloured trail for scarf skins. Start
 * builds two sprite tables, hats by ItemsEnum and skins by SkinsEnum, each also indexed by the
 * player's current sprite index. While a hat is equipped, Update copies the matching hat sprite to
 * this object's renderer every frame, and getSelectedSkin serves skin sprites to callers. OnEnable
 * reads the equipped skin, tints the child trail's material for scarf skins and hides the trail
 * for every other skin; enableTrail and disableTrail toggle that child afterwards.
 */
using UnityEngine;

public class Wardrobe : MonoBehaviour {

	private ItemsEnum _wardrobeItems;
	private Color _colorBufanda;

	/// <summary>
	/// Each hat array fills one row of _wardrobe and needs at least 21 sprites, since Start copies
	/// indices 0 to 20.
	/// </summary>
	public Sprite[] _blueFlatHat;
	public Sprite[] _blueLinesHat;
	public Sprite[] _redFlatHat;
	public Sprite[] _redLinesHat;
	public Sprite[] _orangeLinesHat;
	public Sprite[] _greyFlatHat;
	public Sprite[] _greenLinesHat;
	public Sprite[] _greenFlatHat;
	public Sprite[] _blackLinesHat;
	public Sprite[] _blackFlatHat;

	/// <summary>
	/// Each skin array fills one row of _skinswardrobe and likewise needs at least 21 sprites.
	/// </summary>
	public Sprite[] _baseSkin;
	public Sprite[] _softBlueSkin;
	public Sprite[] _softPinkSkin;
	public Sprite[] _redSkin;
	public Sprite[] _brownSkin;
	public Sprite[] _greenSkin;
	public Sprite[] _softBrownSkin;
	public Sprite[] _blackSkin;
	public Sprite[] _bartSkin;
	public Sprite[] _blueSkin;
	public Sprite[] _pinkSkin;
	public Sprite[] _BetaBufanda;
	public Sprite[] _linkBufanda;
	public Sprite[] _journeyBufanda;
	public Sprite[] _tsubakiBufanda;
	public Sprite[] _rikkuBufanda;
	public Sprite[] _mikasaBufanda;
	public Sprite[] _doraemonBufanda;
	public Sprite[] _saitamaBufanda;
	public Sprite[] _donatelloBufanda;
	public Sprite[] _artoriasBufanda;

	public Material _materialBufanda;

	/// <summary>
	/// Rows are ItemsEnum values 0 to 10, columns the player's sprite index 0 to 20; anything
	/// outside those ranges throws IndexOutOfRangeException.
	/// </summary>
	private Sprite[,] _wardrobe = new Sprite[11, 21];
	/// <summary>
	/// Rows are SkinsEnum values 0 to 20, columns the same sprite index range as _wardrobe.
	/// </summary>
	private Sprite[,] _skinswardrobe = new Sprite[21, 21];

	/// <summary>
	/// Set by OnEnable from the equipped skin; enableTrail checks it so a skin without a trail
	/// stays without one.
	/// </summary>
	private bool _haveTrail;

	// Use this for initialization
	void Start () {
		// No hat shows until Update finds an equipped hat.
		gameObject.GetComponent<SpriteRenderer>().sprite = null;
		_wardrobeItems = ItemsEnum.EMPTY;

		// GetLength(1) is 21; a shorter source array throws here and leaves the rest of both
		// tables unfilled.
		for(int i = 0; i < _wardrobe.GetLength(1); i++)
		{
			// Update skips EMPTY before calling WearPlayer, so this class never draws this filler
			// row.
			_wardrobe[(int)ItemsEnum.EMPTY, i] = _blueFlatHat[i];
			_wardrobe[(int)ItemsEnum.BLUEFLATHAT, i] = _blueFlatHat[i];
			_wardrobe[(int)ItemsEnum.BLUELINESHAT, i] = _blueLinesHat[i];

			_wardrobe[(int)ItemsEnum.REDFLATHAT, i] = _redFlatHat[i];
			_wardrobe[(int)ItemsEnum.REDLINESHAT, i] = _redLinesHat[i];
			_wardrobe[(int)ItemsEnum.ORANGELINESHAT, i] = _orangeLinesHat[i];

			_wardrobe[(int)ItemsEnum.GREYFLATHAT, i] = _greyFlatHat[i];
			_wardrobe[(int)ItemsEnum.GREENLINESHAT, i] = _greenLinesHat[i];
			_wardrobe[(int)ItemsEnum.GREENFLATHAT, i] = _greenFlatHat[i];

			_wardrobe[(int)ItemsEnum.BLACKLINESHAT, i] = _blackLinesHat[i];
			_wardrobe[(int)ItemsEnum.BLACKHAT, i] = _blackFlatHat[i];
		}

		for(int i = 0; i < _skinswardrobe.GetLength(1); i++)
		{
			_skinswardrobe[(int)SkinsEnum.BASESKIN, i] = _baseSkin[i];
			_skinswardrobe[(int)SkinsEnum.SOFTBLUESKIN, i] = _softBlueSkin[i];
			_skinswardrobe[(int)SkinsEnum.SOFTPINKSKIN, i] = _softPinkSkin[i];
			_skinswardrobe[(int)SkinsEnum.REDSKIN, i] = _redSkin[i];
			_skinswardrobe[(int)SkinsEnum.BROWNSKIN, i] = _brownSkin[i];
			_skinswardrobe[(int)SkinsEnum.GREENSKIN, i] = _greenSkin[i];
			_skinswardrobe[(int)SkinsEnum.SOFTBROWNSKIN, i] = _softBrownSkin[i];
			_skinswardrobe[(int)SkinsEnum.BLACKSCREEN, i] = _blackSkin[i];
			_skinswardrobe[(int)SkinsEnum.ORANGESKIN, i] = _bartSkin[i];
			_skinswardrobe[(int)SkinsEnum.BLUESKIN, i] = _blueSkin[i];
			_skinswardrobe[(int)SkinsEnum.PINKSKIN, i] = _pinkSkin[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDAPRUEBA, i] = _BetaBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDALINK, i] = _linkBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDAJOURNEY, i] = _journeyBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDATSUBAKI, i] = _tsubakiBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDARIKKU, i] = _rikkuBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDAMIKASA, i] = _mikasaBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDADORAEMON, i] = _doraemonBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDASAITAMA, i] = _saitamaBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDADONATELLO, i] = _donatelloBufanda[i];
			_skinswardrobe[(int)SkinsEnum.BUFANDAARTORIAS, i] = _artoriasBufanda[i];

		}
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("EquipedHat" + GameData.instance.inventoryManager.playerInventory.equipedHat);
		// The equipped hat is stored as an int; when it is EMPTY the last sprite drawn stays until
		// OnDisable clears it.
		if(GameData.instance.inventoryManager.playerInventory.equipedHat != (int)ItemsEnum.EMPTY)
		{
			// Runs every frame so the hat tracks the player's sprite: hat 3 (REDFLATHAT) with
			// sprite index 7 draws _wardrobe[3, 7].
			WearPlayer(GameData.instance.inventoryManager.playerInventory.equipedHat,
			           GameData.instance.playerData._currentSprite);
		}


	}

	void OnEnable()
	{
		// The trail is switched on first and switched off in the default branch, so only skins
		// with a case below keep it.
		_haveTrail = true;
		enableTrail();

		// Renderer.material returns this renderer's own material instance, so the colour set below
		// changes only this trail.
		Material _buffMat = transform.GetChild(0).GetComponent<TrailRenderer>().material;

		switch (GameData.instance.inventoryManager.playerInventory.equipedSkin)
		{

			// Each scarf skin gives the trail a fixed RGBA colour through the material's _Color
			// property.
			case (int)SkinsEnum.BUFANDAPRUEBA:
				{
					_colorBufanda = new Color(0.36f, 	0.65f,	0.86f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);
				}
				break;
			case (int)SkinsEnum.BUFANDALINK:
				{
					_colorBufanda = new Color(0.01f, 	0.28f,	0.5f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);
				}
				break;
			case (int)SkinsEnum.BUFANDAJOURNEY:
				{
					_colorBufanda = new Color(0.58f, 	0.2f,	0.07f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDATSUBAKI:
				{
					_colorBufanda = new Color(0.21f, 	0.21f,	0.21f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDARIKKU:
				{
					_colorBufanda = new Color(0.35f, 	0.33f,	0.76f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDAMIKASA:
				{
					_colorBufanda = new Color(0.55f, 	0.24f,	0.19f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDADORAEMON:
				{
					_colorBufanda = new Color(0.94f, 	0.26f,	0.23f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDASAITAMA:
				{
					_colorBufanda = new Color(0.91f, 	0.91f,	0.93f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDADONATELLO:
				{
					_colorBufanda = new Color(0.55f, 	0.29f,	0.55f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;
			case (int)SkinsEnum.BUFANDAARTORIAS:
				{
					_colorBufanda = new Color(0.25f, 	0.24f,	0.53f,	1.0f );
					_buffMat.SetColor("_Color",_colorBufanda);

				}
				break;

			// Every non-scarf skin from BASESKIN to PINKSKIN, and any other value, lands here and
			// keeps no trail until the next OnEnable.
			default:
				_haveTrail = false;
				disableTrail();
			break;
		}
	}

	void OnDisable()
	{
		// A re-enabled object shows no hat until Update draws one.
		GetComponent<SpriteRenderer>().sprite = null;
	}
	
	private void WearPlayer(int itemiD, int currentSpritePlayer)
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = _wardrobe[itemiD,currentSpritePlayer];
	}
	
	/// <summary>
	/// Returns null if called before Start fills the table; both indices must be in the table's
	/// ranges.
	/// </summary>
	public Sprite getSelectedSkin(int skinID,int currentSpritePlayer)
	{
		return _skinswardrobe[skinID,currentSpritePlayer];
	}

	public void enableTrail()
	{
		// Does nothing for skins that cleared _haveTrail in OnEnable.
		if(_haveTrail)
			transform.GetChild(0).gameObject.SetActive(true);
	}

	public void disableTrail()
	{
		// Hides the trail without touching _haveTrail, so enableTrail can show it again later.
		transform.GetChild(0).gameObject.SetActive(false);
	}
}
