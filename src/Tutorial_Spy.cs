using UnityEngine;

/// <summary>
/// Added at run time to an object the player is asked to tap; the tap is passed on to
/// myMessageTarget as "FinishTutorial".
/// </summary>
public class Tutorial_Spy : MonoBehaviour
{
	public GameObject myMessageTarget;

	public bool isClickFinish;

	private void OnClick()
	{
		this.myMessageTarget.SendMessage("FinishTutorial");
		// A spy that finishes on the tap removes itself, so later taps are not passed on.
		if (this.isClickFinish)
		{
			Object.Destroy(this);
		}
	}
}
