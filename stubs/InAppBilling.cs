// Stand-in for the app store's billing service (not rebuilt): every purchase is refused as unpaid,
// unless a test's own call has set Paid; nothing in the game or its start sets it.
using System;
using UnityEngine;

public static class InAppBilling
{
    public static bool Paid;

    public static event Action<string, string> PurchaseSucceeded;

    public static void Init(string publicKey)
    {
        Debug.Log("InAppBilling: ready");
    }

    public static void Purchase(string sku)
    {
        if (!Paid)
        {
            Debug.Log("InAppBilling: purchase of " + sku + " refused: not paid");
            return;
        }
        if (PurchaseSucceeded != null) PurchaseSucceeded(sku, "");
    }
}
