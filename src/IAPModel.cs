using System;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// In-app purchases for the store, reported through events. No billing service is connected yet:
/// no product is ever loaded, a purchase fails and a restore fails.
/// </summary>
public class IAPModel
{
	private static IAPModel _instance;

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
	/// Asks the store for the products' prices. Nothing answers yet, so no product is kept.
	/// </summary>
	public void RequestForBillingProducts(BillingProduct[] products)
	{
		Debug.Log(string.Format("[IAP] RequestForBillingProducts ({0}): no billing service.", products.Length));
	}

	/// <summary>
	/// The loaded product with that id, or null while none is loaded.
	/// </summary>
	public BillingProduct GetBillingProduct(string productId)
	{
		return null;
	}

	public void BuyProduct(string productId)
	{
		Debug.Log(string.Format("[IAP] BuyProduct {0}: no billing service.", productId));
		if (OnBuyProductFailed != null)
		{
			OnBuyProductFailed(productId);
		}
	}

	public void RestorePurchases()
	{
		Debug.Log("[IAP] RestorePurchases: no billing service.");
		if (OnRestorePurchasesFailed != null)
		{
			OnRestorePurchasesFailed("no billing service");
		}
	}
}
