using UnityEngine;

/// <summary>
/// Buys ticket packs through the store; a pack's tickets are added once the store answers paid.
/// </summary>
public class IABManager : MonoBehaviour {

    private bool _processingPayment;

    public bool processingPayment
    {
        get { return _processingPayment; }
    }

    public void BuyTickets(int count)
    {
        _processingPayment = true;
        Store.Purchase("tickets" + count, OnPurchase);
    }

    /// <summary>
    /// Delivers the packs that the store holds as bought and not yet delivered.
    /// </summary>
    public void RestoreInventory()
    {
        foreach (string sku in Store.Owned())
        {
            Deliver(sku);
        }
    }

    private void OnPurchase(string sku, bool paid)
    {
        _processingPayment = false;
        if (paid)
        {
            Deliver(sku);
        }
    }

    private void Deliver(string sku)
    {
        Store.Consume(sku);
        GameData.instance.inventoryManager.AddTickets(int.Parse(sku.Substring("tickets".Length)));
    }
}
