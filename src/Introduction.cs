/*
 * Plays the stage intro once the battlefield is ready. It shows the stage number, types out the
 * map name, then pops in the three star conditions and moves and fades them away. Start fills the
 * labels and rewinds every tween, then sends MyPlay to run the timed sequence. When MyPlay ends,
 * Close hands control to the story opening. A mouse click sets CoroutineUtil._skip, which Start
 * clears at the beginning.
 */
using UnityEngine;
using System.Collections;

public class Introduction : MonoBehaviour {
    public UILabel myMapID;
    public TweenPosition myMapIDPosition;

    public UILabel myMapName;

    public UILabel[] myStarLabel = new UILabel[3];
    public TweenScale[] myStarScale = new TweenScale[3];

    public TweenScale myThreeStarCondition;

    public TweenScale myThreeStarScale;

    public TweenAlpha myTweenAlpha;

    public TweenScale myThreeStarMoveScale;

    public TweenPosition myThreeStarMovePosition;

    public TweenAlpha myThreeStarMoveAlpha;

    private string myMapNameString;

    /// <summary>
    /// Polls every 0.1 s until the battlefield is ready. Every tween is rewound here before MyPlay
    /// starts, so each one plays from its first frame.
    /// </summary>
    IEnumerator Start() {
        while (BattleFieldHandler.myBattleField.isReady == false) {
            yield return new WaitForSeconds(0.1f);
        }
        CoroutineUtil._skip = false;
        // battleFieldId is zero-based, so id 0 shows "- Stage 1 -".
        myMapID.text = "- Stage " + (BattleFieldHandler.myBattleField.battleFieldId + 1).ToString() + " -";
        myMapIDPosition.ResetToBeginning();
        myMapNameString = DataManager.GetTextByStringId(BattleFieldReader.Data[BattleFieldHandler.myBattleField.battleFieldId]._nameStringID);
        // Starts empty because MyPlay appends the name one character at a time.
        myMapName.text = string.Empty;
        myThreeStarCondition.ResetToBeginning();
        myThreeStarScale.ResetToBeginning();

        // Refreshes the star data before the three condition texts are copied into this screen's
        // labels.
        BattleFieldHandler.myBattleField.myThreeStarSystem.UpdateData();
        for (int i = 0; i < 3; ++i) {
            myStarLabel[i].text = ThreeStarHandler.myThreeStarSystem.myStarLabel[i].text;
            myStarScale[i].ResetToBeginning();
        }

        myTweenAlpha.ResetToBeginning();
        myThreeStarMoveScale.ResetToBeginning();

        // Converts screen pixels to design-width units. For example, with a 1280 design width, a
        // 1920x1080 screen gives 0.667, so the target is about (-133, 320); Screen.height/2 is
        // integer division.
        float screenScale = (float)GameDefine._screenWidth / (float)Screen.width;
        myThreeStarMovePosition.to = new Vector3(-200.0f * screenScale, (Screen.height / 2) * screenScale - 40.0f, 0.0f);
        myThreeStarMovePosition.ResetToBeginning();

        myThreeStarMoveAlpha.ResetToBeginning();

        SendMessage("MyPlay");
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) == true) {
            CoroutineUtil._skip = true;
        }
    }

    IEnumerator MyPlay() {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f, true));
        myMapIDPosition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.8f, true));

        // Spreads 2.5 s over the name, capped at 0.1 s per character. Ten characters give 0.1 s
        // each and fifty give 0.05 s. An empty name gives infinity, which is capped, and the loop
        // then doesn't run.
        float waitTime = 2.5f / myMapNameString.Length;
        if (waitTime > 0.1f) {
            waitTime = 0.1f;
        }
        for (int i = 0; i < myMapNameString.Length; ++i) {
            myMapName.text += myMapNameString.Substring(i, 1);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(waitTime, true));
        }

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f, true));

        myThreeStarCondition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));
        myThreeStarScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        for (int i = 0; i < 3; ++i) {
            SoundHandler.PlaySystemSound("1004_Select", 1f, 1f);
            myStarScale[i].PlayForward();
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f, true));
        }

        // These waits use scaled game time, unlike the earlier real-time waits, so they depend on
        // Time.timeScale.
        yield return new WaitForSeconds(1.0f);
        myThreeStarMoveScale.PlayForward();
        myThreeStarMovePosition.PlayForward();
        myThreeStarMoveAlpha.PlayForward();
        myTweenAlpha.PlayForward();
        yield return new WaitForSeconds(0.5f);
        Close();
    }

    public void Open() {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Called automatically at the end of MyPlay; it moves the battlefield into Story_OP and opens
    /// the story before hiding the intro.
    /// </summary>
    public void Close() {
        DataCenterHandler.myDataCenter.CheckStory();
        BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.Story_OP;
        DataCenterHandler.myStory.Open(-1);
        this.gameObject.SetActive(false);
    }
}
