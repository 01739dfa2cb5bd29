using UnityEngine;

/// <summary>
/// The legacy hero detail screen: its pages (FastView, DetailPage, EvolutionPage) all show the
/// hero targetHeroID, which has to be set before they are shown.
/// </summary>
public class HeroDetail : MonoBehaviour
{
	public int targetHeroID;

	public FastView myFastView;
	public DetailPage myDetailPage;
	public EvolutionPage myEvolutionPage;

	/// <summary>
	/// Reloads the pages for targetHeroID, e.g. after an evolution (EvolutionPage sends it). Only the
	/// pages shown now reload; a hidden page loads in its OnEnable when it is shown again.
	/// </summary>
	public void Refresh()
	{
		myFastView.SendMessage("LoadData");
		myDetailPage.SendMessage("LoadData");
		myEvolutionPage.SendMessage("LoadData");
	}
}
