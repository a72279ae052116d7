/*
 * Keeps one persistent listener for SmartIAP store events and turns a few of them into game state.
 * Awake destroys any later copy through a static flag, keeps the first across scene loads and
 * calls SmartIAP.Instance(). OnEnable and OnDisable add and remove the same handler set on
 * SmartIAPAgent's static events. Store detection and item data send a price or install message to
 * the object tagged "inapppricedetails"; a completed or already-owned purchase stores
 * EnvironmentUnlocked = 1 in PlayerPrefs, and the remaining handlers only log or do nothing.
 */
using UnityEngine;
public class SmartIAPListener : MonoBehaviour
{
	/// <summary>
	/// Last text sent to the price display.
	/// </summary>
	private	string			string2Send;
	
	/// <summary>
	/// Gates the Debug.Log output in the purchase handlers.
	/// </summary>
	[SerializeField]
	bool _debug = true;
	/// <summary>
	/// Product whose price OnItemDataReady looks up; handler parameters named sku hide this field
	/// inside those handlers.
	/// </summary>
	string sku = "org.game.golfsmashing.inapp_removeads_unlockenvironments";	

    /// <summary>
    /// Static, so it persists across scene loads; nothing shown clears it, so every later instance
    /// is destroyed.
    /// </summary>
    static bool _instanceFound = false;
    void Awake()
    {
        if (_instanceFound)
        {
            Destroy(gameObject);
            return;
        }

        _instanceFound = true;
        // Passing the component keeps its whole GameObject alive across scene loads.
        DontDestroyOnLoad(this);
        // Called for its effect; the returned instance is not kept.
        SmartIAP.Instance();		
	}
	void OnEnable() {
		// Listen to all events
		SmartIAPAgent.OnBillingSupported += OnBillingSupported;
		SmartIAPAgent.OnSubscriptionSupported += OnSubscriptionSupported;
		SmartIAPAgent.OnItemDataReady += OnItemDataReady;
		SmartIAPAgent.OnItemDataFailed += OnItemDataFailed;
		SmartIAPAgent.OnOwnedItemReported += OnOwnedItemReported;
		SmartIAPAgent.OnPurchaseCompleted += OnPurchaseCompleted;
		SmartIAPAgent.OnPurchaseFailed += OnPurchaseFailed;
		SmartIAPAgent.OnPurchaseCancelled += OnPurchaseCancelled;
		SmartIAPAgent.OnItemAlreadyOwned += OnItemAlreadyOwned;
		SmartIAPAgent.OnPurchaseCancelledByStore += OnPurchaseCancelledByStore;
		SmartIAPAgent.OnReceiptPosted += OnReceiptPosted;
		SmartIAPAgent.OnFailedToPostReceipt += OnFailedToPostReceipt;
		SmartIAPAgent.OnStoreDetected += OnStoreDetected;
		SmartIAPAgent.OnCompletedTransactionsRestored+=	OnCompletedTransactionsRestored;
		SmartIAPAgent.OnCompletedTransactionsFailedToRestore+= OnCompletedTransactionsFailedToRestore;
	}
	/// <summary>
	/// Removes exactly the handlers added in OnEnable, so a disabled or destroyed listener is no
	/// longer called by the static events.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		SmartIAPAgent.OnBillingSupported -= OnBillingSupported;
		SmartIAPAgent.OnSubscriptionSupported -= OnSubscriptionSupported;
		SmartIAPAgent.OnItemDataReady -= OnItemDataReady;
		SmartIAPAgent.OnItemDataFailed -= OnItemDataFailed;
		SmartIAPAgent.OnOwnedItemReported -= OnOwnedItemReported;
		SmartIAPAgent.OnPurchaseCompleted -= OnPurchaseCompleted;
		SmartIAPAgent.OnPurchaseFailed -= OnPurchaseFailed;
		SmartIAPAgent.OnPurchaseCancelled -= OnPurchaseCancelled;
		SmartIAPAgent.OnItemAlreadyOwned -= OnItemAlreadyOwned;
		SmartIAPAgent.OnPurchaseCancelledByStore -= OnPurchaseCancelledByStore;
		SmartIAPAgent.OnReceiptPosted -= OnReceiptPosted;
		SmartIAPAgent.OnFailedToPostReceipt -= OnFailedToPostReceipt;
		SmartIAPAgent.OnStoreDetected -= OnStoreDetected;
		SmartIAPAgent.OnCompletedTransactionsRestored -= OnCompletedTransactionsRestored;
		SmartIAPAgent.OnCompletedTransactionsFailedToRestore -= OnCompletedTransactionsFailedToRestore;
	}



	void OnBillingSupported(bool supported, string response) {
	}
	void OnSubscriptionSupported(bool supported, string response) {
	}

	void OnStoreDetected(SmartIAPStoreType store) {

		// Compares the enum's name as text; any store other than "Google" gets the install
		// message.
		if(store.ToString() != "Google") {
			string2Send = "Please Install Google Play \nand Try!!!";
			// FindGameObjectWithTag returns null when no object has the tag, which makes this call
			// throw; DontRequireReceiver only covers a missing StoreInappPrice method.
			GameObject.FindGameObjectWithTag("inapppricedetails").SendMessage("StoreInappPrice",string2Send,SendMessageOptions.DontRequireReceiver );
		}

	}
	void OnItemDataReady()
	{
		SmartIAPItem item = SmartIAP.Instance().GetItemInfo(sku);
	        // Example: currency "USD" and price "0.99" give "USD.0.99".
	        string2Send = item.currency + "." + item.price;
        GameObject.FindGameObjectWithTag("inapppricedetails").SendMessage("StoreInappPrice",string2Send,SendMessageOptions.DontRequireReceiver );
	}
	void OnItemDataFailed(string err) {
	}
	void OnOwnedItemReported(string sku) {
	}
	void OnPurchaseCompleted(SmartIAPReceipt receipt) {
		
		if(_debug) Debug.Log(GetType()+" - OnPurchaseCompleted Fired.\n{\n  sku -> "+receipt.sku+", \n  purchaseTime -> "+receipt.purchaseTime+", \n  orderId -> "+receipt.orderId+", \n  purchaseState -> "+receipt.purchaseState+", \n  packageName -> "+receipt.packageName+", \n  developerPayload -> "+receipt.developerPayload+", \n  data -> "+receipt.data+"\n}\n");
		// Persists the unlock so other code can read it from PlayerPrefs in later sessions.
		PlayerPrefs.SetInt ("EnvironmentUnlocked",1);
        
	}
	void OnPurchaseFailed(string sku, string err) {
	}
	void OnPurchaseCancelled(string sku) {
	}
	void OnItemAlreadyOwned(string sku)	{

		// Owning the item already grants the same unlock as buying it.
		PlayerPrefs.SetInt ("EnvironmentUnlocked",1);
	}
	void OnPurchaseCancelledByStore(string sku) {
		
		if(_debug) Debug.Log(GetType()+" - OnPurchaseCancelledByStore: sku -> "+sku);
	}
	void OnReceiptPosted(string response) {
	}
	void OnFailedToPostReceipt(string err) {
	}
	void OnCompletedTransactionsRestored()
	{
	}
	void OnCompletedTransactionsFailedToRestore(string err)
	{
	}
}
