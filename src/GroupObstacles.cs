/*
 * Holds canInvokedWithPowerUP for an obstacle group; it has no behaviour of its own.
 */
using UnityEngine;

public class GroupObstacles : MonoBehaviour {


    public bool canInvokedWithPowerUP = true;

	void Start ()
    {
        
    }
	
	void Update () {


    }
}
