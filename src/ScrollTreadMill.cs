/*
 * Recycles a vertical chain of background tiles as the player moves down, and can put every tile
 * back where it began.
 */
using UnityEngine;

public class ScrollTreadMill : MonoBehaviour {

    public GameObject[] aScrolls;

    private Vector3[] scrollInitPos;

	void Start ()
    {
        scrollInitPos = new Vector3[aScrolls.Length];
	    for (int i = 0; i < aScrolls.Length; i++)
	    {
	        scrollInitPos[i] = aScrolls[i].transform.position;
	    }
    }
	
	void Update ()
    {
		
	}

    void FixedUpdate()
    {
        ChangePosition();
    }

    public void ResetScrolls()
    {
        for (int i = 0; i < aScrolls.Length; i++)
        {
            aScrolls[i].transform.position = scrollInitPos[i];
        }
    }
   
    void ChangePosition()
    {
        GameObject scroll;
        for (int i = 0; i < aScrolls.Length; i++)
        {
            scroll = aScrolls[i];
            // A tile more than 9.4 units above the player moves under the tile before it in the
            // array, wrapping around; with three tiles, tile 0 goes below tile 2.
            if (GameData.instance.playerData.transform.position.y - scroll.transform.position.y < -9.4f) //change the value of the comparation depending on size of the scroll
            {
                int last = (i + aScrolls.Length - 1) % aScrolls.Length;
                // The new y is the previous tile's y minus its rendered height, one tile lower.
                float posicion = aScrolls[last].transform.position.y - aScrolls[last].GetComponent<Renderer>().bounds.size.y;
                scroll.transform.position = new Vector3(scroll.transform.position.x, posicion, scroll.transform.position.z);
            }
        }
    }
}
