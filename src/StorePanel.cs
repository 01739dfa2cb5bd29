/*
 * Store screen that lists store items in a table and handles in-app purchases through IAPModel.
 * Its handlers are subscribed on enable and removed on disable, so purchase results are processed
 * only while the panel is shown. Refresh resizes the table and requests billing details for each
 * item's original and discounted product. Successful purchases and restores credit the items,
 * refresh and show a message, while failures only show a message.
 */
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class StorePanel : MonoBehaviour
{
    public TableFill table;

    public StorePanel()
    {
    }

    public void Awake()
    {
    }

    // Use this for initialization
    public void Start()
    {
        Sylelia.Utils.CheckTool.IsParameterHasNull<StorePanel>(this);
    }

    public void OnEnable()
    {
        IAPModel.Instance.OnRequestForBillingProductsSuccess += IAPModel_OnRequestForBillingProductsSuccess;
        IAPModel.Instance.OnBuyProductSuccess += Instance_OnBuyProductSuccess;
        IAPModel.Instance.OnBuyProductFailed += Instance_OnBuyProductFailed;
        IAPModel.Instance.OnRestorePurchasesSuccess += Instance_OnRestorePurchasesSuccess;
        IAPModel.Instance.OnRestorePurchasesFailed += Instance_OnRestorePurchasesFailed;

        Refresh();
    }

    public void OnDisable()
    {
        IAPModel.Instance.OnRequestForBillingProductsSuccess -= IAPModel_OnRequestForBillingProductsSuccess;
        IAPModel.Instance.OnBuyProductSuccess -= Instance_OnBuyProductSuccess;
        IAPModel.Instance.OnBuyProductFailed -= Instance_OnBuyProductFailed;
        IAPModel.Instance.OnRestorePurchasesSuccess -= Instance_OnRestorePurchasesSuccess;
        IAPModel.Instance.OnRestorePurchasesFailed -= Instance_OnRestorePurchasesFailed;
    }

    public void OnRestore()
    {
        IAPModel.Instance.RestorePurchases();
    }

    private void Refresh()
    {
        var count = DataManager.storeItemLoader.GetViewCount();
        table.ResetCount(count);

        // Holds two products per item, stored in pairs. For example, with 3 items the array has 6
        // slots, and view index 1 fills slot 2 with the original and slot 3 with the discount.
        BillingProduct[] billingProducts = new BillingProduct[count * 2];

        for (int i = 0; i < count; i++)
        {
            var storeDetailData = DataManager.storeItemLoader.GetDetailDataByViewIndex(i);

            billingProducts[i * 2] = storeDetailData.GetOriginalBillingProduct();
            billingProducts[i * 2 + 1] = storeDetailData.GetDiscountBillingProduct();
        }

        IAPModel.Instance.RequestForBillingProducts(billingProducts);
    }

    private void IAPModel_OnRequestForBillingProductsSuccess()
    {
        Debug.Log("IAPModel_OnRequestForBillingProductsSuccess");
    }

    private void Instance_OnBuyProductSuccess(string productId)
    {
        // The product is credited before Refresh so the rebuilt list reflects the purchase.
        DataManager.playerInfo.BuyStoreItem(productId);
        Refresh();

        SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(63));
    }

    private void Instance_OnBuyProductFailed(string productId)
    {
        SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(64));
    }

    private void Instance_OnRestorePurchasesSuccess(List<string> productIds)
    {
        // Each restored product id is credited in turn, and the list is refreshed once afterwards.
        foreach (var item in productIds)
        {
            DataManager.playerInfo.BuyStoreItem(item);
        }

        Refresh();

        SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(65)); 
    }

    private void Instance_OnRestorePurchasesFailed(string error)
    {
        SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(66));
    }

}
