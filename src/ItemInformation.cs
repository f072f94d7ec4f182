using UnityEngine;

/// <summary>
/// Data component on every hat, skin and pet prefab; only the enum matching its kind is meaningful.
/// </summary>
public class ItemInformation : MonoBehaviour {
    //CLASE QUE ESTA EN LOS HATS, SKINS Y PET PARA SABER EL NIVEL Y EROR ETC.
    public ItemsEnum _thisItemEnum;
    public SkinsEnum _thisSkinsEnum;
    public PetsEnum _thisPetEnum;
    public ShieldPetEnum _thisShieldPetEnum;
    public PickCoinsPetEnum _thisPickCoinsPetEnum;
    public int _prefabPosition;
    private int _quantity;
    /// <summary>
    /// 0 means locked; any other value means unlocked.
    /// </summary>
    public int _unlocked;
    public int quantity
    {
        get {return _quantity;}
        set {_quantity=value;}
    }
    public int unlocked
    {
        get {return _unlocked;}
        set {_unlocked=value;}
    }
	// Use this for initialization
	void Start () {
        // Locked items are drawn black at half alpha.
        if(_unlocked==0)
        {
            GetComponent<SpriteRenderer>().color=Color.black;
            GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r,GetComponent<SpriteRenderer>().color.g
                ,GetComponent<SpriteRenderer>().color.b,0.5f);
        }
	}
}
