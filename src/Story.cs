/*
 * Plays a scripted conversation one line at a time. Open activates the object, and CheckStory
 * chooses the story. In battle, the battle field state and story mode decide whether the opening
 * or ending story plays or is skipped straight to the preview or result screen. Outside battle,
 * the passed ID is used. Play stops game time, shows up to four speaker portraits and spawns one
 * Dialog per line, then waits for that Dialog to set isNextString. Close, reached at the end or
 * through Skip on F5, restores time, hands off to the next screen and destroys this object.
 * StoryDrag reads indexOfDialog to limit scrolling.
 */
using System;
using System.Collections;
using UnityEngine;

public class Story : MonoBehaviour
{
	public bool isBattleField;

	/// <summary>
	/// Template cloned for each new speaker portrait; at most four exist at once.
	/// </summary>
	public Character myOriginalCharacter;

	public Character[] myCharacter = new Character[4];

	public UIWidget myCharacterPosition;

	private int indexOfCharacter;

	public Dialog myOriginalDialog;

	public UIWidget myDialogPosition;

	/// <summary>
	/// One entry per spawned line, indexed by indexOfDialog.
	/// </summary>
	public Dialog[] myDialog = new Dialog[GameDefine._maxDataDialog];

	public int indexOfDialog;

	public bool isNextString;

	private int storyID;

	public StoryDrag myStoryDrag;

	public TweenAlpha myTweenAlpha;

	private float fStart;

	private void Update()
	{
		if (GMModel.GetKeyDown(KeyCode.F5))
		{
			this.Skip();
		}
	}

	private void CheckStory(int _storyID = -1)
	{
		if (DataCenterHandler.myDataCenter.myType == DataCenter.Type.Battle)
		{
			if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Story_OP)
			{
				// When story mode is on but this battle has no opening story, the tutorial hook
				// still runs before the preview opens. Without story mode, the preview opens with
				// no hook.
				if (BattleFieldHandler._isStoryMode)
				{
					if (BattleFieldReader.CheckStoryID(BattleFieldHandler.myBattleField.battleFieldId, BattleFieldHandler.myBattleField.myState))
					{
						this.storyID = BattleFieldReader.Data[BattleFieldHandler.myBattleField.battleFieldId]._story_OP;
						base.SendMessage("Play");
						return;
					}
					TutorialHandler.Story_OP_AddHero();
				}
				BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.PreView;
				BattleFieldHandler.myPreView.Open();
				base.gameObject.SetActive(false);
				return;
			}
			if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Story_ED)
			{
				if (BattleFieldHandler._isStoryMode && BattleFieldReader.CheckStoryID(BattleFieldHandler.myBattleField.battleFieldId, BattleFieldHandler.myBattleField.myState))
				{
					this.storyID = BattleFieldReader.Data[BattleFieldHandler.myBattleField.battleFieldId]._story_ED;
					base.SendMessage("Play");
					return;
				}
				BattleFieldHandler.myLiteBattleResult.GameEnd(true);
				base.gameObject.SetActive(false);
			}
			else
			{
				// Any other state only logs, so the object stays active with nothing playing.
				UnityEngine.Debug.Log("Other CheckConversation");
			}
		}
		else
		{
			this.storyID = _storyID;
			base.SendMessage("Play");
		}
	}

	private IEnumerator Play()
	{
		PlayerInfo myPlayer = DataManager.playerInfo;
		this.indexOfCharacter = 0;
		this.indexOfDialog = 0;
		Time.timeScale = 0f;
		this.myTweenAlpha.PlayForward();
		while (StoryReader.isExist(this.storyID, this.indexOfDialog))
		{
			// A character ID of -1 marks a narration line with no speaker.
			if (StoryReader.Data[this.storyID]._characterID[this.indexOfDialog] != -1)
			{
				string tmpString;
				if (StoryReader.Data[this.storyID]._characterID[this.indexOfDialog] < 500)
				{
					int tmpEvolve = myPlayer.GetHeroInfo(StoryReader.Data[this.storyID]._characterID[this.indexOfDialog]).evolve;
					// Heroes not yet evolved still use the first sprite: evolve 0 gives the suffix
					// "_1".
					tmpEvolve = ((tmpEvolve >= 1) ? tmpEvolve : 1);
					tmpString = HeroLiteReader.Data[StoryReader.Data[this.storyID]._characterID[this.indexOfDialog]]._spriteName + "_" + tmpEvolve;
				}
				else
				{
					tmpString = MonsterReader.Data[StoryReader.Data[this.storyID]._characterID[this.indexOfDialog] - 500]._spriteName;
				}
				int tmpIndex = this.indexOfCharacter;
				// Lights up the portrait whose sprite matches the speaker and dims the rest. If
				// none matches, tmpIndex stays equal to the count, which means a new portrait is
				// needed.
				for (int index = 0; index < this.indexOfCharacter; index++)
				{
					if (this.myCharacter[index].mySelf.spriteName == tmpString)
					{
						this.myCharacter[index].OnCall(true);
						tmpIndex = index;
					}
					else
					{
						this.myCharacter[index].OnCall(false);
					}
				}
				if (tmpIndex == this.indexOfCharacter)
				{
					if (tmpIndex < 4)
					{
						this.myCharacter[this.indexOfCharacter] = NGUITools.AddChild(this.myCharacterPosition.gameObject, this.myOriginalCharacter.gameObject).GetComponent<Character>();
						// IDs below 100 use the hero atlas; every other ID uses the monster atlas.
						if (StoryReader.Data[this.storyID]._characterID[this.indexOfDialog] < 100)
						{
							this.myCharacter[this.indexOfCharacter].mySelf.atlas = this.myCharacter[this.indexOfCharacter].HeroBody;
						}
						else
						{
							this.myCharacter[this.indexOfCharacter].mySelf.atlas = this.myCharacter[this.indexOfCharacter].MonsterBody;
						}
						this.myCharacter[this.indexOfCharacter].mySelf.spriteName = tmpString;
						// Depth rises with the slot, so later portraits draw over earlier ones.
						this.myCharacter[this.indexOfCharacter].mySelf.depth = this.myCharacterPosition.depth + tmpIndex;
						this.myCharacter[this.indexOfCharacter].depth = this.myCharacter[this.indexOfCharacter].mySelf.depth;
						this.myCharacter[this.indexOfCharacter].OnCall(true);
						this.indexOfCharacter++;
						// Every portrait is repositioned for the new count. For example, adding a
						// third speaker lays out slots 0, 1 and 2 of 3.
						for (int index = 0; index < this.indexOfCharacter; index++)
						{
							this.myCharacter[index].ChangePosition(index, this.indexOfCharacter);
						}
					}
					else
					{
						UnityEngine.Debug.Log("CreateTooManyCharacter");
						// All four slots are full. Clearing resets the count, and continue repeats
						// the same line without advancing indexOfDialog, so this speaker is
						// created in slot 0.
						this.ClearAllCharacter();
						continue;
					}
				}
				this.myDialog[this.indexOfDialog] = NGUITools.AddChild(this.myDialogPosition.gameObject, this.myOriginalDialog.gameObject).GetComponent<Dialog>();
				this.myDialog[this.indexOfDialog].Load(this.storyID, this.indexOfDialog, this.myCharacter[tmpIndex], this);
				this.myStoryDrag.SetDialog(this.myDialog[this.indexOfDialog]);
				this.indexOfDialog++;
			}
			else
			{
				this.myDialog[this.indexOfDialog] = NGUITools.AddChild(this.myDialogPosition.gameObject, this.myOriginalDialog.gameObject).GetComponent<Dialog>();
				this.myDialog[this.indexOfDialog].Load(this.storyID, this.indexOfDialog, this);
				this.myStoryDrag.SetDialog(this.myDialog[this.indexOfDialog]);
				this.indexOfDialog++;
			}
			// Each earlier line tweens 210 units down from where it is now, so new lines never
			// overlap the old ones.
			for (int index = 0; index < this.indexOfDialog - 1; index++)
			{
				this.myDialog[index].mySelf.from = this.myDialog[index].mySelf.transform.localPosition;
				this.myDialog[index].mySelf.to = this.myDialog[index].mySelf.from + new Vector3(0f, -210f, 0f);
				this.myDialog[index].mySelf.ResetToBeginning();
				this.myDialog[index].mySelf.PlayForward();
			}
			// Dialog sets this back to true once its line is released, which starts the next
			// iteration.
			this.isNextString = false;
			while (!this.isNextString)
			{
				yield return null;
			}
		}
		base.SendMessage("Close");
	}

	public void Open(int _storyID = -1)
	{
		base.gameObject.SetActive(true);
		this.CheckStory(_storyID);
	}

	private IEnumerator Close()
	{
		// Time resumes first; the 0.2 s waits below use real time regardless.
		Time.timeScale = 1f;
		if (DataCenterHandler.myDataCenter.myType == DataCenter.Type.Battle)
		{
			if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Story_OP)
			{
				// The opening story fades out while the preview opens underneath, and the tutorial
				// hook runs only after the fade.
				this.myTweenAlpha.PlayReverse();
				BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.PreView;
				BattleFieldHandler.myPreView.Open();
				this.fStart = Time.realtimeSinceStartup;
				while (Time.realtimeSinceStartup < this.fStart + 0.2f)
				{
					yield return null;
				}
				TutorialHandler.Story_OP_AddHero();
				UnityEngine.Object.Destroy(base.gameObject);
			}
			else if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Story_ED)
			{
				this.fStart = Time.realtimeSinceStartup;
				while (Time.realtimeSinceStartup < this.fStart + 0.2f)
				{
					yield return null;
				}
				// After the ending story, the tutorial hook runs before the battle result is shown
				// as a win.
				TutorialHandler.Story_ED_AddHero();
				BattleFieldHandler.myLiteBattleResult.GameEnd(true);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else
		{
			TutorialHandler.CheckStoryEnd_NotBattle();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void Skip()
	{
		base.SendMessage("Close");
	}

	public void ClearAllCharacter()
	{
		for (int index = 0; index < 4; index++)
		{
			if (this.myCharacter[index] != null)
			{
				UnityEngine.Object.Destroy(this.myCharacter[index].gameObject);
			}
		}
		this.indexOfCharacter = 0;
	}
}
