using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour, IStoreListener
{
    // Unity IAP objects 
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    // Product identifiers for all products capable of being purchased: 

    // product identifiers.
    public static string

	gun_2_buy = "gun_2_buy",
	gun_3_buy = "gun_3_buy",
	gun_4_buy = "gun_4_buy",
	gun_all_buy = "gun_all_buy",
	remove_ads = "remove_ads",
	get_100_tokens = "get_100_tokens";


    private static Action<bool> ak;
  
	// Use this for initialization
	void Start () {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
        
    }


    /// <summary>
    /// Initialization is asynchronous. Until OnInitialized sets both references, buying and
    /// restoring only log a failure.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
		 
		builder.AddProduct(gun_2_buy, ProductType.NonConsumable);
		builder.AddProduct(gun_3_buy, ProductType.NonConsumable);
		builder.AddProduct(gun_4_buy, ProductType.NonConsumable);
		builder.AddProduct(gun_all_buy, ProductType.NonConsumable);
		builder.AddProduct(remove_ads, ProductType.NonConsumable);
		builder.AddProduct(get_100_tokens, ProductType.NonConsumable);


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are assigned together in OnInitialized, so they are either both set or both
    /// null.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

	/// <summary>
	/// These one-line wrappers let UI buttons start a purchase by product without passing a string.
	/// </summary>
	public void BuyGun2()
	{
		
		BuyProductID(gun_2_buy);
	}
	public  void BuyGun3()
	{
		
		BuyProductID(gun_3_buy);
	}
	public  void BuyGun4()
	{
		
		BuyProductID(gun_4_buy);
	}
	public  void BuyGunAll()
	{
		
		BuyProductID(gun_all_buy);
	}
	public  void RemoveAds()
	{
		
		BuyProductID(remove_ads);
	}
	public  void Get100Tokens()
	{
		
		BuyProductID(get_100_tokens);
	}
    /// <summary>
    /// Only starts the purchase. The outcome arrives later in ProcessPurchase or OnPurchaseFailed;
    /// when uninitialized or the product is unavailable, nothing is bought and only a log is
    /// written.
    /// </summary>
    private void BuyProductID(string productId)
    {
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initiailization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple requires users to tap on an explicit "Restore Purchases" 
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Returning here avoids reading a null extension provider below.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// On failure the references stay null, so every buy and restore keeps failing. A retry only
    /// happens when another instance's Start finds the controller still null.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Grants are written as PlayerPrefs flags read elsewhere; GameStat reads Remove_Ads. Ids are
    /// compared ordinally, so case must match exactly. Every product, recognised or not, returns
    /// Complete, so the store treats the transaction as finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

		 
		if (string.Equals (args.purchasedProduct.definition.id, gun_2_buy, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Gun2Buy", 1);
		} else if (string.Equals (args.purchasedProduct.definition.id, gun_3_buy, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Gun3Buy", 1);
		} else if (string.Equals (args.purchasedProduct.definition.id, gun_4_buy, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("Gun4Buy", 1);
		} else if (string.Equals (args.purchasedProduct.definition.id, gun_all_buy, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// The all-guns product sets the same three flags as buying each gun separately.
			PlayerPrefs.SetInt ("Gun2Buy", 1);
			PlayerPrefs.SetInt ("Gun3Buy", 1);
			PlayerPrefs.SetInt ("Gun4Buy", 1);
		} else if (string.Equals (args.purchasedProduct.definition.id, remove_ads, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// GameStat only shows ads while this key is 0.
			PlayerPrefs.SetInt ("Remove_Ads", 1);
		} else if (string.Equals (args.purchasedProduct.definition.id, get_100_tokens, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// A missing key reads as 0, so the first grant stores 100, and each later grant adds
			// another 100.
			PlayerPrefs.SetInt ("Token", PlayerPrefs.GetInt ("Token") + 100);
		} else {
			Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		return PurchaseProcessingResult.Complete;   
    }


    /// <summary>
    /// Nothing is granted or stored here, only logged.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
          Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
