/*
 * Handles in-app purchases through Unity IAP. Start initializes the store when no controller
 * exists yet, registering five consumable product IDs, and the controller and extension provider
 * are kept in static fields so later instances reuse them. The buy methods all end in
 * BuyProductID, which starts a purchase only after initialization has completed and the product is
 * available. The store reports back through OnInitialized, ProcessPurchase and the failure
 * callbacks; ProcessPurchase credits stars or the noads flag in PlayerPrefs and returns Complete
 * for every product.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a reloaded scene or a second instance finds the store already initialized; both
    /// are null until OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;         
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Product IDs sent to the store and compared case-sensitively in ProcessPurchase; they must
    /// match the IDs configured in the store.
    /// </summary>
    public static readonly string buy50 = "buy50radios";                   
    public static readonly string buy100 = "buy100radios";                 
    public static readonly string buy150 = "buy150radios";                 
    public static readonly string buy300 = "buy300radios";
    public static readonly string buy150000 = "buy1500000coins";

    public static readonly string kProductIDNonConsumable_noadd = "noads";     
    public static readonly string kProductIDSubscription =  "subscription"; 

    private static string kProductNameAppleSubscription =  "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription =  "com.unity3d.subscription.original"; 

    public static Purchaser instance;

    void Start()
    {
        if (m_StoreController == null)
        { 
            InitializePurchasing(); 
        }
    }

    /// <summary>
    /// Returns early if already initialized. Initialization is asynchronous: the result arrives at
    /// OnInitialized or OnInitializeFailed, and until then purchase calls only log a failure.
    /// </summary>
    public void InitializePurchasing() 
    {
        if (IsInitialized())
        { 
            return;
        }

        // Consumables can be bought repeatedly; the store keeps no ownership record for them.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(buy50, ProductType.Consumable);
        builder.AddProduct(buy100, ProductType.Consumable);
        builder.AddProduct(buy150, ProductType.Consumable);
        builder.AddProduct(buy300, ProductType.Consumable);
        builder.AddProduct(buy150000, ProductType.Consumable);
        
        UnityPurchasing.Initialize (this, builder);
    }

    bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable(string product_id) {
        BuyProductID(product_id);
    }
    /// <summary>
    /// Parameterless wrappers, so UI buttons can start each purchase.
    /// </summary>
    public void buy50stars() { BuyProductID(buy50); }
    public void buy100stars() { BuyProductID(buy100); }
    public void buy150stars() { BuyProductID(buy150); }
    public void buy300stars() { BuyProductID(buy300); }
    public void buy150000coins() { BuyProductID(buy150000); }

    public void BuyNonConsumable(string product_id) {
        BuyProductID(product_id);
    }


    public void BuySubscription() { BuyProductID(kProductIDSubscription); }

    /// <summary>
    /// WithID returns null for an ID that was not registered with the builder, so such a purchase
    /// is only logged.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The purchase completes later, through ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
    }

    /// <summary>
    /// Called by the store when initialization succeeds; storing both references makes
    /// IsInitialized true.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Credits the purchase by ordinal ID comparison. GetInt returns 0 for a missing key, so a
    /// first buy of buy100radios sets TotalStars to 100; with 20 stars already, it becomes 120.
    /// Returning Complete tells the store the purchase has been fulfilled, so it is not delivered
    /// again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, buy50, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 50);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, buy100, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 100);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, buy150, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 150);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, buy300, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 300);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, buy150000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable_noadd, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            print("noadd");
            PlayerPrefs.SetInt("noads", 1);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Adds coin to the AvlblCoins PlayerPrefs value, treating a missing key as 0.
    /// </summary>
    void AddCoin(int coin)
    {
        PlayerPrefs.SetInt("AvlblCoins", coin + PlayerPrefs.GetInt("AvlblCoins"));
    }

    /// <summary>
    /// Logs the store-specific ID rather than the product ID.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
