/// <summary>
/// Where the menu scene's MenuController can be found (it registers itself in Awake).
/// </summary>
public static class MenuControlHandler
{
	public static MenuController myMenuController;
}
