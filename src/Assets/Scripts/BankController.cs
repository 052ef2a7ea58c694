/*
 * Connects a bank screen of BankItem entries to Google in-app billing through GoogleIAB calls and
 * GoogleIABManager events. OnEnable attaches the handlers and starts billing with
 * androidPublicKey, and OnDisable detaches the same handlers. Once billing is reported as
 * supported, the inventory is queried for every item's androidItemId, and each returned SKU fills
 * in the price and description of the matching item. A purchase runs from BuyAndroidItem to
 * purchaseProduct, then to consumeProduct on success, and then to the matching item's ApplyBounty
 * on a successful consume, after which the bank hides. Show and Hide toggle the bank object and
 * set the drag-box colliders the opposite way.
 */
using System.Collections.Generic;
using UnityEngine;

public class BankController : MonoBehaviour
{

    /// <summary>
    /// Passed to GoogleIAB.init each time the component is enabled.
    /// </summary>
    public string androidPublicKey = "your public key from the Android developer portal here";
    /// <summary>
    /// Each item's androidItemId is sent in the inventory query and compared with purchase and
    /// consume results, and the first item that matches is the one used.
    /// </summary>
    public BankItem[] bankItems = new BankItem[] { };
    /// <summary>
    /// Their colliders are disabled while the bank is shown and enabled again when it hides.
    /// </summary>
    public DragBoxController[] dragBoxes = new DragBoxController[] { };

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnEnable()
    {
        // Listen to all events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        // The handlers are attached just above, before init, so they are in place for the results
        // it raises.
        GoogleIAB.init(androidPublicKey);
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

    public void Show()
    {
        gameObject.SetActive(true);
        foreach (var dragBox in dragBoxes)
        {
            dragBox.collider.enabled = false;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        foreach (var dragBox in dragBoxes)
        {
            dragBox.collider.enabled = true;
        }
    }

    public void BuyAndroidItem(string androidItemId)
    {
        GoogleIAB.purchaseProduct(androidItemId);
    }

    //
    // Event Handlers
    //
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");

        // query inventory with all product skus. Does not query for subscriptions!
        var skus = new string[bankItems.Length];
        for (int i = 0; i < skus.Length; ++i)
        {
            skus[i] = bankItems[i].androidItemId;
        }
        GoogleIAB.queryInventory(skus);
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log("queryInventorySucceededEvent");
        // The store's price string goes into the price label and its description into the bounty
        // label, and items with no matching SKU are left untouched.
        foreach (var sku in skus)
        {
            foreach (var bankItem in bankItems)
            {
                if(sku.productId == bankItem.androidItemId)
                {
                    bankItem.SetInfo(sku.price, sku.description);
                    break;
                }
            }
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);

    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        foreach (BankItem bankItem in bankItems)
        {
            // Only products listed in bankItems are consumed, and the currency is added later, in
            // consumePurchaseSucceededEvent.
            if (purchase.productId == bankItem.androidItemId)
            {
                GoogleIAB.consumeProduct(bankItem.androidItemId);
                break;
            }
        }
    }

    void purchaseFailedEvent(string error)
    {
        Debug.Log("purchaseFailedEvent: " + error);

        // After a failed purchase, a consume request goes out for every configured SKU.
        var skus = new string[bankItems.Length];
        for (int i = 0; i < skus.Length; ++i)
        {
            skus[i] = bankItems[i].androidItemId;
        }
        GoogleIAB.consumeProducts(skus);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        foreach (BankItem bankItem in bankItems)
        {
            if (purchase.productId == bankItem.androidItemId)
            {
                bankItem.ApplyBounty();
                break;
            }
        }
        // The bank hides after every successful consume, even when no item matched the product.
        Hide();
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }


}
