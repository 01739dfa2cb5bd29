/*
 * Plays the named sound through SoundHandler on click, as a system or effect sound depending on
 * myType.
 */
using System;
using UnityEngine;



public class PlaySound : MonoBehaviour
{
	public Type myType;

	public string audioName;


	public enum Type
	{
		System,
		Effect
	}

	private void OnClick()
	{
		CallPlaySound();
	}

	public void CallPlaySound()
	{
		if (myType == Type.System)
		{
			SoundHandler.PlaySystemSound(audioName);
		}
		if (myType == Type.Effect)
		{
			SoundHandler.PlayEffectSound(audioName);
		}
	}
}
