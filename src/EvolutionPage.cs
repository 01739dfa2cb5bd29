/*
 * Shows a hero's stats before and after its next evolve, the evolve cost and the player's gems,
 * and refreshes them whenever the page is enabled. ClickEvolution checks the evolve limit and the
 * gem balance, then hands the cost to PlayTweenBody. PlayTweenBody spends the gems, raises evolve
 * by one, saves and reloads the hero, asks HeroDetail to refresh, and plays a scale and fade tween
 * with a burst of particles.
 */
using UnityEngine;
using System.Collections;

	
	
public class EvolutionPage : MonoBehaviour {
	public HeroDetail myHeroDetail;

	public Pick_HeadIcon icon_Now;
	public Pick_HeadIcon icon_Next;
	
	public UILabel vit_now;
	public UILabel vit_next;
	public UILabel str_now;
	public UILabel str_next;
	public UILabel dex_now;
	public UILabel dex_next;

	public UILabel levelUpCost;
	public UILabel myGem;


	public TweenScale myBodyScale;
	public TweenAlpha myBodyAlpha;
	
	public GameObject myPosition;
	public ParticleSystem myOriginalUI_Click;
	
	
	// Use this for initialization
	void Start () {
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

	void OnEnable()
	{
		LoadData();
	}
	
	void LoadData()
	{
		PlayerInfo player = DataManager.playerInfo;
		HeroInfo heroInfo = player.GetHeroInfo(myHeroDetail.targetHeroID);

		icon_Now.LoadData(myHeroDetail.targetHeroID, 0);
		icon_Next.LoadData(myHeroDetail.targetHeroID, 1);
		
		vit_now.text = heroInfo.hero_VIT.GetAddEvolveValue(0).ToString();
		// Argument 0 gives the current value and 1 the value after the next evolve; the > prefix
		// marks the upcoming one.
		vit_next.text = ">" + heroInfo.hero_VIT.GetAddEvolveValue(1).ToString();
		str_now.text = heroInfo.hero_STR.GetAddEvolveValue(0).ToString();
		str_next.text = ">" + heroInfo.hero_STR.GetAddEvolveValue(1).ToString();
		dex_now.text = heroInfo.hero_DEX.GetAddEvolveValue(0).ToString();
		dex_next.text = ">" + heroInfo.hero_DEX.GetAddEvolveValue(1).ToString();

		// The cost uses the current evolve, the same lookup ClickEvolution charges.
		levelUpCost.text = HeroLiteReader.GetEvolveCost(myHeroDetail.targetHeroID, heroInfo.evolve).ToString();
		
		myGem.text = player.playerGem.ToString();
	}
	
	
	
	IEnumerator PlayTweenBody(int cost)
	{
		PlayerInfo player = DataManager.playerInfo;
		HeroInfo heroInfo = player.GetHeroInfo(myHeroDetail.targetHeroID);
		
		// Gems are taken and the evolve applied before the effect, so closing the page during it
		// loses nothing and a second tap is checked against the new evolve.
		player.ReduceGem(cost);
		heroInfo.AddEvolve(1);
		heroInfo.SaveData();
		heroInfo.LoadData(myHeroDetail.targetHeroID);
		
		myHeroDetail.SendMessage("Refresh");
		
		myBodyScale.from = new Vector3(1,1,1);
		myBodyScale.to = new Vector3(1.5f,1.5f,1);
		myBodyScale.duration = 0.4f;
		myBodyScale.ResetToBeginning();
		myBodyScale.PlayForward();
		
		myBodyAlpha.ResetToBeginning();
		myBodyAlpha.PlayForward();
		
		
		for(int i=0; i<10; i++)
		{
			ParticleSystem newParticle = Instantiate(myOriginalUI_Click) as ParticleSystem;
			newParticle.transform.parent = myPosition.transform;
			// Integer arguments pick the Random.Range overload whose maximum is exclusive, so
			// offsets run from -280 to 279 across and 60 to 319 up, relative to myPosition's own
			// local position.
			newParticle.transform.localPosition = myPosition.transform.localPosition + new Vector3(Random.Range(-280,280), Random.Range(60,320),0);

			newParticle.Play();
			// Ten particles spaced 0.03 seconds apart spread the burst over about 0.3 seconds.
			yield return new WaitForSeconds(0.03f);
		}
	}
	
	
	public void ClickEvolution()
	{
		PlayerInfo player = DataManager.playerInfo;
		HeroInfo heroInfo = player.GetHeroInfo(myHeroDetail.targetHeroID);
		
		int cost = HeroLiteReader.GetEvolveCost(myHeroDetail.targetHeroID, heroInfo.evolve);
			
		// Evolve values up to and including the maximum pass; with a maximum of 5, evolve 5
		// proceeds and 6 shows message 51.
		if(heroInfo.evolve < GameDefine._maxEvolveTimes+1)
		{
			if(player.playerGem >= cost)
			{
				SendMessage("PlayTweenBody", cost);
				SoundHandler.PlaySystemSound("1016_Evolve");
			}
			else
			{
				SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(50));
			}
		}
		else
		{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(51));
		}
	}
	
}
