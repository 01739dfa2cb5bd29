/*
 * Lets the player drag the conversation up and down and tap to release the current line. NGUI's
 * OnPress marks the start and end of a touch. A release within 0.15 s counts as a tap: it clears
 * the current Dialog's isWait and snaps the list back to -460. A longer press tweens back to the
 * same rest position. While the touch is held, Update moves the container with the pointer and
 * keeps it between the rest position and the oldest line.
 */
using UnityEngine;

public class StoryDrag : MonoBehaviour
{
	public bool m_bpress;

	private Dialog myDialog;

	public TweenPosition myDialogContainer;

	public Story myStory;

	public UISprite myBG;

	private int tmpY;

	private float fScale;

	private float fTime;

	private void Start()
	{
		// Converts screen pixels to UI units. For example, a design width of 720 on a 1440-pixel
		// screen gives 0.5, so a 100-pixel drag moves 50 units.
		this.fScale = (float)GameDefine._screenWidth / (float)Screen.width;
	}

	private void Update()
	{
		if (this.m_bpress)
		{
			this.myDialogContainer.transform.localPosition += new Vector3(0f, (int)((Input.mousePosition.y - this.tmpY) * this.fScale), 0f);
			this.tmpY = (int)Input.mousePosition.y;
			// The upper limit grows by 210 per line: with three lines, y can go from -460 up to
			// -40.
			if (this.myDialogContainer.transform.localPosition.y > -460 + (this.myStory.indexOfDialog - 1) * 210)
			{
				this.myDialogContainer.transform.localPosition = new Vector3(0f, -460 + (this.myStory.indexOfDialog - 1) * 210, 0f);
			}
			else if (this.myDialogContainer.transform.localPosition.y < -460f)
			{
				this.myDialogContainer.transform.localPosition = new Vector3(0f, -460f, 0f);
			}
		}
		// The background follows the container 20 units higher, stops at 10 once the container
		// passes -10, and sits at -440 at rest.
		if (this.myDialogContainer.transform.localPosition.y > -460f)
		{
			if (this.myDialogContainer.transform.localPosition.y > -10f)
			{
				this.myBG.transform.localPosition = new Vector3(0f, 10f, 0f);
			}
			else
			{
				this.myBG.transform.localPosition = new Vector3(0f, this.myDialogContainer.transform.localPosition.y + 20f, 0f);
			}
		}
		else
		{
			this.myBG.transform.localPosition = new Vector3(0f, -440f, 0f);
		}
	}

	private void OnPress(bool bpress)
	{
		if (bpress)
		{
			this.tmpY = (int)Input.mousePosition.y;
			this.m_bpress = bpress;
			this.fTime = Time.realtimeSinceStartup;
			// Stops any return tween so it does not fight the drag.
			this.myDialogContainer.enabled = false;
		}
		else
		{
			this.m_bpress = bpress;
			if (Time.realtimeSinceStartup - this.fTime <= 0.15f)
			{
				this.myDialog.isWait = false;
				this.myBG.transform.localPosition = new Vector3(0f, -440f, 0f);
				this.myDialogContainer.enabled = false;
				this.myDialogContainer.transform.localPosition = new Vector3(0f, -460f, 0f);
			}
			else
			{
				this.myDialogContainer.enabled = true;
				this.myDialogContainer.from = this.myDialogContainer.transform.localPosition;
				this.myDialogContainer.to = new Vector3(0f, -460f, 0f);
				this.myDialogContainer.ResetToBeginning();
				this.myDialogContainer.PlayForward();
			}
		}
	}

	public void SetDialog(Dialog tmpDialog)
	{
		this.myDialog = tmpDialog;
	}
}
