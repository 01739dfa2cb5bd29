/// <summary>
/// The sheets of the main menu page, one per tab.
/// </summary>
public enum Sheet_Type
{
	Village,
	Chapter,
	Hero,
	Store,
	Story,
	Tutorial,
	Setting,
}
