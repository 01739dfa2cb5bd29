using UnityEngine;

/// <summary>
/// A tutorial tip shown on TargetSwitch. tipID is its row in the tutorial table; a tap on
/// TargetSwitch finishes it when isClickFinish is set.
/// </summary>
public class Tutorial_Tip : MonoBehaviour
{
	public GameObject TargetSwitch;

	public int tipID;

	public bool isClickFinish;

	private void Start()
	{
		// The tip cannot take the target's tap itself, so a spy on the target passes it on.
		if (this.isClickFinish)
		{
			Tutorial_Spy tmpTutorial_Spy = this.TargetSwitch.AddComponent<Tutorial_Spy>();
			tmpTutorial_Spy.myMessageTarget = base.gameObject;
			tmpTutorial_Spy.isClickFinish = true;
		}
	}

	/// <summary>
	/// Saves the tutorial as done, so the tip is not shown again, and hides the tip.
	/// </summary>
	private void FinishTutorial()
	{
		TutorialReader.SetData(this.tipID, 1);
		base.gameObject.SetActive(false);
	}
}
