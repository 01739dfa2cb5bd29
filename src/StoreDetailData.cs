/*
 * Store product row built from ten columns: product ids, sprite names, text ids for name and
 * description, a consumable flag and per-platform visibility. It builds billing products for
 * either the regular or the discount product id, using the same id for Android and iOS.
 */
using VoxelBusters.NativePlugins;

public class StoreDetailData : AssetData
{
	public int id;
	public string productId;
	public string discountProductId;

	public string thumbnailName;
	public string bigSpriteName;

	public int nameId;
	public int descriptionId;

	public bool isConsumable;

	public bool isShowInIos;

	public bool isShowInAndroid;

	public override void OnCreateData( RowData row )
	{
		id = row.GetInt( 0 );

		productId = row.GetString( 1 );

		discountProductId = row.GetString( 2 );
		thumbnailName = row.GetString( 3 );
		bigSpriteName = row.GetString( 4 );

		nameId = row.GetInt( 5 );
		descriptionId = row.GetInt( 6 );

		isConsumable = row.GetBool( 7 );
		isShowInIos = row.GetBool( 8 );
		isShowInAndroid = row.GetBool( 9 );
	}

	/// <summary>
	/// Name and description are looked up by id in DataManager's localized text.
	/// </summary>
	public string GetName() { return DataManager.GetTextByStringId( nameId ); }

	public string GetDescription() { return DataManager.GetTextByStringId( descriptionId ); }

	public BillingProduct GetOriginalBillingProduct()
	{
		return BillingProduct.Create(
			GetName(),
			isConsumable,
			new[]
			{
				PlatformID.Android( productId ),
				PlatformID.IOS( productId )
			} );
	}

	public BillingProduct GetDiscountBillingProduct()
	{
		return BillingProduct.Create(
			string.Format( "{0}{1}", GetName(), "diccount" ),
			isConsumable,
			new[]
			{
				PlatformID.Android( discountProductId ),
				PlatformID.IOS( discountProductId )
			} );
	}
}
