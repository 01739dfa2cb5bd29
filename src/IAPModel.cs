using System;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// In-app purchases for the store, over the plugin's billing (NPBinding.Billing). The answers come
/// back through the events: panels add their handlers on enable and remove them on disable.
/// </summary>
public class IAPModel
{
	private static IAPModel _instance;

	// The products the billing service has answered with, by product id.
	private Dictionary<string, BillingProduct> m_products = new Dictionary<string, BillingProduct>();

	public event Action OnRequestForBillingProductsSuccess;
	public event Action<string> OnBuyProductSuccess;
	public event Action<string> OnBuyProductFailed;
	public event Action<List<string>> OnRestorePurchasesSuccess;
	public event Action<string> OnRestorePurchasesFailed;

	private IAPModel()
	{
	}

	public static IAPModel Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new IAPModel();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Asks the billing service for the products' prices; the answered products are kept.
	/// </summary>
	public void RequestForBillingProducts(BillingProduct[] products)
	{
		NPBinding.Billing.RequestForBillingProducts(products, OnRequestFinished);
	}

	private void OnRequestFinished(BillingProduct[] products)
	{
		foreach (BillingProduct product in products)
		{
			m_products[product.ProductIdentifier] = product;
		}
		if (OnRequestForBillingProductsSuccess != null)
		{
			OnRequestForBillingProductsSuccess();
		}
	}

	/// <summary>
	/// The loaded product with that id, or null while none is loaded.
	/// </summary>
	public BillingProduct GetBillingProduct(string productId)
	{
		BillingProduct product;
		m_products.TryGetValue(productId, out product);
		return product;
	}

	public void BuyProduct(string productId)
	{
		NPBinding.Billing.BuyProduct(productId, OnBuyFinished);
	}

	private void OnBuyFinished(string productId, string error)
	{
		if (error == null)
		{
			if (OnBuyProductSuccess != null)
			{
				OnBuyProductSuccess(productId);
			}
			return;
		}
		Debug.Log(string.Format("[IAP] BuyProduct {0} failed: {1}", productId, error));
		if (OnBuyProductFailed != null)
		{
			OnBuyProductFailed(productId);
		}
	}

	public void RestorePurchases()
	{
		NPBinding.Billing.RestorePurchases(OnRestoreFinished);
	}

	private void OnRestoreFinished(List<string> productIds, string error)
	{
		if (error == null)
		{
			if (OnRestorePurchasesSuccess != null)
			{
				OnRestorePurchasesSuccess(productIds);
			}
			return;
		}
		Debug.Log(string.Format("[IAP] RestorePurchases failed: {0}", error));
		if (OnRestorePurchasesFailed != null)
		{
			OnRestorePurchasesFailed(error);
		}
	}
}
