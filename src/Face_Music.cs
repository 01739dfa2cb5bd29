/*
 * Shows a music-note icon over its object. Play sends PlayFaceIcon, which fades the icon in and
 * restarts separate X and Y position tweens so the note moves along both axes. It holds for 4
 * seconds, then fades out over 0.3 and hides it. isRunning blocks overlapping runs. Refresh hides
 * the icon and clears the flag on start and on enable.
 */
using UnityEngine;
using System.Collections;

// 掛在對應Object上
public class Face_Music : MonoBehaviour
{
    public TweenAlpha myTweenAlpha;
    public TweenPosition myIconPositionX;
    public TweenPosition myIconPositionY;
    private bool isRunning;
    public float fScale = 0.4f;// 使用時設定1f
	
	void Start ()
    {
        // fScale scales the whole icon uniformly; the default of 0.4 draws it at 40% size.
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

    // 頭上音符符號
    private IEnumerator PlayFaceIcon()
    {
        if (!isRunning)
        {
            isRunning = true;

            myTweenAlpha.gameObject.SetActive(true);
            myTweenAlpha.ResetToBeginning();
            myTweenAlpha.PlayForward();

            myIconPositionX.ResetToBeginning();
            myIconPositionX.PlayForward();

            myIconPositionY.ResetToBeginning();
            myIconPositionY.PlayForward();

            yield return new WaitForSeconds(4.0f);

            myTweenAlpha.PlayReverse();
            yield return new WaitForSeconds(0.3f);

            myTweenAlpha.gameObject.SetActive(false);
            isRunning = false;
        }
    }
}
