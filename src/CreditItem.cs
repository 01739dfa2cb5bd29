/*
 * Styles one row of the credit list from the entry at the row's index. Titles get a bold 64 font
 * on a taller, bottom-pivoted label nudged up 10 units, people get a 40 font, and other types are
 * left untouched.
 */
using UnityEngine;
public class CreditItem : ContainerFillChild {
	//Label
	public UILabel nameLabel;
	
	/// <summary>
	/// Initializes this item.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="containerFill">Container fill.</param>
	public override void Initialize (int index, ContainerFill containerFill)
	{
		CreditData data = DataManager.creditLoader.GetDataByIndex(index);
		switch (data.type) {
		case CreditStyleType.Title:
			int size = 64;
			nameLabel.fontSize = size;
			nameLabel.height = size + 100;
			nameLabel.pivot = UIWidget.Pivot.Bottom;
			nameLabel.gameObject.transform.localPosition = new Vector3(nameLabel.gameObject.transform.localPosition.x,nameLabel.gameObject.transform.localPosition.y + 10);
			nameLabel.text = string.Format("[b]{0}",data.GetFullName());
			break;
		case CreditStyleType.People:
			 size = 40;
			nameLabel.fontSize = size;
			// Height is 10% over the font size, truncated: 40 * 1.1 gives 44.
			nameLabel.height = (int)(size * 1.1f);
			nameLabel.text = data.GetFullName();
			break;
		default:
			break;
		}
	}
}
