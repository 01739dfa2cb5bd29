using UnityEngine;

/// <summary>
/// The menu controller of the legacy menu, which holds the hero detail screen.
/// </summary>
public class MenuController : MonoBehaviour
{
	public HeroDetail myHeroDetail;

	void Awake()
	{
		MenuControlHandler.myMenuController = this;
	}
}
