/*
 * Moves a coin-collecting companion each physics step. It recomputes a home point beside the
 * player, drops its coin target if that coin is more than 5 units from the player, then steps
 * toward the coin or back home. Targets come from OnTriggerStay2D, which picks a Collectables
 * object within range of the player when idle and not cooling down. Reaching a coin collects it
 * and blocks new targets for 2 seconds.
 */
using UnityEngine;

public class PickCoinsPet : MonoBehaviour
{
	private Vector3 speedVector;
	private float maxSpeed=0.15f;
	private float maxDistanceBetweenCoinPlayer=5.0f;
	private Coin coinDetected;
	private bool hasCooldown;
	private float cooldown=2.0f;
	private Vector3 initPetPosition;
	// Use this for initialization

	void Start()
	{
		ResetPosition();
	}

	void FixedUpdate ()
	{
		// Home sits to the player's left with the two sprites' edges touching, since the offset is
		// half of each sprite's width, and 5 units nearer on z.
		initPetPosition=new Vector3(
			GameData.instance.playerData.transform.position.x-(GetComponent<SpriteRenderer>().bounds.size.x/2+
			GameData.instance.playerData.GetComponent<SpriteRenderer>().bounds.size.x/2),
			GameData.instance.playerData.transform.position.y,
			GameData.instance.playerData.transform.position.z-5.0f);

		CheckCoinIsInRange();
		if(coinDetected!=null)
		{
			FollowCoin();
		}else{
			FollowPlayer();
		}
	}

	private void FollowPlayer()
	{
		float _xDistanceBetweenPetPlayer=initPetPosition.x-transform.position.x;
		float _yDistanceBetweenPetPlayer=initPetPosition.y-transform.position.y;
		// Steps are a fixed 0.15 per physics step. That is smaller than the 0.25 snap radius, so a
		// straight approach always ends inside the radius instead of overshooting back and forth.
		if(Mathf.Abs(Mathf.Sqrt(Mathf.Pow(_xDistanceBetweenPetPlayer,2)+Mathf.Pow(_yDistanceBetweenPetPlayer,2)))<0.25f)
		{
			transform.position=initPetPosition;
		}else{
			// Atan of dy/dx only gives angles facing +x, so the step is flipped when the target
			// lies at negative x. For dx -3 and dy 4, the angle is -0.927 and the step
			// (0.09,-0.12), flipped to (-0.09,0.12). A zero dx gives an infinite ratio and a
			// straight vertical step.
			float _angle=Mathf.Atan(_yDistanceBetweenPetPlayer/_xDistanceBetweenPetPlayer);
			speedVector=new Vector3(Mathf.Cos(_angle)*maxSpeed,Mathf.Sin(_angle)*maxSpeed,0.0f);
			if(_xDistanceBetweenPetPlayer<0){//Si el punto en el que quiero moverme esta "detras" del bicho tengo que cambiar el signo
				speedVector=new Vector3(speedVector.x*-1,speedVector.y*-1,0.0F);
			}
			transform.position=new Vector3(transform.position.x+speedVector.x,transform.position.y+speedVector.y,transform.position.z+speedVector.z);
		}
	}

	private void FollowCoin()
	{
		float _xDistanceBetweenPetCoin=coinDetected.transform.position.x-transform.position.x;
		float _yDistanceBetweenPetCoin=coinDetected.transform.position.y-transform.position.y;
		if(Mathf.Abs(Mathf.Sqrt(Mathf.Pow(_xDistanceBetweenPetCoin,2)+Mathf.Pow(_yDistanceBetweenPetCoin,2)))<0.25f)
		{
			coinDetected.Collected();
			coinDetected=null;
			// The cooldown keeps OnTriggerStay2D from choosing a new coin until ResetCooldown runs
			// 2 seconds later via Invoke.
			hasCooldown=true;
			Invoke("ResetCooldown",cooldown);
		}else{
			float _angle=Mathf.Atan(_yDistanceBetweenPetCoin/_xDistanceBetweenPetCoin);
			speedVector=new Vector3(Mathf.Cos(_angle)*maxSpeed,Mathf.Sin(_angle)*maxSpeed,0.0f);
			if(_xDistanceBetweenPetCoin<0){//Si el punto en el que quiero moverme esta "detras" del bicho tengo que cambiar el signo
				speedVector=new Vector3(speedVector.x*-1,speedVector.y*-1,0.0F);
			}
			transform.position=new Vector3(transform.position.x+speedVector.x,transform.position.y+speedVector.y,transform.position.z+speedVector.z);
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag=="Collectables"&&coinDetected==null)
		{
			float _xDistanceBetweenCoinPlayer=other.gameObject.transform.position.x-GameData.instance.playerData.transform.position.x;
			float _yDistanceBetweenCoinPlayer=other.gameObject.transform.position.y-GameData.instance.playerData.transform.position.y;
			if(Mathf.Abs(Mathf.Sqrt(Mathf.Pow(_xDistanceBetweenCoinPlayer,2)+Mathf.Pow(_yDistanceBetweenCoinPlayer,2)))<=maxDistanceBetweenCoinPlayer&&!hasCooldown)
			{
				coinDetected=other.gameObject.GetComponent<Coin>();
			}
		}
	}


	private void CheckCoinIsInRange()
	{
		if(coinDetected!=null)
		{
			float _xDistanceBetweenCoinPlayer=coinDetected.transform.position.x-GameData.instance.playerData.transform.position.x;
			float _yDistanceBetweenCoinPlayer=coinDetected.transform.position.y-GameData.instance.playerData.transform.position.y;
			if(Mathf.Abs(Mathf.Sqrt(Mathf.Pow(_xDistanceBetweenCoinPlayer,2)+Mathf.Pow(_yDistanceBetweenCoinPlayer,2)))>maxDistanceBetweenCoinPlayer)
			{
				coinDetected=null;
			}
		}

	}

	void ResetCooldown()
	{
		hasCooldown=false;
	}

	public void ResetPosition()
	{
		initPetPosition=new Vector3(
			GameData.instance.playerData.transform.position.x-(GetComponent<SpriteRenderer>().bounds.size.x/2+
			                                                   GameData.instance.playerData.GetComponent<SpriteRenderer>().bounds.size.x/2),
			GameData.instance.playerData.transform.position.y,
			GameData.instance.playerData.transform.position.z-5.0f);
		transform.position=initPetPosition;
	}

}
