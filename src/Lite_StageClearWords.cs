/*
 * Flies in one stage-clear word. After myDelay real seconds, it rewinds and starts the move,
 * scaling-move, scale and fade tweens together. 0.4 s later it replays the light fade-out. The
 * class also runs in edit mode.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Lite_StageClearWords : MonoBehaviour
{
    public string mySymble;
    public float myDelay;
    public UIWidget myUIWidget;
    public TweenPosition myFlyMove;
    public TweenPosition myFlyScaleMove;
    public TweenScale myFlyScale;
    public TweenAlpha myTweenAlpha;
    public TweenAlpha myLightFadeOut;
    public UISprite mySprite;
    public UISprite myLightSprite;

    void Update()
    {
    }

    IEnumerator MyPlay()
    {
        myUIWidget.alpha = 0;

        // Waiting on realtimeSinceStartup keeps these delays running even while Time.timeScale is
        // 0.
        float fStart = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < fStart + myDelay)
            yield return null;

        myFlyMove.ResetToBeginning();
        myFlyScaleMove.ResetToBeginning();
        myFlyScale.ResetToBeginning();
        myTweenAlpha.ResetToBeginning();
        myLightFadeOut.ResetToBeginning();

        myFlyMove.PlayForward();
        // The scaling move aims halfway toward x 0 plus 50, at height 100. For example, from x 200
        // it goes to (150, 100).
        myFlyScaleMove.to = new Vector3(transform.localPosition.x / 2 + 50, 100, 0);
        myFlyScaleMove.PlayForward();
        myFlyScale.PlayForward();
        myTweenAlpha.PlayForward();

        fStart = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < fStart + 0.4f)
            yield return null;

        myLightFadeOut.ResetToBeginning();
        myLightFadeOut.PlayForward();
    }
}
