/*
 * Scene-wide UI service reached through the static Instance. On Awake it instantiates the system
 * message, dialog and stage-unlock prefabs under the dialog panel and keeps the dialog and unlock
 * copies, which the show and close methods then drive. It also spawns the click particle and sound
 * at the pointer.
 */
using UnityEngine;
using System;

public class SystemManager : MonoBehaviour
{
    public static SystemManager Instance { get; private set; }
    public SystemMessage originalSystemMessage;
    public SystemDialog systemDialog;
    public StageUnlockPanel stageUnlockPanel;
	public UIPanel myHighestUIPanel;
    public UIPanel myDialogUIPanel;
    public ParticleSystem myOriginalUI_Click;
    private SystemDialog m_systemDialog;
    private StageUnlockPanel m_stageUnlockPanel;

    private void Awake()
    {
        // A newer manager takes over: Destroy here removes the older SystemManager component, not
        // its GameObject, and this one becomes Instance.
        if (Instance != null && Instance != this)
        {
            Destroy(Instance);
        }

        Instance = this;

        // The system message is created only when SystemMessageHandler has none, so an existing
        // one is reused instead of duplicated.
        if (SystemMessageHandler.mySystemMessage == null)
        {
            NGUITools.AddChild(myDialogUIPanel.gameObject, originalSystemMessage.gameObject);
        }
        // The serialized fields hold prefabs; every later call goes to these instantiated copies.
        GameObject systemDialogObj = NGUITools.AddChild(myDialogUIPanel.gameObject, systemDialog.gameObject);
        m_systemDialog = systemDialogObj.GetComponent<SystemDialog>();
        GameObject stageUnlockPanelObj = NGUITools.AddChild(myDialogUIPanel.gameObject, stageUnlockPanel.gameObject);
        m_stageUnlockPanel = stageUnlockPanelObj.GetComponent<StageUnlockPanel>();
    }

    void Update()
    {
    }

    public void PlayClickParticle()
    {
		ParticleSystem clickParticle = Instantiate(myOriginalUI_Click) as ParticleSystem;
		clickParticle.transform.parent = myHighestUIPanel.transform;
		// The pointer position is converted from screen pixels to a local position under the top
		// panel, so the burst appears where the pointer is.
		clickParticle.transform.localPosition = ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
		clickParticle.Play();
		SoundHandler.PlaySystemSound("1001_Click", 1.0f, 1.0f);
    }

    public void ShowMessageBox(string title, string description, SystemDialog.OnClickEvent confirm, SystemDialog.OnClickEvent cancel)
    {
        m_systemDialog.ShowView(title, description, confirm, cancel);
    }

    public void CloseMessageBox()
    {
        m_systemDialog.gameObject.SetActive(false);
    }

    public void ShowUnlockStageBox(int stageId, Action actClose = null, Action actGoStore = null, Action actWatchMovie = null)
    {
        m_stageUnlockPanel.Show(stageId, actClose, actGoStore, actWatchMovie);
    }
}
