/*
 * Refreshes the coin and ticket counts every frame, slides a progress bar toward the next ticket's
 * price, and plays or stops HUD particle effects on request.
 */
using UnityEngine;

public class hudMenu : MonoBehaviour {

    /// <summary>
    /// The coin total that puts the bar at BarEnd.
    /// </summary>
    private int ticketPrize = 500;

	void Start () {
		
	}
	
	void Update () {
        transform.Find("coins").GetComponent<TextMesh>().text = GameData.instance.inventoryManager.globalMoney.ToString();
        transform.Find("tickets").GetComponent<TextMesh>().text = GameData.instance.inventoryManager.ticktes.ToString();
        FixCoinsBar();
    }

    public void ParticleSystemCoinsStart()
    {
        transform.Find("ParticleSystemCoins").GetComponent<ParticleSystem>().Play();
        // The bar's first child carries a particle system started and stopped together with the
        // main coins effect.
        transform.Find("CoinsProgressionBar").GetChild(0).GetComponent<ParticleSystem>().Play();
    }

    public void ParticleSystemCoinsEnd()
    {
        transform.Find("ParticleSystemCoins").GetComponent<ParticleSystem>().Stop();
        transform.Find("CoinsProgressionBar").GetChild(0).GetComponent<ParticleSystem>().Stop();
    }

    public void StartFeedBackTicketBought()
    {
        transform.Find("FeedBackTicketBought").GetComponent<ParticleSystem>().Play();
    }

    void FixCoinsBar()
    {
        transform.Find("CoinsProgressionBar").transform.position = new Vector3(CalculateBarPosition(), transform.Find("CoinsProgressionBar").transform.position.y, transform.Find("CoinsProgressionBar").transform.position.z);
    }

    float CalculateBarPosition()
    {
        // The bar moves linearly between BarStart and BarEnd by money/ticketPrize and is not
        // clamped. With BarStart 0, BarEnd 5 and 250 coins it sits at 2.5; above 500 coins it
        // passes BarEnd.
        return transform.Find("BarStart").transform.position.x + GameData.instance.inventoryManager.globalMoney * (transform.Find("BarEnd").transform.position.x - transform.Find("BarStart").transform.position.x) / ticketPrize;
    }
}
