// Stand-in for the VoxelBusters Cross Platform Native Plugins' billing feature (NPBinding.Billing):
// no store is reached and nothing is ever paid. A products request answers with the products the
// game handed in, each priced 0.99 USD; a purchase answers "not paid"; a restore finds nothing.
// Only a test's own call (PayNextPurchase) makes the next purchase paid, and a restore then finds
// the purchases paid so. Written for this project from the game's call sites; see README.md.
using System;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;

public static partial class NPBinding
{
	static readonly BillingService s_billing = new BillingService();

	public static BillingService Billing { get { return s_billing; } }
}

namespace VoxelBusters.NativePlugins
{
	/// <summary>The plugin's billing feature; each call answers at once through its callback.</summary>
	public class BillingService
	{
		/// <summary>The price and currency that every product is given.</summary>
		public const float Price = 0.99f;
		public const string CurrencyCode = "USD";

		bool m_payNext;
		readonly List<string> m_paid = new List<string>();

		/// <summary>Answers with the products handed in, each with the made-up price.</summary>
		public void RequestForBillingProducts(BillingProduct[] products, Action<BillingProduct[]> onFinished)
		{
			foreach (BillingProduct product in products)
			{
				product.Price = Price;
				product.CurrencyCode = CurrencyCode;
			}
			onFinished(products);
		}

		/// <summary>Answers (productId, error): error "not paid", or null when a test paid for it.</summary>
		public void BuyProduct(string productId, Action<string, string> onFinished)
		{
			if (!m_payNext)
			{
				onFinished(productId, "not paid");
				return;
			}
			m_payNext = false;
			m_paid.Add(productId);
			onFinished(productId, null);
		}

		/// <summary>Answers (productIds, error): the paid product ids, or error "nothing to restore".</summary>
		public void RestorePurchases(Action<List<string>, string> onFinished)
		{
			if (m_paid.Count == 0) onFinished(null, "nothing to restore");
			else onFinished(new List<string>(m_paid), null);
		}

		/// <summary>For tests only: the next purchase is paid. Nothing in the game or the host calls it.</summary>
		public void PayNextPurchase() { m_payNext = true; }

		/// <summary>For tests only: nothing is paid and no purchase is kept.</summary>
		public void Reset()
		{
			m_payNext = false;
			m_paid.Clear();
		}
	}
}
