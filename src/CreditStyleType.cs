/// <summary>
/// How a credit row is drawn; the value is column 3 of GameData/Credit.
/// </summary>
public enum CreditStyleType
{
	/// <summary>
	/// A heading row in large bold type.
	/// </summary>
	Title = 0,
	/// <summary>
	/// A name row under a heading.
	/// </summary>
	People = 1,
}
