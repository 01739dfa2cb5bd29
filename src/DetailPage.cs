/*
 * Fills a hero detail panel for the hero chosen by HeroDetail: head icon, talent name, description
 * and icon from HeroReader, then ten DetailInfo rows.
 */
using UnityEngine;

	
	
public class DetailPage : MonoBehaviour {
	public HeadIcon myHeadIcon;
	public UILabel talentName;
	public UISprite talentIcon;
	public UILabel talentDescription;
	
	public HeroDetail myHeroDetail;
	
	public DetailInfo[] myDetailInfo = new DetailInfo[10];
	
	
	// Use this for initialization
	void Awake () {
		for(int i=0; i<10; i++)
		{
			// Slot i gets type value i+16, so slot 0 is 16 and slot 9 is 25.
			myDetailInfo[i].myType = (DetailInfo.Type) (i+16);
		}
	}
	

	
	void OnEnable () 
	{
		// Reloading on every enable lets Open show the current target hero.
		LoadData();
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void Open()
	{
		gameObject.SetActive(true);
	}
	
	public void Close()
	{
		gameObject.SetActive(false);
	}
	
	public void LoadData()
	{
		myHeadIcon.LoadData(myHeroDetail.targetHeroID);
		
		talentName.text = HeroReader.Data[myHeroDetail.targetHeroID]._tallentName;
		talentDescription.text = HeroReader.Data[myHeroDetail.targetHeroID]._tallentDescription;
		
		talentIcon.spriteName = HeroReader.Data[myHeroDetail.targetHeroID]._tallentIconName;

		for(int i=0; i<10; i++)
		{
			myDetailInfo[i].LoadData();
		}
		
	}
	
}
