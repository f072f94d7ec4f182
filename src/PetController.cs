/*
 * Spawns the player's equipped pet as a child of this object. Init clears any existing pet, then
 * reads the inventory's equipped pet, where x selects the kind and y indexes the matching prefab
 * array, and instantiates that prefab here. Disabling the object tears pets down again, and the
 * has methods and properties expose what is currently spawned.
 */
using UnityEngine;

public class PetController : MonoBehaviour
{
	private ShieldPetController _shieldPetController;
	public ShieldPetController[] _prefabsShieldPetControllerList;
	private void InitShieldPet(ShieldPetEnum id)
	{
		// Only non-negative ids spawn anything, and the id must be a valid index into the prefab
		// array.
		if(id>=0){
			_shieldPetController=Instantiate(_prefabsShieldPetControllerList[(int)id],transform.position,Quaternion.identity);
			_shieldPetController.transform.parent=transform;
		}
	}
	private PickCoinsPet _pickCoinsPet;
	public PickCoinsPet[] _prefabsPickCoinsPetList;
	private void InitPickCoinsPet(PickCoinsPetEnum id)
	{
		if(id>=0){
			_pickCoinsPet=Instantiate(_prefabsPickCoinsPetList[(int)id],transform.position,Quaternion.identity);
			_pickCoinsPet.transform.parent=transform;
		}
	}

	private void DisableAllPets()
	{
		if(_shieldPetController!=null){
			Destroy(_shieldPetController);
			_shieldPetController=null;
		}

		if(_pickCoinsPet!=null){
			Destroy(_pickCoinsPet);
			_pickCoinsPet=null;
		}
		// Destroying the components alone leaves their objects in place, so every child object of
		// this transform is destroyed too, including any not spawned here.
		foreach (Transform child in this.transform) {
			Destroy(child.gameObject);
		}
	}

	public bool hasShieldController()
	{
		if(_shieldPetController==null){
			return false;
		}

		return true;
	}

	public bool hasPickCoinsPet()
	{
		if(_pickCoinsPet==null){
			return false;
		}
		
		return true;
	}

	public ShieldPetController shieldPetController {
		get {
			return _shieldPetController;
		}
	}

	public PickCoinsPet pickCoinsPet{
		get{
			return _pickCoinsPet;
		}
	}
	// Use this for initialization
	void Start ()
	{
		
	}

	private void OnDisable()
	{
		DisableAllPets();
	}
	
	public void Init()
	{
		DisableAllPets();
		switch((PetsEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.x)
		{
		case PetsEnum.EMPTY:
			break;
		case PetsEnum.PICKCOINSPET:
			InitPickCoinsPet((PickCoinsPetEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.y);
			break;
		case PetsEnum.SHIELDPET:
			InitShieldPet((ShieldPetEnum)GameData.instance.inventoryManager.playerInventory.equipedPet.y);
			break;
		default:
			break;
		}
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
