/*
 * Runs a reward star whose Animator bool StarEnd signals the end of its animation. Once it is
 * true, FixedUpdate grants the reward exactly once: either a pachinko reward through
 * patchinkoLifes, or a spawned ticket plus one ticket in the inventory. Clicking a star that is
 * not the end-of-pachinko star destroys every Reward-tagged object and the star itself.
 */
using UnityEngine;

public class RewardStar : MonoBehaviour {

    public GameObject _ticket;
	public bool _isEndPachinko;
    private bool _rewardGiven;
    //TIEMPO QUE DURA LA ESTRELLA
    private float _time;
    void Awake()
    {
        // Cleared on Awake so a new star does not grant its reward at once.
        GetComponent<Animator>().SetBool("StarEnd",false);
    }
	void FixedUpdate () {
        if(GetComponent<Animator>().GetBool("StarEnd"))
        {
            // _rewardGiven keeps the grant to a single time even though StarEnd stays true across
            // frames.
            if(!_rewardGiven)
            {
                _rewardGiven=true;
                if(_isEndPachinko)
                {
                GameData.instance.patchinkoLifes.GetReward();
                }else{
                    // Requires a scene object named CoinsSPawn to place the ticket.
                    Instantiate(_ticket, GameObject.Find("CoinsSPawn").transform.position, _ticket.transform.rotation);
                    GameData.instance.inventoryManager.AddTickets(1);
                } 
            }

            _time+=Time.time;
           
        }
	}
    //TERMINAR DE APARECER LA TICKET
    private void EndStar()
    {
        GetComponent<Animator>().SetBool("StarEnd",true);
    }
    //BORRAR LA TICKET Y LIMPIAR EL PACHINKO
    public void DeleteRewardStarAndClearPachinko()
    {
		// Resets the pachinko score bar before removing the Reward objects and this star.
		GameData.instance.patchinkoLifes.patchinkoController.patchinkoScore.ResetBar();
        GetComponent<Animator>().SetBool("StarEnd",false);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Reward");
        foreach (GameObject go in gos)
        {
            Destroy(go.gameObject);
        }
		Destroy(gameObject);
    }
	void OnMouseUp()
    {
		if (!_isEndPachinko)
        {
	        GetComponent<Animator>().SetBool("StarEnd",false);
	        GameObject[] gos = GameObject.FindGameObjectsWithTag("Reward");
	        foreach (GameObject go in gos)
	        {
	            Destroy(go.gameObject);
	        }
			Destroy(gameObject);

		}

    }
}
