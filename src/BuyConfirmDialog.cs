/*
 * Shows a purchase confirmation dialog. ShowView fills in the title, price and picture from a
 * billing product and its store details, and keeps the product so OnConfirmClick can request its
 * purchase through IAPModel; OnCancelClick only hides the dialog.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class BuyConfirmDialog : MonoBehaviour {
    public LabelAdjuster titleLabelAdjuster;
    public UILabel priceLabel;
    public UISprite itemPic;

    private BillingProduct m_billingProduct;
    public void ShowView(BillingProduct billingProduct, StoreDetailData storeDetail) {
        gameObject.SetActive(true);
        // ShowView must run before OnConfirmClick, which reads the product identifier from this
        // field.
        m_billingProduct = billingProduct;
        titleLabelAdjuster.ResetParamsString(storeDetail.GetName());
        priceLabel.text = GetShowPriceString(billingProduct);
        itemPic.spriteName = storeDetail.bigSpriteName;
    }

    public static string GetShowPriceString(BillingProduct billingProduct) {
        // Puts the currency code before the price, separated by a space, e.g. code "USD" with
        // price 0.99 gives "USD 0.99".
        return string.Format("{0} {1}", billingProduct.CurrencyCode, billingProduct.Price.ToString());
    }

    private void SetContent() {
    }

    // Use this for initialization
    void Start () {
        Sylelia.Utils.CheckTool.IsParameterHasNull(this);
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnConfirmClick() {
        IAPModel.Instance.BuyProduct(m_billingProduct.ProductIdentifier);
    }

    public void OnCancelClick() {
        gameObject.SetActive(false);
    }
}
