/*
 * Reveals one story line in a label one character at a time and turns bracketed markers into label
 * markup or into actions. Story spawns the Dialog and calls Load before Start runs, because Start
 * reads the text that Load stored. A mouse click in Update removes the per-character delay, and
 * StoryDrag clears isWait on a tap. Start then sets Story.isNextString so Story moves to the next
 * line. Every wait uses real time, because Story sets timeScale to 0 while a conversation plays.
 */
using System;
using System.Collections;
using UnityEngine;

public class Dialog : MonoBehaviour
{
	public UISprite myTarget;

	public UILabel myName;

	public UILabel myString;

	public TweenPosition myNext;

	public TweenPosition mySelf;

	public TweenColor[] myTweenColor;

	public TweenPosition myShake;

	private Story myStory;

	private Character myTargetCharacter;

	private string tmpString;

	public bool isWait;

	public bool isClearAllCharacter;

	private float fStart;

	private bool isFaster;

	private bool isForceSkip;

	/// <summary>
	/// Jitters myShake by a random integer offset about every 16 ms of real time, then recentres
	/// it. Integer Random.Range excludes its maximum, so x runs from -5 to 4 and y from -10 to 9.
	/// fPlayTime grows by a fixed 0.016 per step, so 0.5 s gives 32 steps.
	/// </summary>
	private IEnumerator Shake(float fTime)
	{
		float fPlayTime = 0f;
		while (fPlayTime < fTime)
		{
			this.myShake.transform.localPosition = new Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(-10, 10), 0f);
			fPlayTime += 0.016f;
			float fTimeDoOnce = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < fTimeDoOnce + 0.016f)
			{
				yield return null;
			}
		}
		this.myShake.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	private IEnumerator Start()
	{
		this.isFaster = false;
		this.isForceSkip = false;
		this.isClearAllCharacter = false;
		this.myString.text = string.Empty;
		int myLength = this.tmpString.Length;
		// Places the pointer sprite under the speaker's x position; narration lines have no
		// speaker, so the pointer is hidden.
		if (this.myTargetCharacter != null)
		{
			this.myTarget.transform.localPosition = new Vector3(this.myTargetCharacter.mySelf.transform.localPosition.x, -13f, 0f);
		}
		else
		{
			this.myTarget.gameObject.SetActive(false);
		}
		// Markers are skipped by advancing index to the closing bracket before the loop's own
		// increment. For example, "[j]" at index 5 moves index to 7, and the loop then continues
		// at 8.
		for (int index = 0; index < myLength; index++)
		{
			if (this.tmpString.Substring(index, 1) == "[")
			{
				// Three-character markers: b starts bold with a colour tag, j inserts a newline, c
				// and k only set flags and add no text.
				if (index + 3 <= myLength && this.tmpString.Substring(index, 1) == "[" && this.tmpString.Substring(index + 2, 1) == "]")
				{
					if (this.tmpString.Substring(index + 1, 1) == "b")
					{
						this.myString.text += "[b][FF5500]";
						index += 2;
						continue;
					}
					if (this.tmpString.Substring(index + 1, 1) == "j")
					{
						this.myString.text += '\n';
						index += 2;
						continue;
					}
					if (this.tmpString.Substring(index + 1, 1) == "c")
					{
						this.isClearAllCharacter = true;
						index += 2;
						continue;
					}
					if (this.tmpString.Substring(index + 1, 1) == "k")
					{
						this.isForceSkip = true;
						index += 2;
						continue;
					}
					// Any other three-character bracket is passed through unchanged for the label
					// to interpret.
					this.myString.text += this.tmpString.Substring(index, 3);
					index += 2;
					continue;
				}
				else
				{
					if (index + 4 <= myLength && this.tmpString.Substring(index, 1) == "[" && this.tmpString.Substring(index + 3, 1) == "]")
					{
						// The closing bold marker also closes the colour that "[b]" opened.
						if (this.tmpString.Substring(index + 1, 2) == "/b")
						{
							this.myString.text += "[-][/b]";
							index += 3;
							continue;
						}
						this.myString.text += this.tmpString.Substring(index, 4);
						index += 3;
						continue;
					}
					else if (index + 8 <= this.tmpString.Length && this.tmpString.Substring(index, 1) == "[" && this.tmpString.Substring(index + 7, 1) == "]")
					{
						this.myString.text += this.tmpString.Substring(index, 8);
						index += 7;
						continue;
					}
					else
					{
						if (index + 9 <= myLength)
						{
							// Single-digit forms such as "[faceid:7]" insert the emotion text for
							// that index in green. "[effect:N]" shakes both the speaker and this
							// dialog and adds no text.
							if (this.tmpString.Substring(index, 8) == "[faceid:" && this.tmpString.Substring(index + 9, 1) == "]")
							{
								this.myString.text += "[00FF00]" + EmotionReader.Data[Convert.ToInt32(this.tmpString.Substring(index + 8, 1))]._emotionString + "[-]";
								index += 9;
								continue;
							}
							if (this.tmpString.Substring(index, 8) == "[effect:" && this.tmpString.Substring(index + 9, 1) == "]")
							{
								if (this.myTargetCharacter != null)
								{
									this.myTargetCharacter.SendMessage("Shake", 0.5f);
								}
								base.SendMessage("Shake", 0.5f);
								index += 9;
								continue;
							}
						}
						// Two-digit form: "[faceid:12]" reads index 12 from the two characters
						// after the colon.
						if (index + 10 <= myLength && this.tmpString.Substring(index, 8) == "[faceid:" && this.tmpString.Substring(index + 10, 1) == "]")
						{
							this.myString.text += "[00FF00]" + EmotionReader.Data[Convert.ToInt32(this.tmpString.Substring(index + 8, 2))]._emotionString + "[-]";
							index += 10;
							continue;
						}
					}
				}
			}
			// Visible characters pause 0.03 s each until a click sets isFaster; after that, the
			// rest of the line appears in the same frame.
			this.myString.text += this.tmpString.Substring(index, 1);
			if (!this.isFaster)
			{
				this.fStart = Time.realtimeSinceStartup;
				while (Time.realtimeSinceStartup < this.fStart + 0.03f)
				{
					yield return null;
				}
			}
		}
		// After a sped-up reveal, a short pause keeps the same click from also releasing the line.
		// A "[k]" marker skips this pause.
		if (this.isFaster && !this.isForceSkip)
		{
			this.fStart = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < this.fStart + 0.1f)
			{
				yield return null;
			}
		}
		this.myNext.gameObject.SetActive(true);
		this.isWait = true;
		// Holds until a tap clears isWait, unless "[k]" makes the line continue on its own.
		while (this.isWait && !this.isForceSkip)
		{
			yield return null;
		}
		this.myTarget.gameObject.SetActive(false);
		this.myNext.gameObject.SetActive(false);
		// Lets Story's Play loop spawn the next line. Characters are cleared only after that
		// signal, when the line contained "[c]".
		this.myStory.isNextString = true;
		for (int index = 0; index < this.myTweenColor.Length; index++)
		{
			this.myTweenColor[index].PlayForward();
		}
		if (this.isClearAllCharacter)
		{
			this.myStory.ClearAllCharacter();
		}
	}

	private void Update()
	{
		if (this.myTargetCharacter != null)
		{
			// Keeps the pointer under the speaker while portraits slide to new positions.
			this.myTarget.transform.localPosition = new Vector3(this.myTargetCharacter.mySelf.transform.localPosition.x, -13f, 0f);
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.isFaster = true;
		}
	}

	/// <summary>
	/// IDs below 500 name a hero, and the rest name a monster offset by 500. For example, 503 reads
	/// MonsterReader.Data[3].
	/// </summary>
	public void Load(int storyID, int dialogID, Character tmpTarget, Story tmpStory)
	{
		if (StoryReader.Data[storyID]._characterID[dialogID] < 500)
		{
			this.myName.text = HeroReader.Data[StoryReader.Data[storyID]._characterID[dialogID]]._nameString;
		}
		else
		{
			this.myName.text = MonsterReader.Data[StoryReader.Data[storyID]._characterID[dialogID] - 500]._nameString;
		}
		this.tmpString = StoryReader.Data[storyID]._text[dialogID];
		this.myTargetCharacter = tmpTarget;
		this.myStory = tmpStory;
	}

	/// <summary>
	/// Narration overload: no name and no speaker, so Start hides the pointer.
	/// </summary>
	public void Load(int storyID, int dialogID, Story tmpStory)
	{
		this.myName.text = string.Empty;
		this.tmpString = StoryReader.Data[storyID]._text[dialogID];
		this.myTargetCharacter = null;
		this.myStory = tmpStory;
	}
}
