/*
 * Connects to game services, then lets a button buy a single non-consumable product by ID. Awake
 * caches the UISprite and BoxCollider and subscribes OnPurchaseFinished and OnConnectFinished to
 * the purchase manager. OnClick buys or reconnects, and Update hides the button and stores
 * "Bought" under heroName while the product is owned.
 */
using UnityEngine;
using UnionAssets.FLE;

public class PurchaseChe : MonoBehaviour
{
	public const string NON_CONSUMABLE_PRODUCT_ID = "Che";
	private UISprite buttonSprite;
	private BoxCollider buttonCollider;
	public string heroName;
	
	public SelectButtonChangeState anonSelectButton;
	
	
	void Awake ()
	{
		if( UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED && ConnectToGameServices.Connected == false)
		{
			UM_GameServiceManager.instance.Connect ();
		}
		
		buttonSprite = GetComponent<UISprite>();
		buttonCollider = GetComponent<BoxCollider>();
		
		
		UM_InAppPurchaseManager.instance.addEventListener (UM_InAppPurchaseEvents.ON_PURCHASE_FLOW_FINISHED, OnPurchaseFinished);
		UM_InAppPurchaseManager.instance.addEventListener (UM_InAppPurchaseEvents.ON_BILLING_CONNECT_FINISHED, OnConnectFinished);
	}
	
	void OnClick()
	{
		if(UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			// Init is repeated on each connected click, before the ownership check and the
			// purchase.
			UM_InAppPurchaseManager.instance.Init ();
			
			if(!UM_InAppPurchaseManager.instance.IsProductPurchased(NON_CONSUMABLE_PRODUCT_ID))
			{
				UM_InAppPurchaseManager.instance.Purchase(NON_CONSUMABLE_PRODUCT_ID);
			}
		}
		else if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.instance.Connect ();
		}
	}
	
	void Update ()
	{
		if(UM_InAppPurchaseManager.instance.IsProductPurchased (NON_CONSUMABLE_PRODUCT_ID))
		{
			buttonSprite.enabled = false;
			buttonCollider.enabled = false;
			
			// This is written on every frame the product is owned, not just once.
			PlayerPrefs.SetString (heroName, "Bought");
			
		}
		
	}
	
	void OnPurchaseFinished (CEvent e) 
	{
		UM_PurchaseResult result = e.data as UM_PurchaseResult;
		
		if(result.isSuccess) 
		{
			PlayerPrefs.SetString (heroName, "Bought");
			// A successful purchase selects this hero by saving heroName under "Selected".
			PlayerPrefs.SetString ("Selected", heroName);
			
			
			
		} else 
		{
			
		}
		
	}
	
	void OnConnectFinished (CEvent e) 
	{
		// Runs when the manager's billing connection attempt completes, through the listener added
		// in Awake.
		UM_BillingConnectionResult result = e.data as UM_BillingConnectionResult;
		
		if(result.isSuccess) 
		{	
		} 
		else 
		{
			
		}
		
	}
}
