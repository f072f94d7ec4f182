/*
 * Orbits one shield sprite at radius 0.4 around a point 0.1 below the player, half a turn per
 * second, and spins it. It moves only when DoPhysics is called from outside.
 */
using UnityEngine;

public class ShieldPet : MonoBehaviour
{
	private float _speed=Mathf.PI;
	private float _radius=0.4f;
	private float _angleCircle;
	private float _angularVelocity=-15.0f;
	private float _angle=0.0f;
	Vector3 _initPosition;

	void Awake()
	{
		_initPosition=transform.position;
	}
	// Use this for initialization
	void Start ()
	{
	}
		
	public void SetAngleCircle(float angleCircle)
	{
		_angleCircle=angleCircle;
	}
	
	public void DoPhysics()
	{
		Move();
		Rotate();
	}
	

	
	private void Move()
	{
		_angleCircle+=_speed*Time.deltaTime;
		_angleCircle%=Mathf.PI*2;
		float _x=Mathf.Cos(_angleCircle)*_radius;
		float _y=Mathf.Sin(_angleCircle)*_radius;
		transform.position=new Vector3(GameData.instance.playerData.transform.position.x-_initPosition.x+_initPosition.x+_x,GameData.instance.playerData.transform.position.y-0.1f-_initPosition.y+_initPosition.y+_y,GameData.instance.playerData.transform.position.z-5.0f);

	}

	private void Rotate()
	{
		// Turns a fixed 15 degrees per call, so one full spin takes 24 calls. C# % keeps the sign,
		// so the angle stays in (-360, 0].
		_angle=(_angle+_angularVelocity)%360f;
		transform.rotation=Quaternion.Euler(0,0,_angle);

	}

}
