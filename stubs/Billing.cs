// Stand-in for the billing plug-in (GoogleIAB): it answers unpaid. A purchase fails on the next frame; an
// inventory query answers on the next frame with the owned products asked for, which only a test's own call
// (Owned) may add.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
    public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() { return "GoogleSkuInfo " + productId; }
}

public static class GoogleIABManager
{
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
    internal static HashSet<string> owned = new HashSet<string>();

    public static void init(string publicKey) { Debug.Log("GoogleIAB init"); }

    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB queryInventory " + string.Join(", ", skus));
        List<GooglePurchase> purchases = new List<GooglePurchase>();
        List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
        {
            infos.Add(new GoogleSkuInfo { productId = sku });
            if (owned.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
        }
        Engine.Later(() => { if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(purchases, infos); });
    }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        Debug.Log("GoogleIAB purchaseProduct " + sku);
        Engine.Later(() => { if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("unpaid: " + sku); });
    }
}
