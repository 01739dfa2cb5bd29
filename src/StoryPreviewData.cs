/// <summary>
/// Story preview row with id, chapter, title and description string ids, picture name, paper count
/// and an enabled flag from columns 0 to 6. Rows whose enabled cell doesn't parse as true report
/// IsDisable, so DataLoader drops them.
/// </summary>
public class StoryPreviewData : AssetData
{
	public int id
	{
		get;
		private set;
	}

	public int chapterStringId
	{
		get;
		private set;
	}

	public int titleStringId
	{
		get;
		private set;
	}

	public int descriptionStringId
	{
		get;
		private set;
	}

	public string picName
	{
		get;
		private set;
	}

	public int paperCount
	{
		get;
		private set;
	}

	public bool isEnable
	{
		get;
		private set;
	}

	public override void OnCreateData(RowData row)
	{
		id = row.GetInt(0);
		chapterStringId = row.GetInt(1);
		titleStringId = row.GetInt(2);
		descriptionStringId = row.GetInt(3);
		picName = row.GetString(4);
		paperCount = row.GetInt(5);
		isEnable = row.GetBool(6);
	}

	public override bool IsDisable() { return !isEnable; }
}
