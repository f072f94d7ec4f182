/*
 * Drives three shield pets, starting them 120 degrees apart at 45, 165 and 285 degrees and moving
 * all of them each physics step. Each collision hides the next pet in order; after three,
 * HasShieldPets is false and further hits do nothing.
 */
using UnityEngine;

public class ShieldPetController : MonoBehaviour
{
	public ShieldPet[] petList=new ShieldPet[3];
	int _collisionCount=0;

	public int collisionCount
	{
		get{
			return _collisionCount;
		}
	}

	public void IncreaseCollisionCount()
	{
		if(_collisionCount<3)
		{
			petList[_collisionCount].gameObject.SetActive(false);
			_collisionCount++;
		}
	}

	public bool HasShieldPets()
	{
		if(_collisionCount<3)
		{
			return true;
		}
		
		return false;
	}

	// Use this for initialization
	void Start ()
	{
		petList[0].SetAngleCircle(Mathf.PI/4);
		petList[1].SetAngleCircle(Mathf.PI*11/12);
		petList[2].SetAngleCircle(Mathf.PI*19/12);

	}
	void FixedUpdate()
	{
		for(int i=0;i<3;i++){
			petList[i].DoPhysics();
		}
	}
}
