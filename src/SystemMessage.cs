/*
 * Shows up to four stacked system messages, newest at the start point. Awake registers this
 * instance with SystemMessageHandler. CallMessage plays a warning sound, removes the oldest label
 * and shifts the rest up one slot and 40 units.
 */
using System;
using UnityEngine;

public class SystemMessage : MonoBehaviour
{
	public GameObject systemMessageStartPoint;

	public GameObject originalSystemMessageLabel;

	public UILabel[] MySystemMessage = new UILabel[4];

	private void Awake()
	{
		SystemMessageHandler.mySystemMessage = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void CallMessage(string message, bool isAlert)
	{
		SoundHandler.PlaySystemSound("1018_Warning", 1f, 1f);
		// Slots are shifted from oldest to newest, so each label is moved once before its slot is
		// overwritten.
		if (this.MySystemMessage[3] != null)
		{
			UnityEngine.Object.Destroy(this.MySystemMessage[3].gameObject);
		}
		if (this.MySystemMessage[2] != null)
		{
			this.MySystemMessage[2].transform.localPosition += new Vector3(0f, 40f, 0f);
			this.MySystemMessage[3] = this.MySystemMessage[2];
		}
		if (this.MySystemMessage[1] != null)
		{
			this.MySystemMessage[1].transform.localPosition += new Vector3(0f, 40f, 0f);
			this.MySystemMessage[2] = this.MySystemMessage[1];
		}
		if (this.MySystemMessage[0] != null)
		{
			this.MySystemMessage[0].transform.localPosition += new Vector3(0f, 40f, 0f);
			this.MySystemMessage[1] = this.MySystemMessage[0];
		}
		this.MySystemMessage[0] = NGUITools.AddChild(this.systemMessageStartPoint, this.originalSystemMessageLabel).GetComponent<UILabel>();
		this.MySystemMessage[0].text = message;
		if (isAlert)
		{
			// Alerts are drawn in red; other messages keep the template's colour.
			this.MySystemMessage[0].color = Color.red;
		}
	}
}
