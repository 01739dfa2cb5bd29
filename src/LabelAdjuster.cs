using UnityEngine;

/// <summary>
/// Shows a text of the string table in the UILabel beside it, in the player's language, and writes
/// it again whenever the id or the format values change. While disabled it leaves the label alone,
/// so the owner may write the label itself.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class LabelAdjuster : MonoBehaviour
{
	/// <summary>
	/// The text's id in GameData/TextAsset.
	/// </summary>
	[SerializeField]
	private int m_stringID;

	/// <summary>
	/// The values the text is formatted with ({0}, {1}, ...); kept for the next refresh.
	/// </summary>
	private object[] m_args;

	public int stringID
	{
		get { return m_stringID; }
		set
		{
			m_stringID = value;
			Refresh();
		}
	}

	void OnEnable()
	{
		Refresh();
	}

	/// <summary>
	/// Shows the text again, formatted with args (none for a text without slots).
	/// </summary>
	public void ResetParamsString(params object[] args)
	{
		m_args = args;
		Refresh();
	}

	private void Refresh()
	{
		if (!isActiveAndEnabled)
		{
			return;
		}
		GetComponent<UILabel>().text = DataManager.GetTextByStringId(m_stringID, m_args);
	}
}
