// Stands in for the Android Native Plugin's Google Play billing: the store connects and lists the added products, but no purchase goes through and nothing is owned unless a test calls SetTestPurchase.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleProductTemplate
{
    public string SKU;
    public string Title;
    public string OriginalJson;
}

public class GooglePurchaseTemplate
{
    public string orderId = "";
    public string packageName = "";
    public string SKU = "";
    public string developerPayload = "";
    public string signature = "";
    public string token = "";
    public string originalJson = "";
    public long time;
}

public class BillingResult
{
    public const int BILLING_RESPONSE_RESULT_OK = 0;
    public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
    public const int BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4;

    public readonly int response;
    public readonly string message;
    public readonly GooglePurchaseTemplate purchase;

    public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
    {
        this.response = response;
        this.message = message;
        this.purchase = purchase ?? new GooglePurchaseTemplate();
    }

    public bool isSuccess { get { return response == BILLING_RESPONSE_RESULT_OK; } }
}

public class AndroidInventory
{
    public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
    internal readonly Dictionary<string, GooglePurchaseTemplate> Purchases = new Dictionary<string, GooglePurchaseTemplate>();

    public bool IsProductPurchased(string SKU) { return Purchases.ContainsKey(SKU); }

    public GooglePurchaseTemplate GetPurchaseDetails(string SKU)
    {
        GooglePurchaseTemplate p;
        return Purchases.TryGetValue(SKU, out p) ? p : null;
    }
}

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    public static AndroidInAppPurchaseManager Instance { get; } = new AndroidInAppPurchaseManager();

    static readonly Dictionary<string, GooglePurchaseTemplate> s_TestPurchases = new Dictionary<string, GooglePurchaseTemplate>();

    readonly List<string> m_ProductIds = new List<string>();

    public AndroidInventory Inventory { get; } = new AndroidInventory();

    // For tests only: the next Purchase of purchase.SKU succeeds with this purchase.
    public static void SetTestPurchase(GooglePurchaseTemplate purchase) { s_TestPurchases[purchase.SKU] = purchase; }

    public void AddProduct(string SKU)
    {
        if (!m_ProductIds.Contains(SKU)) m_ProductIds.Add(SKU);
    }

    public void LoadStore(string base64EncodedPublicKey)
    {
        // The key is ignored and setup always succeeds; the real plugin connects to Google Play
        // billing, which can fail.
        Answer(() => ActionBillingSetupFinished, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Setup successful."));
    }

    public void RetrieveProducDetails()
    {
        Inventory.Products.Clear();
        // Titles are the SKUs and the JSON holds only productId; the real plugin fills these from
        // Google Play's product details.
        foreach (string id in m_ProductIds) Inventory.Products.Add(new GoogleProductTemplate { SKU = id, Title = id, OriginalJson = "{\"productId\":\"" + id + "\"}" });
        Answer(() => ActionRetrieveProducsFinished, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Inventory refresh done."));
    }

    public void Purchase(string SKU, string developerPayload)
    {
        GooglePurchaseTemplate p;
        BillingResult result;
        if (s_TestPurchases.TryGetValue(SKU, out p))
        {
            s_TestPurchases.Remove(SKU);
            p.developerPayload = developerPayload;
            Inventory.Purchases[SKU] = p;
            result = new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Purchase successful.", p);
        }
        else
        {
            // Reported as a user cancel with no purchase dialog, whereas the real plugin opens
            // Google Play's purchase flow.
            result = new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_USER_CANCELED, "No payment here: purchase not made.", new GooglePurchaseTemplate { SKU = SKU, developerPayload = developerPayload });
        }
        Answer(() => ActionProductPurchased, result);
    }

    // Like the store, answers come back later (at the end of the frame), to whoever listens then.
    static void Answer(Func<Action<BillingResult>> listeners, BillingResult result)
    {
        PlayerLoop.AtEndOfFrame(() => { Action<BillingResult> a = listeners(); if (a != null) a(result); });
    }
}

public class AndroidNativeUtility
{
    public static event Action<string> OnAndroidIdLoaded;

    public static AndroidNativeUtility Instance { get; } = new AndroidNativeUtility();

    // There is no device; the id is made from this machine's name so it stays the same between runs.
    public void LoadAndroidId()
    {
        string id = Environment.MachineName.ToLowerInvariant();
        PlayerLoop.AtEndOfFrame(() => { if (OnAndroidIdLoaded != null) OnAndroidIdLoaded(id); });
    }
}

public class ImmersiveMode
{
    public static ImmersiveMode Instance { get; } = new ImmersiveMode();

    public bool IsEnabled { get; private set; }

    /// <summary>
    /// Only sets the flag; the real plugin also hides the Android system bars.
    /// </summary>
    public void EnableImmersiveMode() { IsEnabled = true; }
}
