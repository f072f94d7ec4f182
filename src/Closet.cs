/*
 * Runs the wardrobe screen, where the player browses hats, skins and pets in scrolls and equips
 * the unlocked item under each scroll's nextItem. Each FixedUpdate does five things in order: it
 * recolors the two panels, refreshes the tab buttons, deletes the scroll of a selection that
 * changed, redraws the hat and skin preview, and then serves the active panel. Serving a panel
 * builds its scroll once per activation, guarded by _scrollsCreated, scrolls it and writes the
 * chosen item into the shared PlayerInventory reached through GameData. OnEnable and OnDisable
 * reset that flag, so every showing rebuilds the scroll, and OnDisable also removes the scroll and
 * pet descriptions and saves the inventory.
 */
using UnityEngine;

public class Closet : MonoBehaviour {

    //*******************************************************************************
    //                                  PUBLIC
    //*******************************************************************************
    //POSICION DE INICIO DE SPAWN
    public Transform _startSpawningPos;

    //SCROLLS
    private ItemsScroll _hats;
    /// <summary>
    /// Each scroll stays null until its Create method runs, and DeleteScrolls and DeleteScrollsEnd
    /// call DeleteScroll on whichever one matches the selection.
    /// </summary>
    private ItemsScroll _skins;
    private ItemsScroll _pets;

    //ENUMS DE PANELES Y SELECCION ACTUAL
    public ClosetPanels _panels;
    /// <summary>
    /// Wraps _panels, but the public field can also be written directly, which is how reward code
    /// switches the closet to the granted item.
    /// </summary>
    public ClosetPanels _closetPanels
    {
        get {return _panels;}
        set {_panels=value;}

    }
    /// <summary>
    /// Picks the tab inside the character panel; the value PETS is what DeleteScrolls and
    /// DeleteScrollsEnd use to reach the pet scroll.
    /// </summary>
    public ClosetSelections _selections;
    public ClosetSelections _closetSelections
    {
        get {return _selections;}
        set {_selections=value;}

    }

    /// <summary>
    /// Resynced in Start and OnEnable, so reopening the closet does not delete a scroll for a
    /// selection change made while it was hidden.
    /// </summary>
    private ClosetSelections _lastSelections;//ULTIMA SELECCION, PARA COMPARAR Y SABER SI SE DEBE BORRAR EL SCROLL

    //SPRITES DE LOS BOTONES TIPO DE SELECCION
    public Sprite[] _buttonsSelection;

    //GAMEOBJECTS DE PANELES
    public GameObject _characterPanel;
    /// <summary>
    /// Their local z is swapped between 15 and 17 depending on which panel is active.
    /// </summary>
    public GameObject _petsPanel;

    //PERSONIA
    public GameObject _playerActualHat;
    /// <summary>
    /// These preview objects take their sprites from _playerHats and _playerSkins, indexed directly
    /// by the equipped hat and skin numbers.
    /// </summary>
    public GameObject _playerActualSkin;

    //BOTONES DE TIPOS DE SELECCION
    public GameObject _buttonSkins;
    public GameObject _buttonsHat;
    public GameObject _buttonsTrail;

    //SPRITES DE LAS HATS Y SKINS
    public Sprite[] _playerHats;
    /// <summary>
    /// Both arrays need an entry at every index that equipedHat or equipedSkin can hold, because
    /// FixPlayerApparence indexes them without a bounds check.
    /// </summary>
    public Sprite[] _playerSkins;

    //DESCRIPCIONES DE PETS
    public GameObject[] _petsDescriptions;

    //SPAW DE LAS DESCRIPCIONES DE PETS
    public Transform _petsDescriptionSpawnPos;

    //ULTIMO PET CON EL QUE SE CREO UNA DESCRIPCIÓN
    //YA QUE LAS DESCRIPCIONES NO SE CREAN SI NO HAY UN CAMBIO DE PET EN EL INVENTARIO


    private Vector2 _lastPetSelected;
    //BOOLEAN PARA SABER SI SE CREÓ EL SCROLL
    private bool _scrollsCreated;

    /// <summary>
    /// Setting this to false makes the next FixedUpdate build the active panel's scroll again.
    /// </summary>
    public bool scrollsCrated{
        get{return _scrollsCreated;}
        set{_scrollsCreated=value;}
    }

    //*******************************************************************************

	// Use this for initialization
	void Start () {
        // Makes the pets branch create a description on its first pass, as long as the equipped
        // pet differs from (-1,-1).
        _lastPetSelected=new Vector2(-1,-1);
        // Starts equal to the current selection so DeleteScrolls sees no change on the first
        // frame.
        _lastSelections = _selections;

	}
	
	/// <summary>
	/// DeleteScrolls runs before the panel switch, so a scroll left over from the previous
	/// selection is removed before this frame works with the current one.
	/// </summary>
	void FixedUpdate () {
        FixColorPanels();
        UpdateButtonsSelection();
        DeleteScrolls();
        FixPlayerApparence();
        switch(_panels)
        {
            case ClosetPanels.CHARACTER:
                // In the character panel the z values are set on every frame, while the pets
                // branch sets them only when its scroll is built.
                _characterPanel.transform.localPosition=new Vector3(_characterPanel.transform.localPosition.x,_characterPanel.transform.localPosition.y,15);
                _petsPanel.transform.localPosition=new Vector3(_petsPanel.transform.localPosition.x,_petsPanel.transform.localPosition.y,17);
                switch(_selections)
                {
                    case ClosetSelections.SKINS:
                        // Clears any pet description left from the pets panel before building the
                        // skin scroll.
                        if(!_scrollsCreated)
                        {
                            DeletePetsDescription();
                            CreateSkinsScroll();
                            _scrollsCreated=true;
                        }
                        _skins.Scroll();
                        // Only an item whose unlocked value is nonzero is equipped, so centering a
                        // locked skin leaves the equipped skin unchanged.
                        if(_skins.nextItem.gameObject.GetComponent<ItemInformation>().unlocked!=0)
                        {
                            // The skin number stored is the SkinsEnum value cast to int. The
                            // setter calls SaveInventory, so this runs on every FixedUpdate while
                            // an unlocked item sits under nextItem.
                            GameData.instance.inventoryManager.playerInventory.equipedSkin=(int)_skins.nextItem.gameObject.GetComponent<ItemInformation>()._thisSkinsEnum;
                        }
                        break;
                    case ClosetSelections.HATS:
                        if(!_scrollsCreated)
                        {
                            DeletePetsDescription();
                            CreateHatsScroll();
                            _scrollsCreated=true;
                        }
                        _hats.Scroll();
                        if(_hats.nextItem.gameObject.GetComponent<ItemInformation>().unlocked!=0)
                        {
                            // Hats store their ItemsEnum value as the equipped hat number, which
                            // FixPlayerApparence then uses as an index into _playerHats.
                            GameData.instance.inventoryManager.playerInventory.equipedHat=(int)_hats.nextItem.gameObject.GetComponent<ItemInformation>()._thisItemEnum;
                        }

                        break;
                    // CreateTrailsScroll has no body, so this branch only clears descriptions and
                    // sets the flag; nothing is scrolled or equipped.
                    case ClosetSelections.TRAILRENDERS:
                        if(!_scrollsCreated)
                        {
                            DeletePetsDescription();
                            CreateTrailsScroll();
                            _scrollsCreated=true;
                        }
                        break;

                }


                break;
            case ClosetPanels.PETS:


                    if(!_scrollsCreated)
                    {
                        DeletePetsDescription();
                        CreatePetScroll();
                        // Resetting the last pet forces a description to be created below on this
                        // same pass.
                        _lastPetSelected= new Vector2(-1,-1);
                        _characterPanel.transform.localPosition=new Vector3(_characterPanel.transform.localPosition.x,_characterPanel.transform.localPosition.y,17);
                        _petsPanel.transform.localPosition=new Vector3(_petsPanel.transform.localPosition.x,_petsPanel.transform.localPosition.y,15);
                        _scrollsCreated=true;
                    }
                    _pets.Scroll();
                    if(_pets.nextItem.gameObject.GetComponent<ItemInformation>().unlocked!=0)
                    {
                        // x holds the PetsEnum value and y starts at 0; equipedPetPosition takes
                        // the prefab's _prefabPosition, which CreatePetScroll uses as its starting
                        // point next time.
                        GameData.instance.inventoryManager.playerInventory.equipedPet=new Vector2((int)_pets.nextItem.gameObject.GetComponent<ItemInformation>()._thisPetEnum,0);
                        GameData.instance.inventoryManager.playerInventory.equipedPetPosition=_pets.nextItem.gameObject.GetComponent<ItemInformation>()._prefabPosition;
                        // For shield and coin-picking pets, y is replaced with the subtype. For
                        // example, an axe shield pet becomes ((int)SHIELDPET,
                        // (int)ShieldPetEnum.AXE), and each assignment saves again through the
                        // setter.
                        switch(_pets.nextItem.gameObject.GetComponent<ItemInformation>()._thisPetEnum)
                        {
                            case PetsEnum.SHIELDPET:
                                GameData.instance.inventoryManager.playerInventory.equipedPet = new  Vector2(GameData.instance.inventoryManager.playerInventory.equipedPet.x,
                                    (int)_pets.nextItem.gameObject.GetComponent<ItemInformation>()._thisShieldPetEnum);
                                break;
                            case PetsEnum.PICKCOINSPET:
                             GameData.instance.inventoryManager.playerInventory.equipedPet = new  Vector2(GameData.instance.inventoryManager.playerInventory.equipedPet.x,
                                (int)_pets.nextItem.gameObject.GetComponent<ItemInformation>()._thisPickCoinsPetEnum);                 
                             break;

                        }
                     }
                     // The description is rebuilt only when the equipped type or subtype changes,
                     // because it is created by instantiation rather than updated in place.
                     if( _lastPetSelected!= GameData.instance.inventoryManager.playerInventory.equipedPet)
                     {
                         _lastPetSelected=GameData.instance.inventoryManager.playerInventory.equipedPet;
                         CreatePetsDescriptions();
                     }
                break;
        }
	}
    //ACTUALIZA SPRITES DE BOTONES SEGUN DE WBIERON SELECCIONADOS
    public void UpdateButtonsSelection()
    {
        // In the pets panel all three tab buttons are hidden, and in the character panel only the
        // trail button is hidden.
        switch(_panels)
        {
            case ClosetPanels.CHARACTER:
                _buttonsHat.SetActive(true);
                _buttonSkins.SetActive(true);
                _buttonsTrail.SetActive(false);
                switch(_selections)
                {
                    case ClosetSelections.HATS:
                        // Sprite layout: the hat button uses 2 when selected and 3 otherwise, the
                        // skin button uses 0 and 1, and the trail button uses 4 and 5. The array
                        // therefore needs at least six entries.
                        _buttonsHat.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[2];
                        _buttonSkins.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[1];
                        _buttonsTrail.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[5];
                        break;
                    case ClosetSelections.SKINS:
                        _buttonsHat.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[3];
                        _buttonSkins.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[0];
                        _buttonsTrail.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[5];
                        break;
                    case ClosetSelections.TRAILRENDERS:
                        _buttonsHat.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[3];
                        _buttonSkins.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[1];
                        _buttonsTrail.GetComponent<SpriteRenderer>().sprite=_buttonsSelection[4];
                        break;
                }
                break;
            case ClosetPanels.PETS:
                _buttonsHat.SetActive(false);
                _buttonSkins.SetActive(false);
                _buttonsTrail.SetActive(false);
                break;
        }
    }

    //COMPRABAR SI HAY QUE BORRAR EL SCROLL POR CAMBIO DE PAÑEL DE SELECCION
    private void DeleteScrolls()
    {
        // It deletes the scroll of the previous selection, not the current one. TRAILRENDERS has
        // no scroll to remove.
        if(_lastSelections!=_selections)
        {
            switch(_lastSelections)
            {
                case ClosetSelections.HATS:
                    _hats.DeleteScroll();
                    break;
                case ClosetSelections.SKINS:
                    _skins.DeleteScroll();
                    break;
                case ClosetSelections.TRAILRENDERS:
                    //NO TIENE XD
                    break;
                case ClosetSelections.PETS:
                    _pets.DeleteScroll();
                    break;
            }
            _lastSelections=_selections;
        }
    }
    //CREAR SCROLLS USANDO LA FUNCION CREATESCROLL
    public void CreateSkinsScroll()
    {
        _skins= new ItemsScroll();
        // The three Create methods pass the same numeric arguments and differ only in the prefab
        // list and the starting value. For skins and hats that value is the equipped number
        // itself.
        _skins.CreateScroll(_startSpawningPos,GameData.instance.inventoryManager._listOfSkins.Length,GameData.instance.inventoryManager._listOfSkins,2,0.4f,0.18f,
        GameData.instance.inventoryManager.playerInventory.equipedSkin);
    }
    public void CreateHatsScroll()
    {
        _hats= new ItemsScroll();
        _hats.CreateScroll(_startSpawningPos,GameData.instance.inventoryManager._listOfItems.Length,GameData.instance.inventoryManager._listOfItems,2,0.4f,0.18f,
        GameData.instance.inventoryManager.playerInventory.equipedHat);
    }
    public void CreateTrailsScroll()
    {

    }
    public void CreatePetScroll()
    {
        _pets= new ItemsScroll();
        _pets.CreateScroll(_startSpawningPos,GameData.instance.inventoryManager._listOfPets.Length,GameData.instance.inventoryManager._listOfPets,2,0.4f,0.18f,
        GameData.instance.inventoryManager.playerInventory.equipedPetPosition);

    }
    //CAMBIA COLOR DE PAÑELES DESELECCIONADOS
    private void FixColorPanels()
    {
        // The active panel is drawn white and the other grey.
        switch(_panels)
        {
            case ClosetPanels.CHARACTER:
                    _characterPanel.GetComponent<SpriteRenderer>().color=Color.white;
                    _petsPanel.GetComponent<SpriteRenderer>().color=Color.grey;
                    break;
            case ClosetPanels.PETS:
                    _petsPanel.GetComponent<SpriteRenderer>().color=Color.white;
                    _characterPanel.GetComponent<SpriteRenderer>().color=Color.grey;
                    break;
        }
    }
    //ACTUALIZA APARENCIA DEL PERSONAJE
    private void FixPlayerApparence()
    {
        switch(_panels)
        {
            case ClosetPanels.CHARACTER:
                _playerActualHat.SetActive(true);
                _playerActualSkin.SetActive(true);

                // The sprite is re-read from the inventory on every frame, so an item equipped by
                // a scroll shows on the preview at once.
                _playerActualHat.GetComponent<SpriteRenderer>().sprite=_playerHats[GameData.instance.inventoryManager.playerInventory.equipedHat];
                _playerActualSkin.GetComponent<SpriteRenderer>().sprite=_playerSkins[GameData.instance.inventoryManager.playerInventory.equipedSkin];
                break;
            case ClosetPanels.PETS:
                _playerActualHat.SetActive(false);
                _playerActualSkin.SetActive(false);
                break;
        }  
    }
    void OnEnable()
    {
        // OnEnable also runs before Start on the first activation, so Start repeats these resets
        // harmlessly.
        _scrollsCreated=false;
        FixPlayerApparence();    
        _lastPetSelected=new Vector2(-1,-1);
        _lastSelections=_selections;
    }

    //BORRAR SCROLL POR CAMBIO DE SELECTIOPN
    private void DeleteScrollsEnd()
    {

        // Unlike DeleteScrolls, this uses the current selection, because on disable the scroll
        // being shown is the one to remove.
        switch(_selections)
        {
            case ClosetSelections.HATS:
                _hats.DeleteScroll();
                break;
            case ClosetSelections.SKINS:
                _skins.DeleteScroll();
                break;
            case ClosetSelections.TRAILRENDERS:
                //NADA
                break;
            case ClosetSelections.PETS:
                _pets.DeleteScroll();
                break;
        }
    }
    //CREAR DESCRIPCIONES DE POWERUPS
    private void CreatePetsDescriptions()
    {
        // The old description is cleared first so that only one exists at a time. Descriptions 0
        // and 1 are the coin-picking subtypes, 2 and 3 the shield subtypes and 4 is EMPTY; any
        // unmatched value leaves no description.
        DeletePetsDescription();
        switch((PetsEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.x)
        {
            case PetsEnum.PICKCOINSPET:
                switch ((PickCoinsPetEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.y)
                {
                    case PickCoinsPetEnum.MAGNEMITE:
                        Instantiate(_petsDescriptions[0],_petsDescriptionSpawnPos.position,Quaternion.identity); 
                        break;
                    case PickCoinsPetEnum.MAGNETON:
                        Instantiate(_petsDescriptions[1],_petsDescriptionSpawnPos.position,Quaternion.identity); 
                        break; 
                }
                break;
            case PetsEnum.SHIELDPET:
                switch((ShieldPetEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.y)
                {
                    case ShieldPetEnum.AXE:
                        Instantiate(_petsDescriptions[2],_petsDescriptionSpawnPos.position,Quaternion.identity); 
                        break;
                    case ShieldPetEnum.CHAINSAW:
                       Instantiate(_petsDescriptions[3],_petsDescriptionSpawnPos.position,Quaternion.identity); 
                        break;
                }
                break;
            case PetsEnum.EMPTY:
                 Instantiate(_petsDescriptions[4],_petsDescriptionSpawnPos.position,Quaternion.identity); 
                break;

        }


    }
    //BORRAR DESCRIPCION DE POWERUPS
    private void DeletePetsDescription()
    {
        // Every description prefab must carry the PetDescription tag to be found here. Destroy
        // takes effect at the end of the frame.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("PetDescription");
        foreach (GameObject go in gos)
        {
            Destroy(go.gameObject);
        }
    }
    void OnDisable()
    {
        // Saving after the scroll is removed persists whatever the scrolls equipped while the
        // closet was open.
        _scrollsCreated=false;
        DeletePetsDescription();
        DeleteScrollsEnd();
        GameData.instance.inventoryManager.playerInventory.SaveInventory();
    }
}
