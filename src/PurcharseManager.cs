/*
 * Sells five consumable products through UM_InAppPurchaseManager and credits game currency when a
 * purchase succeeds. Awake subscribes the purchase-result and connection handlers, and then Start
 * calls InitPurcharse, which adds a one-shot connection handler and starts billing initialisation.
 * Each BuyItem method passes its product id to BuyConsumeItem, which shows the billing loading
 * overlay and requests the purchase. OnPurchaseFlowFinishedAction hides the overlay and, on
 * success, hands the id to giveItem.
 */
using UnityEngine;

public class PurcharseManager : BaseIOSFeaturePreview {

	/// <summary>
	/// Each id must match a case in giveItem; the number in the id equals the currency it grants,
	/// e.g. charge27 adds 27.
	/// </summary>
	public const string CONSUMABLE_PRODUCT_ID1 = "charge06";
	public const string CONSUMABLE_PRODUCT_ID2 = "charge13";	
	public const string CONSUMABLE_PRODUCT_ID3 = "charge27";	
	public const string CONSUMABLE_PRODUCT_ID4 = "charge49";
	public const string CONSUMABLE_PRODUCT_ID5 = "charge72";	

	private void Awake () {
		Debug.Log("PurcharseManager : Awake");
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;	
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
	}

	private void Start() {
		Debug.Log("PurcharseManager : Start");
		InitPurcharse();
	}

	/// <summary>
	/// Each call adds another self-removing OnBillingConnectFinishedAction handler before Init, so
	/// the handler is registered before the connection can report back.
	/// </summary>
	public void InitPurcharse() {
		Debug.Log("PurcharseManager : InitPurcharse");
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;	
	    SA_Singleton<UM_InAppPurchaseManager>.instance.Init();    
	        	
	}

	public void BuyItem1() {
		BuyConsumeItem(CONSUMABLE_PRODUCT_ID1);
	}

	public void BuyItem2() {
		BuyConsumeItem(CONSUMABLE_PRODUCT_ID2);
	}

	public void BuyItem3() {
		BuyConsumeItem(CONSUMABLE_PRODUCT_ID3);
	}

	public void BuyItem4() {
		BuyConsumeItem(CONSUMABLE_PRODUCT_ID4);
	}

	public void BuyItem5() {
		BuyConsumeItem(CONSUMABLE_PRODUCT_ID5);
	}

    public void Restore() {
        IOSInAppPurchaseManager.instance.restorePurchases();
    }

	private void BuyConsumeItem(string productID) {
		Debug.Log("Try Buy : " + productID);

		Debug.Log("Billing Loading Start");			        
        GameManager.Instance.loadingManager.ShowBillingLoad();			
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(productID);
	}

	/// <summary>
	/// An id that matches none of the five constants falls through the switch and grants nothing.
	/// </summary>
	private void giveItem(string productID) {
		switch(productID) {
			case CONSUMABLE_PRODUCT_ID1 : GameManager.Instance.addCurrencyCharge(6); break;
			case CONSUMABLE_PRODUCT_ID2 : GameManager.Instance.addCurrencyCharge(13); break;
			case CONSUMABLE_PRODUCT_ID3 : GameManager.Instance.addCurrencyCharge(27); break;
			case CONSUMABLE_PRODUCT_ID4 : GameManager.Instance.addCurrencyCharge(49); break;
			case CONSUMABLE_PRODUCT_ID5 : GameManager.Instance.addCurrencyCharge(72); break;
		}
	}

    private void OnConnectFinished(UM_BillingConnectionResult result) {
    	if(result.isSuccess) {
            Debug.Log("Billing init Success : " +  result);			
        } else {
            Debug.Log("Billing init Failed : " +  result);
        }          
    }

    /// <summary>
    /// The overlay is hidden on both success and failure, because BuyConsumeItem shows it before
    /// every purchase request.
    /// </summary>
    private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
    	Debug.Log("Purchase Flow Finish Action ! ");    		
    	Debug.Log("Billing Loading End");    		
        GameManager.Instance.loadingManager.HideBillingLoad();	
        if (result.isSuccess) {
        	Debug.Log("Add Item");        	
            Debug.Log("Product " + result.product.id + " purchase Success");  			
			giveItem(result.product.id);			
    	} else {
            Debug.Log("Product " + result.product.id + " purchase Failed");  			    		
    	}
    }

    /// <summary>
    /// Unsubscribes itself first, so it reacts to only one connection result per InitPurcharse
    /// call, while OnConnectFinished, added in Awake, stays subscribed.
    /// </summary>
    private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {   
    	Debug.Log("Billing Connect Finish Action ! ");            
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;    
    	if(result.isSuccess) {
            Debug.Log("Connected : " +  result);
        } else {
            Debug.Log("Failed to connect : " +  result);
        }  
    }
}
