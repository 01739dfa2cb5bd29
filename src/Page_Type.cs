/// <summary>
/// The four pages of the menu scene; MenuManager shows one at a time.
/// </summary>
public enum Page_Type
{
	MainMenu,
	StageChoose,
	Hero,
	Story,
}
