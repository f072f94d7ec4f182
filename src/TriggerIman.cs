/*
 * When a 2D trigger touches a collider tagged Collectables, sets that object's Coin component
 * moveToMe flag.
 */
using UnityEngine;

public class TriggerIman : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other) {
	    if(other.tag=="Collectables")
	    {
	        other.GetComponent<Coin>().moveToMe=true;
	    }
	}

}
