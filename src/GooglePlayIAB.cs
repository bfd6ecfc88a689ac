/*
 * Bridges Google Play billing events to the shop's grant and dialog logic. When billing is
 * reported supported, it queries inventory to fill the price labels. The same inventory query also
 * serves restore, and the isGetSKU flag tells queryInventorySucceededEvent which one is running. A
 * purchase of the crystal set or gold booster is consumed first, and the item is granted only when
 * consumption succeeds. The level-down item is granted right away without consuming. Every outcome
 * ends in listener.PurchaseDialog, except price fetching, which instead hides the loading view.
 */
using UnityEngine;
using Prime31;

public class GooglePlayIAB : MonoBehaviour
{
    public StoreKitEventListener listener;
    /// <summary>
    /// Product ids sent to queryInventory and compared against productId in every handler below.
    /// </summary>
    public const string ITEM_CRYSTAL_SET = "jp.seldevel.touch_action_crystal_set_3";
    public const string ITEM_GOLD_BOOSTER= "jp.seldevel.touch_action.goldboost";
    public const string ITEM_LEVEL_DOWN  = "jp.seldevel.touch_action.level_down";

    /// <summary>
    /// True while a price query is pending; reset after every successful inventory query.
    /// </summary>
    public bool  isGetSKU;
    /// <summary>
    /// Holds the SKU list from the most recent price query.
    /// </summary>
    public System.Collections.Generic.List<GoogleSkuInfo> skus;

    private ShopGameManager mManager;

    /// <summary>
    /// Each subscription is paired with a removal in OnDisable, so the static events never call a
    /// disabled component.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events for illustration purposes
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void Start()
    {
        mManager = GameObject.Find("GameManager").GetComponent<ShopGameManager>(); 
    }

    /// <summary>
    /// Setting isGetSKU before the query makes the success handler fill the price labels instead of
    /// treating the result as a restore.
    /// </summary>
    public void billingGetSkusInfo()
    {
        isGetSKU = true;
        string[] arrItemKeys = { ITEM_CRYSTAL_SET, ITEM_GOLD_BOOSTER, ITEM_LEVEL_DOWN};
        GoogleIAB.queryInventory( arrItemKeys );
    }

    /// <summary>
    /// Unlike billingGetSkusInfo, this leaves isGetSKU unchanged. The result is handled as a
    /// restore only while the flag is false.
    /// </summary>
    public void billingRestoreRequest()
    {
        string[] arrItemKeys = { ITEM_CRYSTAL_SET, ITEM_GOLD_BOOSTER, ITEM_LEVEL_DOWN };
        GoogleIAB.queryInventory(arrItemKeys);
    }

    #region Billing Supported Events

    /// <summary>
    /// Runs when billing connects: marks listener connected, then fetches prices straight away.
    /// </summary>
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        listener.isConnected = true;

        billingGetSkusInfo();
    }

    /// <summary>
    /// Marks listener disconnected and hides the loading view so the shop does not stay blocked.
    /// </summary>
    private void billingNotSupportedEvent( string error )
    {
        Debug.Log( "billingNotSupportedEvent: " + error );
        listener.isConnected = false;
        ShopGameManager manager = GameObject.Find("GameManager").GetComponent<ShopGameManager>();
        if (manager != null ) { manager.NowLoadingView(false); }
    }

    #endregion


    #region Query Inventory

    void queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        // Restore path. Every purchase still owned is granted again through the listener, and ids
        // that are not recognised are skipped.
        if (!isGetSKU)
        {
            Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
            Prime31.Utils.logObject(purchases);
            Prime31.Utils.logObject(skus);

            foreach (GooglePurchase purchase in purchases)
            {
                Debug.Log("queryInventorySucceededEvent:" + purchase.productId);
                if (purchase.productId == ITEM_CRYSTAL_SET)
                {
                    listener.executeCrystalSet3();
                }
                else if (purchase.productId == ITEM_GOLD_BOOSTER)
                {
                    listener.executeGoldBoost();
                }
                else if (purchase.productId == ITEM_LEVEL_DOWN)
                {
                    listener.executeLevelDown();
                }
            }
            listener.PurchaseDialog("リストアが正常に終了しました。");
        }
        else
        { 
            // Price path. Each known SKU writes its localized price into the matching label
            // object, found by name.
            this.skus = skus; 
            foreach (var sku in skus)
            {
                Debug.Log("queryInventorySucceededEvent GoogleSkuInfo:" + sku.price);
                if (sku.productId == ITEM_CRYSTAL_SET)
                {
                    UILabel label1 = GameObject.Find("PriceCrystal").GetComponent<UILabel>();
                    label1.text = sku.price;
                }
                else if (sku.productId == ITEM_GOLD_BOOSTER)
                {
                    UILabel label2 = GameObject.Find("PriceBoost").GetComponent<UILabel>();
                    label2.text = sku.price;
                }
                else if (sku.productId == ITEM_LEVEL_DOWN)
                {
                    UILabel label3 = GameObject.Find("PriceLevelDown").GetComponent<UILabel>();
                    label3.text = sku.price;
                }
            }

            ShopGameManager manager = GameObject.Find("GameManager").GetComponent<ShopGameManager>();
            if (manager != null) { manager.NowLoadingView(false); }
        }
        // Cleared on both paths, so the next query counts as a restore unless billingGetSkusInfo
        // sets the flag again.
        isGetSKU = false;
    }

    /// <summary>
    /// Shows the restore-failure dialog for both price and restore queries. isGetSKU is not cleared
    /// here.
    /// </summary>
    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        listener.PurchaseDialog("リストアに失敗しました。");
    }

    #endregion


    #region Purchases

    /// <summary>
    /// Logged only: verification and granting happen in the succeeded and consumed handlers.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }


    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        // Consumable items are granted later, in consumePurchaseSucceededEvent. Level-down is
        // never consumed and is granted here.
        if (purchase.productId != ITEM_LEVEL_DOWN) {
            GoogleIAB.consumeProduct(purchase.productId);
        }
        else
        {
            listener.executeLevelDown();
            listener.PurchaseDialog("購入処理が正常に終了しました。");
        }
    }


    /// <summary>
    /// The response code is only logged; every failure, cancellation included, shows the same
    /// dialog.
    /// </summary>
    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        listener.PurchaseDialog("購入のキャンセルまたはエラーが発生しました。");
    }

    #endregion


    #region Consumables

    /// <summary>
    /// Grants the item that was consumed. The success dialog is shown for any product id, including
    /// ones that are not matched.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        if (purchase.productId == ITEM_CRYSTAL_SET)
        {
            listener.executeCrystalSet3();
        }
        else if (purchase.productId == ITEM_GOLD_BOOSTER)
        {
            listener.executeGoldBoost();
        }
        listener.PurchaseDialog("購入処理が正常に終了しました。");
    }

    /// <summary>
    /// The message tells the player to run a restore, which grants owned purchases again through
    /// queryInventorySucceededEvent.
    /// </summary>
    void consumePurchaseFailedEvent( string error )
    {
        Debug.Log( "consumePurchaseFailedEvent: " + error );
        listener.PurchaseDialog("アイテムの消費処理に失敗。リストアで復旧を試みてください。");
    }

    #endregion

}
