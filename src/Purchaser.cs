/*
 * Wraps Unity IAP to register the key packs and one-time unlock products, start purchases by menu
 * index, and pass purchase receipts to the game-scene UI manager. The store controller and
 * extension provider are static. Every Purchaser instance therefore shares them, and
 * initialization runs only while they are unset. The flow is Awake, then InitializePurchasing,
 * then UnityPurchasing.Initialize, then OnInitialized, which fills the price labels. A purchase
 * runs from PurchaseCashItem to BuyProductID to InitiatePurchase, and ends in either
 * ProcessPurchase or OnPurchaseFailed. g_UIManagerScript is called directly by OnInitialized,
 * BuyProductID and the purchase callbacks, so it must be assigned before they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class Purchaser : _ConstData, IStoreListener
{
    public UIManagerGameScene g_UIManagerScript       = null; //UIManagerGameScene 오브젝트

    /// <summary>
    /// Running slot number for price labels, advanced once per product in OnInitialized.
    /// </summary>
    private int               n_IndexNum              = 0;
    /// <summary>
    /// Cleared when the progress coroutine starts and set only by ForceAlertPrograssDone.
    /// </summary>
    private bool              b_AlertPrograssDone     = false;

    /// <summary>
    /// Only stored and returned by the setter and getter pair below; no purchase logic here reads
    /// it.
    /// </summary>
    private int               n_TargetPremiumCharacter= 0;

    /// <summary>
    /// Set true only when an Apple restore starts, and cleared in Awake and in PurchaseCashItem.
    /// </summary>
    private bool              b_IsRestoreProcessing   = false;

    /// <summary>
    /// Internal product ids; InitializePurchasing maps each one it registers to per-store ids.
    /// </summary>
    private static string kProductIDConsumableKey50   = "consumable_key_50";
    private static string kProductIDConsumableKey100  = "consumable_key_100";
    private static string kProductIDConsumableKey300  = "consumable_key_300";

    //캐릭터 관련 상품
    private static string kProductIDNonConsumableAllCharacter = "nonconsumable_AllCharacter";//캐릭터 전체 잠금 해제
    private static string kProductIDNonConsumableAdFree       = "nonconsumable_AdFree";      //광고 제거
    private static string kProductIDNonConsumableNurse        = "nonconsumable_Nurse";       //간호사
    private static string kProductIDNonConsumableBaseBall     = "nonconsumable_BaseBall";    //야구선수
    private static string kProductIDNonConsumableRoadMan      = "nonconsumable_RoadMan";     //도로공사
    private static string kProductIDNonConsumableChef         = "nonconsumable_Chef";        //요리사
    private static string kProductIDNonConsumableManOfSkin    = "nonconsumable_ManOfSkin";   //곰 사람
    private static string kProductIDNonConsumableAstronut     = "nonconsumable_Astronut";    //우주인
    private static string kProductIDNonConsumableRobot        = "nonconsumable_Robot";       //로봇
    private static string kProductIDNonConsumableSWAT         = "nonconsumable_SWAT";        //스왓
    private static string kProductIDNonConsumableTimberman    = "nonconsumable_Timberman";   //목수
    private static string kProductIDNonConsumableKFC          = "nonconsumable_KFC";         //할아범
    private static string kProductIDNonConsumableCop          = "nonconsumable_Cop";         //폴리스

    /// <summary>
    /// These three are registered with a Google Play id only.
    /// </summary>
    private static string kProductIDConsumableAdRemove             = "consumable_Ad_Remove";
    private static string kProductIDConsumableAllCharacter         = "consumable_AllCharacter";
    private static string kProductIDConsumablePreminumCharacter    = "consumable_PreminumCharacter";


    /// <summary>
    /// Apple store ids, paired with the key-pack internal ids in InitializePurchasing.
    /// </summary>
    private static string kProductNameAppleConsumableKey50   = "com.renrevia.exithero.key50";
    private static string kProductNameAppleConsumableKey100  = "com.renrevia.exithero.key100";
    private static string kProductNameAppleConsumableKey300  = "com.renrevia.exithero.key300";

    private static string kProductNameAppleNonConsumableAdFree       = "com.renrevia.exithero.AdFreeSave";
    private static string kProductNameAppleNonConsumableAllCharacter = "unlock_all";
    private static string kProductNameAppleNonConsumableNurse        = "pr_chracter_01";
    private static string kProductNameAppleNonConsumableBaseBall     = "pr_chracter_02";
    private static string kProductNameAppleNonConsumableRoadMan      = "pr_chracter_03";
    private static string kProductNameAppleNonConsumableChef         = "pr_chracter_04";
    private static string kProductNameAppleNonConsumableManOfSkin    = "pr_chracter_05";
    private static string kProductNameAppleNonConsumableAstronut     = "pr_chracter_06";
    private static string kProductNameAppleNonConsumableRobot        = "pr_chracter_07";
    private static string kProductNameAppleNonConsumableSWAT         = "pr_chracter_08";
    private static string kProductNameAppleNonConsumableTimberman    = "pr_chracter_09";
    private static string kProductNameAppleNonConsumableKFC          = "pr_chracter_10";
    private static string kProductNameAppleNonConsumableCop          = "pr_chracter_11";


    /// <summary>
    /// Google Play store ids, paired with the internal ids in InitializePurchasing.
    /// </summary>
    private static string kProductNameGooglePlayConsumableKey50  = "key_50_pack";
    private static string kProductNameGooglePlayConsumableKey100 = "key_100_pack";
    private static string kProductNameGooglePlayConsumableKey300 = "key_300_pack";
    private static string kProductNameGooglePlayConsumableAdRemove            = "remove_ad_save";
    private static string kProductNameGooglePlayConsumableAllCharacter        = "unlock_all";
    private static string kProductNameGooglePlayConsumablePreminumCharacter   = "special_character";

    /// <summary>
    /// Static, so the store connection outlives a single Purchaser and is reused by later
    /// instances.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    void Awake()
    {
        b_IsRestoreProcessing = false;

        // Skips a second initialization once a controller has already arrived.
        if ( m_StoreController == null )
        {
            this.InitializePurchasing();
        }

    }


    public void InitializePurchasing()
    {
        if(IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Each AddProduct call maps one internal id to one or more store ids, keyed by the store's
        // name.
        builder.AddProduct(kProductIDConsumableKey50 , ProductType.Consumable, new IDs(){
            {kProductNameAppleConsumableKey50, AppleAppStore.Name},
            {kProductNameGooglePlayConsumableKey50, GooglePlay.Name}
        });
        builder.AddProduct(kProductIDConsumableKey100 , ProductType.Consumable, new IDs(){
            {kProductNameAppleConsumableKey100, AppleAppStore.Name},
            {kProductNameGooglePlayConsumableKey100, GooglePlay.Name}
        });
        builder.AddProduct(kProductIDConsumableKey300 , ProductType.Consumable, new IDs(){
            {kProductNameAppleConsumableKey300, AppleAppStore.Name},
            {kProductNameGooglePlayConsumableKey300, GooglePlay.Name}
        });


        // Registered for Google Play only, so other stores have no id for this product.
        builder.AddProduct(kProductIDConsumableAllCharacter, ProductType.Consumable, new IDs()
        {
            {kProductNameGooglePlayConsumableAllCharacter, GooglePlay.Name},
        });

        builder.AddProduct(kProductIDConsumableAdRemove, ProductType.Consumable, new IDs()
        {
            {kProductNameGooglePlayConsumableAdRemove, GooglePlay.Name },
        });

        builder.AddProduct(kProductIDConsumablePreminumCharacter, ProductType.Consumable, new IDs()
        {
            {kProductNameGooglePlayConsumablePreminumCharacter, GooglePlay.Name },
        });

        // Initialization is asynchronous; the result comes back through OnInitialized or
        // OnInitializeFailed on this instance.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both references are assigned together only in OnInitialized, so this stays false until
        // that callback runs.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void SetTargetPremiumCharacter(int num)
    {
        n_TargetPremiumCharacter = num;
    }

    public int GetTargetPreminumCharacter()
    {
        return n_TargetPremiumCharacter;
    }


    /// <summary>
    /// Maps the menu index to a product: 0, 1 and 2 are the 50, 100 and 300 key packs, 3 is all
    /// characters, 4 is ad removal, and 5 is the premium character. For example, num 4 buys
    /// kProductIDConsumableAdRemove, and any other value does nothing.
    /// </summary>
    public void PurchaseCashItem(int num)
    {
        // Clears the restore flag so this purchase is not taken for a restore.
        b_IsRestoreProcessing = false;

        if (num == 0)
        {
            BuyProductID(kProductIDConsumableKey50);
        }
        else if (num == 1)
        {
            BuyProductID(kProductIDConsumableKey100);
        }
        else if (num == 2)
        {
            BuyProductID(kProductIDConsumableKey300);
        }
        else if(num == 3)
        {
            BuyProductID(kProductIDConsumableAllCharacter);
        }
        else if (num == 4)
        {
            BuyProductID(kProductIDConsumableAdRemove);
        }
        else if (num == 5)
        {
            BuyProductID(kProductIDConsumablePreminumCharacter);
        }
    }

    void BuyProductID(string productId)
    {
        try
        {
            if(IsInitialized())
            {
                // Lookup uses the internal id, not the store-specific one.
                Product product = m_StoreController.products.WithID(productId);

                // A missing or unavailable product returns without any UI message.
                if (product != null && product.availableToPurchase)
                {
                    m_StoreController.InitiatePurchase(product);
                }
            }
            else
            {
                // Before initialization, the UI manager is told the purchase failed.
                g_UIManagerScript.PurchaseCertificateFail();
            }
        }
        catch(Exception)
        {
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases.
    // Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {
        if(!IsInitialized())
        {
            return;
        }


        // Restore only runs on iPhone and macOS players; elsewhere the call does nothing.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            b_IsRestoreProcessing = true;

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The result callback is empty; Unity IAP delivers restored transactions through
            // ProcessPurchase.
            apple.RestoreTransactions((result) =>
            {
            });

        }
    }

    //
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Saving these two references makes IsInitialized return true.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // Label slots follow the order of products.all: the first product goes to slot n_IndexNum,
        // and each later one to the next slot.
        foreach (var item in m_StoreController.products.all)
        {
            g_UIManagerScript.SetInappPriceText(n_IndexNum, item.metadata.localizedTitle, item.metadata.localizedPriceString);

            n_IndexNum++;

        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // Ordinal comparison against the internal id; every matching branch hands the raw receipt
        // to the UI manager for checking.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumableKey50, StringComparison.Ordinal))
        {
            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumableKey100, StringComparison.Ordinal))
        {
            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumableKey300, StringComparison.Ordinal))
        {
            // The 300-key branch also logs whether the product carries a receipt before passing it
            // on.
            g_UIManagerScript.ConsoleAppend("kProductIDConsumableKey300 has receipt :" + args.purchasedProduct.hasReceipt);

            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumableAdRemove, StringComparison.Ordinal))
        {
            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumableAllCharacter, StringComparison.Ordinal))
        {
            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePreminumCharacter, StringComparison.Ordinal))
        {
            g_UIManagerScript.HoldReceiptCheck(args.purchasedProduct.receipt);
        }


        // Complete tells Unity IAP the transaction is finished so it is not delivered again; it is
        // returned for unmatched ids too.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

            // Cancels the pending 5-second timer started by the progress coroutine, then reports
            // the failure.
            CancelInvoke("ForceAlertPrograssDone");
            g_UIManagerScript.PurchaseCertificateFail();

    }

    private void OnTransactionsRestored(bool success)
    {
    }

    private void OnDeferred(Product item)
    {
    }

	/// <summary>
	/// Finds the UI manager if it is unset, shows the progress popup, and updates it once per
	/// frame. The loop ends when b_AlertPrograssDone turns true, which in this class happens only
	/// when ForceAlertPrograssDone fires 5 s later. The failure message is then shown.
	/// </summary>
	IEnumerator PurchasePrograssStart ()
	{
        if (g_UIManagerScript == null)
        {
            if ( GameObject.Find("UI_Manager_Script") != null )
            {
                g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
            }
        }

		g_UIManagerScript.AlertPopupPrograssON ();
		b_AlertPrograssDone = false;

		// Invoke and CancelInvoke name the method by string, so renaming ForceAlertPrograssDone
		// stops both with no compile error.
		Invoke ("ForceAlertPrograssDone", 5.0f);

		while (!b_AlertPrograssDone) 
		{
			g_UIManagerScript.AlertPopupProcessing();
			// Yielding null resumes the coroutine on the next frame.
			yield return null;
		}

        g_UIManagerScript.AlertPopupSwitch(1, "Fail to Product. Try again later.");

    }

	void ForceAlertPrograssDone()
	{
		b_AlertPrograssDone = true;
	}
}
