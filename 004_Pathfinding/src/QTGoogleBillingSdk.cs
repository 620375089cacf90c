using UnityEngine;
using System.Collections;

/// <summary>
/// Wraps Google Play billing: registers product ids, connects, loads product details and forwards
/// purchases to the server.
/// </summary>
public class QTGoogleBillingSdk
{
    private static bool _isInited = false;

    #region public static methods
    /**
	* Init SDK, must do this before use SDK.
	*/
    public static void InitSDK()
    {
        // _isInited becomes true only once product details have loaded, so calling this again
        // before then registers the handlers a second time.
        if (_isInited == false) {
            //Add all IAP product ids
            //You have to call this method before AndroidInAppPurchaseManager.Instance.LoadStore
            IEnumerator itor = DataManager.Instance.RechargeDescContainer.RechargeDic.Values.GetEnumerator();
            while (itor.MoveNext()) {
                RechargeDesc rd = itor.Current as RechargeDesc;
                if (rd != null) {
                    AndroidInAppPurchaseManager.Instance.AddProduct(rd.m_codeKakao1);
                }
            }

            //Action which will be thrown on biliing setup finish, developer can handle this event, but player have to call AndroidInAppPurchaseManager.Instance.loadStore(); to initiate again as Unity3d doesn't have this time in awake script section.
            AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

            //Action which will be thrown on product purchase finish, developer can handle this event, but player have to call AndroidInAppPurchaseManager.Instance.loadStore(); to initiate again as Unity3d doesn't have this time in awake script section.
            AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;

            AndroidInAppPurchaseManager.Instance.LoadStore(CommonDefine.ServerKey);
        }
    }

    public static void purchase(string SKU, string developStr)
    {
        // A product that is already owned is re-sent to the server for checking rather than bought
        // again.
        if (AndroidInAppPurchaseManager.Instance.Inventory.IsProductPurchased(SKU)) {
            GooglePurchaseTemplate GPT = AndroidInAppPurchaseManager.Instance.Inventory.GetPurchaseDetails(SKU);
            if (GPT != null) {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGooglePurchase(GPT);
                GUIManager.Instance.ShowFloatView("CheckPurchase");
                return;
            }
        }
        AndroidInAppPurchaseManager.Instance.Purchase(SKU, developStr);

    }

    public static bool isInited {
        get { return _isInited; }
    }
    #endregion

    #region Private
    private static void OnProductPurchased(BillingResult result)
    {
        if (result.isSuccess) {
            QTGameSdk.OnPayFinished();
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGooglePurchase(result.purchase);
        }
        // This logs result.purchase even when the purchase failed.
        Debuger.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
        Debuger.Log(result.purchase.originalJson);
    }

    private static void OnBillingConnected(BillingResult result)
    {
        // Unsubscribes first so a second setup event does not request product details again.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.isSuccess) {
            AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();
            // The handler is subscribed after the request is made.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
        }
        Debuger.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }

    private static void OnRetrieveProductsFinised(BillingResult result)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

        if (result.isSuccess) {
            _isInited = true;
            Debuger.Log("Loaded products names");
            foreach (GoogleProductTemplate temp in AndroidInAppPurchaseManager.Instance.Inventory.Products) {
                Debuger.Log(temp.Title);
                Debuger.Log(temp.OriginalJson);
            }
        }

        Debuger.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }
    #endregion
}
