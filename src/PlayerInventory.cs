/*
 * Stores the equipped hat, skin, power-up, trail and pet, where the pet's type is in x and its
 * subtype in y, together with the pet's prefab index. The constructor loads these from
 * PlayerPrefs, and SaveInventory writes them back. Every property setter saves immediately.
 */
using UnityEngine;

public class PlayerInventory  {
    private int _equipedHat;
    private int _equipedSkin;
    private int _equipedPowerUp;
    private int _equipedTrail;
    private Vector2 _equipedPet;
    private int _equipedPetPosition;
	public PlayerInventory () {
        LoadInventory();
	}
	public void LoadInventory()
	{
                    // The pet is read only when both keys exist; otherwise it defaults to (-1,0).
                    if(PlayerPrefs.HasKey("equipedTypePet") && PlayerPrefs.HasKey("equipedPet"))
            	{
                    _equipedPet= new Vector2(PlayerPrefs.GetInt("equipedTypePet"),PlayerPrefs.GetInt("equipedPet"));
            	}else{

                    _equipedPet=new Vector2(-1,0);
            	}
            	// A missing key leaves the field at its default of 0.
            	if(PlayerPrefs.HasKey("equipedHat"))
            	{
                    _equipedHat= PlayerPrefs.GetInt("equipedHat");
            	}

            	if(PlayerPrefs.HasKey("equipedSkin"))
            	{
                    _equipedSkin= PlayerPrefs.GetInt("equipedSkin");
            	}

            	if(PlayerPrefs.HasKey("equipedPowerUp"))
            	{
                    _equipedPowerUp= PlayerPrefs.GetInt("equipedPowerUp");
            	}

            	if(PlayerPrefs.HasKey("equipedTrail"))
            	{
                    _equipedTrail= PlayerPrefs.GetInt("equipedTrail");

            	}
            	if(PlayerPrefs.HasKey("equipedPetPos"))
            	{
                    _equipedPetPosition=PlayerPrefs.GetInt("equipedPetPos");	
            	}

	}
	public void SaveInventory()
	{
            PlayerPrefs.SetInt("equipedHat",_equipedHat);
            PlayerPrefs.SetInt("equipedSkin",_equipedSkin);
            PlayerPrefs.SetInt("equipedPowerUp",_equipedPowerUp);
            PlayerPrefs.SetInt("equipedTrail",_equipedTrail);
            // x and y are truncated to int, since only whole enum values are stored in them.
            PlayerPrefs.SetInt("equipedTypePet",(int)_equipedPet.x);
            PlayerPrefs.SetInt("equipedPet",(int)_equipedPet.y);
            PlayerPrefs.SetInt("equipedPetPos",_equipedPetPosition);
            PlayerPrefs.Save();
	}
    public int equipedHat
    {
        get{return _equipedHat;}
        set{
            _equipedHat=value;
            SaveInventory();
        }
    }
    public int equipedSkin
    {
        get {return _equipedSkin;}
        set {
            _equipedSkin=value;
            SaveInventory();
        }
    }
    public int equipedPowerUp
    {
        get {return _equipedPowerUp;}
        set {
            _equipedPowerUp=value;
            SaveInventory();
        }
    }
    public int equipedTrail
    {
        get {return _equipedTrail;}
        set {
            _equipedTrail=value;
            SaveInventory();
        }
    }
    /// <summary>
    /// Vector2 is returned by value, so a whole new vector must be assigned, as callers do, for the
    /// change and the save to take effect.
    /// </summary>
    public Vector2 equipedPet
    {
        get{return _equipedPet;}
        set {
            _equipedPet=value;
            SaveInventory();
        }
    }
    public int equipedPetPosition
    {
        get {return _equipedPetPosition;}
        set {_equipedPetPosition=value;
            SaveInventory();
        }
    }
}
