// Stand-in for the app store's billing service. It answers every purchase unpaid; only a test's
// own call sets pays, and then a paid pack is held as bought until the game consumes it.
using System;
using System.Collections.Generic;

public static class Store
{
    public static bool pays;
    private static readonly List<string> _owned = new List<string>();

    public static void Purchase(string sku, Action<string, bool> answer)
    {
        if (pays)
            _owned.Add(sku);
        answer(sku, pays);
    }

    public static List<string> Owned()
    {
        return new List<string>(_owned);
    }

    public static void Consume(string sku)
    {
        _owned.Remove(sku);
    }
}
