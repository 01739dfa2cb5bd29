/// <summary>
/// Base for table rows built by DataLoader; rows that report IsDisable are skipped.
/// </summary>
public abstract class AssetData
{
	public abstract void OnCreateData( RowData row );

	public virtual bool IsDisable() { return false; }
}
