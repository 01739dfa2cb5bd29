/*
 * One page of a linked tutorial sequence. Each page points to its previous and next page, and Next
 * or Back opens the neighbour before closing itself. Initialize runs on every enable and fills the
 * page. Operation pages use tutorial detail data indexed by tutodialID. HeroAbility pages treat
 * tutodialID as a hero ID. Close starts a coroutine that slides the page out and deactivates it
 * after 0.2 s of scaled time.
 */
using System;
using System.Collections;
using UnityEngine;

public class Lite_BattleFieldTutorial : MonoBehaviour
{
	public enum Type
	{
		Operation,
		HeroAbility
	}

	public Lite_BattleFieldTutorial.Type myType;

	public int tutodialID;

	public UIAtlas myUIAtlas;

	public LabelAdjuster titleLabel;

	public LabelAdjuster descLabel;

	public UISpriteAnimation schematicAnimation;

	public UISprite myHeroPic;

	public TweenPosition myTweenPosition;

	public TweenScale myNext;

	public TweenScale myPrevious;

	public UISprite myPicBG;

	public Lite_BattleFieldTutorial myPreviousTutorial;

	public Lite_BattleFieldTutorial myNextTutorial;

	public bool isNext;

	private void Start()
	{
		// Pages flagged isNext start hidden until a neighbour opens them; the other pages slide
		// in.
		if (this.isNext)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			this.myTweenPosition.PlayForward();
		}
		// The first page has no back button, so the next button is moved to x 0.
		if (this.myPreviousTutorial == null)
		{
			this.myPrevious.gameObject.SetActive(false);
			this.myNext.transform.localPosition = new Vector3(0f, this.myNext.transform.localPosition.y, 0f);
		}
	}

	private void OnEnable()
	{
		this.Initialize();
	}

	public void Initialize()
	{
		if (this.myType == Lite_BattleFieldTutorial.Type.Operation)
		{
			TutorialDetailData tutorialDetail = DataManager.tutorialDetailLoader.GetDataByIndex(this.tutodialID);
			this.titleLabel.stringID = tutorialDetail.titleId;
			this.descLabel.stringID = tutorialDetail.descriptionId;
			this.schematicAnimation.GetComponent<UISprite>().spriteName = tutorialDetail.firstPicName;
			this.schematicAnimation.namePrefix = tutorialDetail.picPrefixName;
			// The title adjuster is switched back on here because the hero branch turns it off to
			// set the name text directly.
			this.titleLabel.enabled = true;
		}
		else
		{
			HeroInfo heroInfo = DataManager.playerInfo.GetHeroInfo(this.tutodialID);
			this.titleLabel.enabled = false;
			this.titleLabel.GetComponent<UILabel>().text = heroInfo.GetFullName();
			this.descLabel.stringID = HeroLiteReader.Data[this.tutodialID]._skillDescriptionID;
			// Hero pages use a fixed larger picture frame and show the hero portrait. The first
			// animation frame is the prefix plus "1", and the portrait is the sprite name plus
			// "_1".
			this.myPicBG.width = 510;
			this.myPicBG.height = 326;
			this.myPicBG.transform.localPosition = new Vector3(0f, -415f, 0f);
			UISprite schematicSprite = this.schematicAnimation.GetComponent<UISprite>();
			schematicSprite.atlas = this.myUIAtlas;
			schematicSprite.spriteName = heroInfo.GetSkillAnimePrefixName() + "1";
			this.schematicAnimation.namePrefix = heroInfo.GetSkillAnimePrefixName();
			this.myHeroPic.gameObject.SetActive(true);
			this.myHeroPic.spriteName = HeroLiteReader.Data[this.tutodialID]._spriteName + "_1";
			this.myHeroPic.MakePixelPerfect();
		}
	}

	public void Open()
	{
		base.gameObject.SetActive(true);
		this.myTweenPosition.PlayForward();
		this.myNext.gameObject.SetActive(true);
		this.myNext.PlayForward();
		// The back button appears only when a previous page exists and the button is assigned.
		if (this.myPrevious != null && this.myPreviousTutorial != null)
		{
			this.myPrevious.gameObject.SetActive(true);
			this.myPrevious.PlayForward();
		}
	}

	public void Close()
	{
		base.SendMessage("IEnumeratorClose");
	}

	private IEnumerator IEnumeratorClose()
	{
		this.myTweenPosition.PlayReverse();
		this.myNext.gameObject.SetActive(false);
		if (this.myPrevious != null && this.myPreviousTutorial != null)
		{
			this.myPrevious.gameObject.SetActive(false);
		}
		// WaitForSeconds counts scaled time, so the slide-out tween gets 0.2 s before the page is
		// deactivated.
		yield return new WaitForSeconds(0.2f);
		base.gameObject.SetActive(false);
	}

	private void OnClick()
	{
	}

	public void Next()
	{
		// The last page in the chain simply closes.
		if (this.myNextTutorial != null)
		{
			this.myNextTutorial.Open();
			this.Close();
		}
		else
		{
			this.Close();
		}
	}

	/// <summary>
	/// Does nothing on the first page.
	/// </summary>
	public void Back()
	{
		if (this.myPreviousTutorial != null)
		{
			this.myPreviousTutorial.Open();
			this.Close();
		}
	}
}
