/*
 * Holds the money and ticket counters, the prefab lists for hats, skins and pets, and the
 * PlayerInventory, which Start creates from saved preferences. Update converts money into tickets,
 * 500 at a time, with one conversion per frame. FindReward draws a random category, falls back
 * through the other categories in a fixed order, and unlocks one random locked prefab. It then
 * spawns that prefab, equips it and points the closet's panel and selection at it. In the
 * availability helpers index 0 is never offered and also means that nothing is available.
 */
using UnityEngine;
using System.Collections;

public class InventoryManager : MonoBehaviour {

    private ItemsEnum _itemEnum;

    //PLAYER INVENTORY STATS
    private PlayerInventory _playerInventory;
    /// <summary>
    /// Exposed both as this public field and through globalMoney; UpdateMoney and AddMoney both add
    /// to it.
    /// </summary>
    public int _globalMoney;
    public float _coinsInGame;
    private int _tickets;
    /// <summary>
    /// Its child NumberOfCoins has its text set on the prefab itself just before each
    /// instantiation.
    /// </summary>
    public GameObject _coinReward;
    public GameObject _ticketReward;
    /// <summary>
    /// Index 0 of each list is skipped by the availability helpers, so it can never be granted as a
    /// reward.
    /// </summary>
    public GameObject[] _listOfItems;
    public GameObject[] _listOfSkins;
    public GameObject[] _listOfPets;
    public int globalMoney
    {
        get {return _globalMoney;}
        set {_globalMoney=value;}
    }
    public int ticktes
    {
        get {return _tickets;}
        set {_tickets=value;}
    }
    /// <summary>
    /// This is null until Start runs, so callers such as Closet depend on this component having
    /// started first.
    /// </summary>
    public PlayerInventory playerInventory
    {
        get{return _playerInventory;}
    }
	void Start () {
        _itemEnum = ItemsEnum.EMPTY;
        _playerInventory = new PlayerInventory();

	}

	// Update is called once per frame
	void Update () {
	    // For example, 1250 money becomes 750 on one frame and 250 on the next, giving two tickets
	    // and two particle plays.
	    if(_globalMoney>=500)
        {
            _globalMoney-=500;
            AddTickets(1);
            // Requires a child named FeedBackTicket under the HUD camera that has a
            // ParticleSystem.
            GameData.instance.screencontroller.hudCamera.transform.Find("FeedBackTicket").GetComponent<ParticleSystem>().Play(); 
        }
	}
	/// <summary>
	/// The argument is added as it stands, so a purchase must pass a negative cost to reduce money.
	/// </summary>
	public void UpdateMoney(int cost)
    {
        _globalMoney += cost;
    }
	public void AddTickets(int num)
    {
        _tickets+=num;
    }
    public void AddMoney(int num)
    {
        _globalMoney+=num;
    }

    /// <summary>
    /// Collects the index of every locked skin from 1 upward and returns one of them at random. For
    /// example, with skins 2 and 5 locked the list is [2,5] and one of the two is picked. With none
    /// locked it returns 0, and Random.Range(0,0) returns 0, so the index lookup is skipped.
    /// </summary>
    private int getAvaliableSkin()
    {
        ArrayList list = new ArrayList();
        for(int i=1;i<_listOfSkins.Length;i++)
        {
            if(_listOfSkins[i].GetComponent<ItemInformation>().unlocked==0)
            {
              list.Add(i);
            }
        }
        int rand=Random.Range(0,list.Count);
        if(list.Count!=0)
        {
            return (int)list[rand];
        }
        return 0;
    }
    /// <summary>
    /// Same selection as getAvaliableSkin, applied to the hat list.
    /// </summary>
    private int getAvaliableHat()
    {
        ArrayList list = new ArrayList();
        for(int i=1;i<_listOfItems.Length;i++)
        {
            if(_listOfItems[i].GetComponent<ItemInformation>().unlocked==0)
            {
                list.Add(i);
            }
        }
        int rand=Random.Range(0,list.Count);
        if(list.Count!=0)
        {
            return (int)list[rand];
        }
        return 0;
    }
    /// <summary>
    /// Same selection as getAvaliableSkin, applied to the pet list.
    /// </summary>
    private int getAvailablePet()
    {
        ArrayList list = new ArrayList();
        for(int i=1;i<_listOfPets.Length;i++)
        {
            if(_listOfPets[i].GetComponent<ItemInformation>().unlocked==0)
            {
                list.Add(i);
            }
        }
        int rand=Random.Range(0,list.Count);
        if(list.Count!=0)
        {
            return (int)list[rand];
        }
        return 0;
    }
    public void getCoinsReward(Transform spwnPos,int numOfCoins)
    {
        _coinReward.transform.Find("NumberOfCoins").GetComponent<TextMesh>().text=numOfCoins.ToString();
        Instantiate(_coinReward,spwnPos.position,Quaternion.identity);
        // The coins are credited here, so Update may turn them into tickets on later frames.
        AddMoney(numOfCoins);
    }
    public void getTicketReward(Transform spwnPos)
    {
        // Only spawns the ticket visual; unlike getCoinsReward, it does not change the ticket
        // count.
        Instantiate(_ticketReward,spwnPos.position,Quaternion.identity);
    }




    //CALCULA QUE RECOMPENSA  A SACAR INFINITAMENTE Y ALEATORIA
    public void FindReward(Transform spwnPos)
    {
        // The integer overload excludes the upper bound, so this picks 0, 1 or 2.
        int rand=Random.Range(0,3);
        int avaliableHat=getAvaliableHat();
        int avaliableSkin=getAvaliableSkin();
        int avaliablePet=getAvailablePet();
        // When nothing is left to unlock, 600 coins are given, and every branch of the switch
        // below is then skipped because all three indices are 0.
        if(avaliableHat+avaliableSkin+avaliablePet==0)
        {
            getCoinsReward(spwnPos, 600);
        }
        Debug.Log("RANDOM"+rand);
        // Fallback orders: 0 tries hat, then skin, then pet; 1 tries skin, then hat, then pet; 2
        // tries pet, then skin, then hat.
        switch(rand)
        {
            case 0:
                if(avaliableHat!=0)
                {

                    // This changes the component on the prefab in the list, so later scrolls and
                    // availability checks see the item as unlocked.
                    _listOfItems[avaliableHat].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfItems[avaliableHat],spwnPos.position,Quaternion.identity); 
                    // The inventory setter saves immediately, and FixPlayerApparence will index
                    // _playerHats with this list index.
                    playerInventory.equipedHat=avaliableHat;
                    // Points the closet at the granted item so it opens on that tab.
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections=ClosetSelections.HATS;
                }else if(avaliableSkin!=0)
                {
                    _listOfSkins[avaliableSkin].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfSkins[avaliableSkin],spwnPos.position,Quaternion.identity); 
                    playerInventory.equipedSkin=avaliableSkin;
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections=ClosetSelections.SKINS;
                }else if(avaliablePet!=0)
                {
                    _listOfPets[avaliablePet].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfPets[avaliablePet],spwnPos.position,Quaternion.identity);
					// equipedPet gets the pet type in x and its subtype in y. Any other pet type
					// leaves equipedPet unchanged, but equipedPetPosition is still set.
					switch(_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum)
					{
						case PetsEnum.PICKCOINSPET:
							playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
							(int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPickCoinsPetEnum);
						break;
						case PetsEnum.SHIELDPET:
							playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
							(int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisShieldPetEnum);
						break;
					}
                    // The list index is stored so that CreatePetScroll starts on the granted pet.
                    playerInventory.equipedPetPosition=avaliablePet;
                    GameData.instance.closet._panels=ClosetPanels.PETS;
                    GameData.instance.closet._selections=ClosetSelections.PETS;
                }
                break;
            case 1:
                if(avaliableSkin!=0)
                {
                    _listOfSkins[avaliableSkin].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfSkins[avaliableSkin],spwnPos.position,Quaternion.identity); 
                    playerInventory.equipedSkin=avaliableSkin;
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections=ClosetSelections.SKINS;
                }else if(avaliableHat!=0)
                {
                    _listOfItems[avaliableHat].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfItems[avaliableHat],spwnPos.position,Quaternion.identity); 
                    playerInventory.equipedHat=avaliableHat;
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections= ClosetSelections.HATS;
                }else if(avaliablePet!=0)
                {
                    _listOfPets[avaliablePet].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfPets[avaliablePet],spwnPos.position,Quaternion.identity);
					switch(_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum)
					{
						case PetsEnum.PICKCOINSPET:
                            playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
                            (int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPickCoinsPetEnum);
						break;
						case PetsEnum.SHIELDPET:
                            playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
							(int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisShieldPetEnum);
						break;
					}
                    playerInventory.equipedPetPosition=avaliablePet;
                    GameData.instance.closet._panels=ClosetPanels.PETS;
                    GameData.instance.closet._selections= ClosetSelections.PETS;
                }
            break;
            case 2:
                if(avaliablePet!=0)
                {
                    _listOfPets[avaliablePet].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfPets[avaliablePet],spwnPos.position,Quaternion.identity);
					switch(_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum)
					{
						case PetsEnum.PICKCOINSPET:
                            playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
                            (int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPickCoinsPetEnum);
						break;
						case PetsEnum.SHIELDPET:
                            playerInventory.equipedPet = new Vector2((int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisPetEnum,
                            (int)_listOfPets[avaliablePet].GetComponent<ItemInformation>()._thisShieldPetEnum);
						break;
					}
                    playerInventory.equipedPetPosition=avaliablePet;
                    GameData.instance.closet._panels=ClosetPanels.PETS;
                    GameData.instance.closet._selections=ClosetSelections.PETS;
                }else if(avaliableSkin!=0)
                {
                    _listOfSkins[avaliableSkin].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfSkins[avaliableSkin],spwnPos.position,Quaternion.identity); 
                    playerInventory.equipedSkin=avaliableSkin;
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections=ClosetSelections.SKINS;
                }else if(avaliableHat!=0)
                {
                    _listOfItems[avaliableHat].GetComponent<ItemInformation>()._unlocked=1;
                    Instantiate(_listOfItems[avaliableHat],spwnPos.position,Quaternion.identity); 
                    playerInventory.equipedHat=avaliableHat;
                    GameData.instance.closet._panels=ClosetPanels.CHARACTER;
                    GameData.instance.closet._selections=ClosetSelections.HATS;
                }
                break;
        }
    }



}
