/*
 * Language picker. On confirm, each LanguageItem saves its own choice, then the dialog hides
 * itself and refreshes the rate-app prompt texts. Hiding the dialog runs the OnEventDisable
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;

public class LanguageDialog : MonoBehaviour {
	public LanguageItem[] languageItems;
	public EventDelegate OnEventDisable;

	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsParameterHasNull(this);
		//check 物件NULL
		for (int i = 0; i < languageItems.Length; i++)
		{
			LanguageItem item = languageItems[i];
			if(item == null)
			{
				Debug.LogError(string.Format("toggle has null. index:{0}", i));
			}
		}
		
		// Exactly four language entries are expected, and any other count is only logged.
		if(languageItems.Length != 4)
		{
			Debug.LogError(string.Format("Language count error. count:{0}", languageItems.Length));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnDisable()
	{
		if(OnEventDisable != null)
		{
			List<EventDelegate> tmpList = new List<EventDelegate>();
			tmpList.Add(OnEventDisable);
			// EventDelegate.Execute takes a list, so the single callback is wrapped in one.
			EventDelegate.Execute(tmpList);
		}
	}
	
	public void OnSureClick()
	{
		//修改之前資料
		for (int i = 0; i < languageItems.Length; i++)
		{
			LanguageItem item = languageItems[i];
			item.OnSureBtnClick();
		}
		// OnDisable, and with it the disable callback, runs during this call, before the prompt
		// texts below are set.
		gameObject.SetActive(false);
		
		NPBinding.Utility.RateMyApp.SetStrings(DataManager.GetTextByStringId(2700),
			DataManager.GetTextByStringId(2701),
			DataManager.GetTextByStringId(2702),
			DataManager.GetTextByStringId(2703),
			DataManager.GetTextByStringId(2704));
		
	}
}
