// Stand-in for the VoxelBusters Cross Platform Native Plugins' product and id types
// (BillingProduct, PlatformID, IDContainer): they keep the names and platform ids that the game
// hands in. Nothing here talks to a store. Written for this project from the game's call sites;
// see README.md.
namespace VoxelBusters.NativePlugins
{
	/// <summary>A product id on one platform's store.</summary>
	public class PlatformID
	{
		public enum ePlatform { Android, IOS }

		readonly ePlatform m_platform;
		readonly string m_value;

		PlatformID(ePlatform platform, string value)
		{
			m_platform = platform;
			m_value = value;
		}

		public static PlatformID Android(string identifier) { return new PlatformID(ePlatform.Android, identifier); }

		public static PlatformID IOS(string identifier) { return new PlatformID(ePlatform.IOS, identifier); }

		public ePlatform Platform { get { return m_platform; } }

		public string Value { get { return m_value; } }

		/// <summary>The platform this build runs on: Android (the build is not an iOS one).</summary>
		internal static ePlatform Current { get { return ePlatform.Android; } }

		/// <summary>The id for the platform among ids, else the first one's, else null.</summary>
		internal static string Pick(PlatformID[] ids, ePlatform platform)
		{
			if (ids == null) return null;
			foreach (PlatformID id in ids)
				if (id != null && id.m_platform == platform) return id.m_value;
			foreach (PlatformID id in ids)
				if (id != null) return id.m_value;
			return null;
		}

		public override string ToString() { return m_platform + ":" + m_value; }
	}

	/// <summary>A product as the game describes it; Price and CurrencyCode hold what a store reported.</summary>
	public class BillingProduct
	{
		string m_name;
		bool m_isConsumable;
		PlatformID[] m_platformIDs;

		public static BillingProduct Create(string name, bool isConsumable, params PlatformID[] platformIDs)
		{
			BillingProduct product = new BillingProduct();
			product.m_name = name;
			product.m_isConsumable = isConsumable;
			product.m_platformIDs = platformIDs ?? new PlatformID[0];
			product.CurrencyCode = "";
			return product;
		}

		public string Name { get { return m_name; } }

		public bool IsConsumable { get { return m_isConsumable; } }

		/// <summary>The store id on this platform (Android).</summary>
		public string ProductIdentifier { get { return PlatformID.Pick(m_platformIDs, PlatformID.Current); } }

		/// <summary>The price a store reported; 0 until one does.</summary>
		public float Price { get; set; }

		/// <summary>The currency a store reported; "" until one does.</summary>
		public string CurrencyCode { get; set; }

		public override string ToString() { return m_name + " (" + ProductIdentifier + ")"; }
	}

	/// <summary>One achievement or leaderboard: its id in the game and its id on each platform.</summary>
	public class IDContainer
	{
		readonly string m_globalID;
		readonly PlatformID[] m_platformIDs;

		public IDContainer(string globalID, params PlatformID[] platformIDs)
		{
			m_globalID = globalID;
			m_platformIDs = platformIDs ?? new PlatformID[0];
		}

		public string GlobalID { get { return m_globalID; } }

		/// <summary>The id on the given platform (the first id when that platform has none).</summary>
		public string GetIDForPlatform(PlatformID.ePlatform platform) { return PlatformID.Pick(m_platformIDs, platform); }

		/// <summary>The id on this platform (Android).</summary>
		public string GetCurrentPlatformID() { return GetIDForPlatform(PlatformID.Current); }
	}
}
