/*
 * Shows a question-mark icon over its object. Play sends PlayFaceIcon, which fades the icon in
 * while restarting a scale tween and a rotation tween. It holds for 1.5 seconds, then fades out
 * over 0.3 and hides it; this is the shortest hold of the icon scripts here. isRunning makes Play
 * do nothing during a run. Refresh hides the icon and clears the flag on start and on enable.
 */
using UnityEngine;
using System.Collections;

// 掛在Player4_HeadIcon上
public class Face_Question : MonoBehaviour
{
    public TweenAlpha myTweenAlpha;
    public TweenScale myHeartShake;
    public TweenRotation myHeartRotation;
    private bool isRunning;
    public float fScale = 0.4f;// 使用時設定1f
	
	void Start ()
    {
        transform.localScale = new Vector3(fScale, fScale, fScale);
        Refresh();
	}
	
	void Update ()
    {
        if (GMModel.GetKeyDown(KeyCode.F7))
        {
            Play();
        }
	}

    public void Play()
    {
        SendMessage("PlayFaceIcon");
    }

    void OnEnable()
    {
        Refresh();
    }

    void Refresh()
    {
        myTweenAlpha.gameObject.SetActive(false);
        isRunning = false;
    }

    // 頭上問號符號
    private IEnumerator PlayFaceIcon()
    {
        if (!isRunning)
        {
            isRunning = true;

            myTweenAlpha.gameObject.SetActive(true);
            myTweenAlpha.ResetToBeginning();
            myTweenAlpha.PlayForward();

            myHeartShake.ResetToBeginning();
            myHeartShake.PlayForward();

            myHeartRotation.ResetToBeginning();
            myHeartRotation.PlayForward();

            yield return new WaitForSeconds(1.5f);

            myTweenAlpha.PlayReverse();
            yield return new WaitForSeconds(0.3f);

            myTweenAlpha.gameObject.SetActive(false);
            isRunning = false;
        }
    }
}
