/*
 * One store row. Initialize fills the name, description and picture for the row's view index.
 * Prices appear once the row's billing product is known, either right away or when IAPModel raises
 * its success event, which the row listens to only while enabled. ShowPrice also picks the
 * discount product as the one to buy and draws the percentage badge and the struck-out original
 * price. OnBuyClick opens the confirm dialog with that product unless none was set or the item is
 * already owned.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
public class StoreItem : ContainerFillChild {
	public UILabel nameLabel;
	public UILabel descLabel;
	public UILabel priceLabel;
	public UISprite picSprite;
	
	public BuyConfirmDialog dialog;
	
	//OFF Lable
	public UISprite offSprite;
	public UILabel offLabel;
	public UILabel sourcePriceLabel;
	public UISprite strikeThroughShort;
	public UISprite strikeThroughLong;
	
	//BuyButton
	public UISprite buyButtonSprite;
	
	/// <summary>
	/// Only ShowPrice sets this, and only when a discount product exists. While it is null, buying
	/// shows message 156.
	/// </summary>
	private BillingProduct m_wantBuyProduct;
	private StoreDetailData m_storeDetail;
	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsParameterHasNull(this);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable()
	{
		// Paired with the removal in OnDisable, so a disabled row gets no price updates.
		IAPModel.Instance.OnRequestForBillingProductsSuccess += IAPModel_OnRequestForBillingProductsSuccess;
	}
	
	void OnDisable()
	{
		IAPModel.Instance.OnRequestForBillingProductsSuccess -= IAPModel_OnRequestForBillingProductsSuccess;
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="index">Index.</param>
	public override void Initialize (int index, ContainerFill gridFill)
	{
		m_storeDetail = DataManager.storeItemLoader.GetDetailDataByViewIndex(index);
		nameLabel.text = DataManager.GetTextByStringId(m_storeDetail.nameId);
		descLabel.text = DataManager.GetTextByStringId(m_storeDetail.descriptionId);
		picSprite.spriteName = m_storeDetail.thumbnailName;

		// The discount visuals start hidden, and only ShowPrice turns them on.
		sourcePriceLabel.gameObject.SetActive(false);
		strikeThroughShort.gameObject.SetActive(false);
		strikeThroughLong.gameObject.SetActive(false);
		offSprite.gameObject.SetActive(false);

		if(IAPModel.Instance.GetBillingProduct(m_storeDetail.productId) != null)
		{
			ShowPrice();
		}
	}

	/// <summary>
	/// Shows the price.
	/// </summary>

	private void ShowPrice()
	{
		if(m_storeDetail == null)
		{
			Debug.LogWarning(string.Format("StoreItem m_storeDetail == null"));
			return;
		}
		BillingProduct billingProduct0 = IAPModel.Instance.GetBillingProduct(m_storeDetail.productId);
		if(billingProduct0 == null)
		{
			Debug.LogWarning(string.Format("StoreItem m_billingProduct == null, productId:{0}", m_storeDetail.productId));
			return;
		}
		priceLabel.text = BuyConfirmDialog.GetShowPriceString(billingProduct0);
		
		PlayerInfo playerInfo = DataManager.playerInfo;
		// Owning either gift bundle, or this product itself, hides the buy button's sprite.
		bool hasGift = playerInfo.HasStoreItem(OwnStoreType.Gift) || playerInfo.HasStoreItem(OwnStoreType.HeroGift);
		if(hasGift)
		{
			buyButtonSprite.enabled = false;
		}
		else
		{
			bool hasBuyStore = playerInfo.HasStoreItem(m_storeDetail.productId);
			if(hasBuyStore)
			{
				buyButtonSprite.enabled = false;
			}
		}

		BillingProduct discountBillingProduct = IAPModel.Instance.GetBillingProduct(m_storeDetail.discountProductId);
		if(discountBillingProduct != null)
		{
			m_wantBuyProduct = discountBillingProduct;//設定優惠
			
			//OFF Status
			float sourcePrice = billingProduct0.Price;
			float discountPrice = discountBillingProduct.Price;
			// Equal prices return before the badge is drawn, though the discount product is still
			// the one that gets bought.
			if(discountPrice == sourcePrice)
			{
				return;
			}
			float discountPercent = 0;
			if(sourcePrice != 0)
			{
				// A zero source price leaves the percent at 0. For example, 4.99 reduced to 2.99
				// gives 0.4008, which is truncated to 40.
				discountPercent = (sourcePrice - discountPrice) / sourcePrice;
			}
			int discountInt = (int)(discountPercent * 100);
			offSprite.gameObject.SetActive(true);
			offLabel.text = string.Format("{0}!",discountInt);
			
			sourcePriceLabel.gameObject.SetActive(true);
			sourcePriceLabel.text = string.Format("{0} {1}",billingProduct0.CurrencyCode,sourcePrice);
			// The strike line is chosen by the length of the price's text: 4.99 has four
			// characters and gets the long line, while 5 gets the short one.
			if(sourcePrice.ToString().Length >= 3)
			{
				strikeThroughLong.gameObject.SetActive(true);
			}
			else
			{
				strikeThroughShort.gameObject.SetActive(true);
			}
			priceLabel.text = BuyConfirmDialog.GetShowPriceString(discountBillingProduct);
			// The discounted price is placed left-pivoted, 220 units wide, at x 10.
			priceLabel.pivot = UIWidget.Pivot.Left;
			priceLabel.width = 220;
	        priceLabel.transform.localPosition = new Vector3(10, 0,0);
		}
		else
		{
			Debug.LogError(string.Format("Must set Discount Product:{0}, source ProductId:{1}", m_storeDetail.discountProductId, billingProduct0.ProductIdentifier));
		}

	}

	void IAPModel_OnRequestForBillingProductsSuccess ()
	{
		ShowPrice();
	}
	
	public void OnBuyClick()
	{
		//有Discount Product
		if(m_wantBuyProduct == null)
		{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(156));
			return;
		}
		bool hasBuyStore = DataManager.playerInfo.HasStoreItem(m_storeDetail.productId);
		if(hasBuyStore)
		{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(174));
			return;
		}
		
		dialog.ShowView(m_wantBuyProduct,m_storeDetail);
	}
}
