/*
 * Static entry point that forwards messages to the registered SystemMessage, or only logs when
 * none is registered.
 */
using UnityEngine;

public static class SystemMessageHandler
{
	public static SystemMessage mySystemMessage;

	public static void CallMessage(string message, bool isAlert = false)
	{
		if (SystemMessageHandler.mySystemMessage != null)
		{
			SystemMessageHandler.mySystemMessage.CallMessage(message, isAlert);
		}
		else
		{
			UnityEngine.Debug.Log("mySystemMessage = Null");
		}
	}
}
