/*
 * Shows an angry icon over its object for a fixed time. Play sends PlayFaceIcon to this
 * GameObject, which fades the icon in and restarts its shake and colour tweens. It then holds for
 * 3 seconds and fades out over 0.3. isRunning makes Play calls during a run do nothing. Refresh
 * hides the icon and clears isRunning on start and on enable. Deactivating the object stops the
 * coroutine midway, which would otherwise leave isRunning stuck true.
 */
using UnityEngine;
using System.Collections;

//掛在對應Object上
public class Face_Angry : MonoBehaviour
{
    public TweenAlpha myTweenAlpha;
    public TweenScale myAngryShake;
    public TweenColor myAngryColor;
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

    // 頭上生氣符號
    private IEnumerator PlayFaceIcon()
    {
        if (!isRunning)
        {
            isRunning = true;

            myTweenAlpha.gameObject.SetActive(true);
            myTweenAlpha.ResetToBeginning();
            myTweenAlpha.PlayForward();

            myAngryShake.ResetToBeginning();
            myAngryShake.PlayForward();

            myAngryColor.ResetToBeginning();
            myAngryColor.PlayForward();

            yield return new WaitForSeconds(3f);

            myTweenAlpha.PlayReverse();
            yield return new WaitForSeconds(0.3f);

            myTweenAlpha.gameObject.SetActive(false);
            isRunning = false;
        }
    }
}
