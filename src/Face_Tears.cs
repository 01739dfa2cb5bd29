/*
 * Shows a tears icon over its object. Play sends PlayFaceIcon, which fades the icon in and
 * restarts a rotation tween, holds for 3 seconds, then fades out over 0.3 and hides it.
 * DecorationHero_Thief plays this icon at the start of every BigShake. isRunning makes a second
 * call within the 3.3 seconds do nothing, so rapid big shakes show a single icon.
 */
using UnityEngine;
using System.Collections;

// 掛在對應Object上
public class Face_Tears : MonoBehaviour
{
    public TweenAlpha myTweenAlpha;
    public TweenRotation myIconRotation;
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

    // 頭上哭泣符號
    private IEnumerator PlayFaceIcon()
    {
        if (!isRunning)
        {
            isRunning = true;

            myTweenAlpha.gameObject.SetActive(true);
            myTweenAlpha.ResetToBeginning();
            myTweenAlpha.PlayForward();

            myIconRotation.ResetToBeginning();
            myIconRotation.PlayForward();

            yield return new WaitForSeconds(3f);

            myTweenAlpha.PlayReverse();
            yield return new WaitForSeconds(0.3f);

            myTweenAlpha.gameObject.SetActive(false);
            isRunning = false;
        }
    }
}
