/*
 * Drives one character sprite in a row of up to four characters. OnCall highlights or unhighlights
 * the sprite and recomputes its baseline y from its pixel-perfect size. ChangePosition then places
 * the sprite by slot and character count at that y. Shake jitters a separate transform for a span
 * of real time.
 */
using System.Collections;
using UnityEngine;

public class Character : MonoBehaviour
{
	public UISprite mySelf;

	public UIAtlas HeroBody;

	public UIAtlas MonsterBody;

	public TweenPosition myTweenPosition;

	public TweenColor myTweenColor;

	public TweenScale myTweenScale;

	public TweenPosition myShake;

	public int depth;

	public int y;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Moves myShake to a random offset each step, x in -5..4 and y in -10..9 because integer
	/// Random.Range excludes its upper bound. At the end it returns myShake to the origin. Each
	/// step waits about 16 ms of real time and adds 0.016 to elapsed, so the span follows
	/// wall-clock time, not scaled game time.
	/// </summary>
	private IEnumerator Shake(float fTime)
	{
		float elapsed = 0f;
		while (elapsed < fTime)
		{
			myShake.transform.localPosition = new Vector3(Random.Range(-5, 5), Random.Range(-10, 10), 0f);
			elapsed += 0.016f;
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + 0.016f)
			{
				yield return null;
			}
		}
		myShake.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void OnCall(bool isOnCall)
	{
		mySelf.MakePixelPerfect();
		// MakePixelPerfect above resizes the sprite first, so y is 320 minus the w value of its
		// drawing dimensions; a w of 120 gives y = 200. ChangePosition reads this y, so it uses
		// whatever value the last OnCall left.
		y = 320 - (int)mySelf.drawingDimensions.w;
		if (isOnCall)
		{
			// Adding 10 draws the called sprite above its neighbours; the else branch restores the
			// base depth.
			mySelf.depth = depth + 10;
			myTweenColor.PlayForward();
			myTweenScale.PlayForward();
		}
		else
		{
			mySelf.depth = depth;
			myTweenColor.PlayReverse();
			myTweenScale.PlayReverse();
		}
	}

	public void ChangePosition(int myPosition, int totalCharacter)
	{
		if (totalCharacter == 1)
		{
			mySelf.transform.localPosition = new Vector3(0f, y, 0f);
		}
		else if (totalCharacter == 2)
		{
			if (myPosition == 0)
			{
				// Starting from the current position lets a move begin mid-flight, and
				// ResetToBeginning rewinds the tween so PlayForward runs it again from the start.
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(-120f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 1)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(120f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
		}
		else if (totalCharacter == 3)
		{
			if (myPosition == 0)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(-180f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 1)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(180f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 2)
			{
				mySelf.transform.localPosition = new Vector3(0f, y, 0f);
			}
		}
		else
		{
			// Counts other than 1 to 4 leave the sprite where it is; with four, slots 0 to 3 map
			// to x = -210, 210, -70 and 70.
			if (totalCharacter != 4)
			{
				return;
			}
			if (myPosition == 0)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(-210f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 1)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(210f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 2)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(-70f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
			else if (myPosition == 3)
			{
				myTweenPosition.from = mySelf.transform.localPosition;
				myTweenPosition.to = new Vector3(70f, y, 0f);
				myTweenPosition.ResetToBeginning();
				myTweenPosition.PlayForward();
			}
		}
	}
}
