/*
 * Runs the lobby intro. On start it resets the house, trees and fires; a coroutine then zooms in,
 * sets off bombs and fires, shakes and collapses the house, and shows the localized logo and start
 * button. It finally records in PlayerPrefs that the intro finished once. OnClick reads that same
 * flag, so after one full playthrough a click loads the menu even while the intro replays; MySkip
 * loads it unconditionally.
 */
using UnityEngine;
using System.Collections;

public class Loby_Background : MonoBehaviour
{
    public UITexture myGround;
    public UISprite myHouseBefore;
    public UISprite myHouseAfter;
    public TweenPosition Logo;
    public UISprite myLogoWords;
    public UISprite[] myTrees = new UISprite[10];
    public ParticleSystem[] myBomb = new ParticleSystem[5];
    public ParticleSystem myOriginalBomb;
    public ParticleSystem[] myFire = new ParticleSystem[5];
    public TweenPosition mySmokePosition;
    public TweenPosition[] myFirePosition = new TweenPosition[5];
    public GameObject myStart;
    public TweenPosition myContainer;
    public BoxCollider[] myBoxCollider = new BoxCollider[5];
    public LobyFire[] myLobyFire = new LobyFire[5];
    public LobyFire[] myLobyBigFire = new LobyFire[3];
    public LobyFire[] myLobySmallFire = new LobyFire[4];
    public GameObject mySkip;

    /// <summary>
    /// 1 once the intro has completed on this device, 0 before; only 1 lets OnClick open the menu.
    /// </summary>
    private int isReady = 0;

	// Use this for initialization
	void Start()
    {
        SoundHandler.PlayBGMusic("Village", 0.2f);
        myHouseBefore.enabled = true;
        myHouseAfter.enabled = false;
        Refresh();
        SendMessage("PlayZoomIN");
        mySmokePosition.gameObject.SetActive(false);
        // Reading the saved flag here is what lets returning players click through the intro
        // before it ends.
        isReady = PlayerPrefs.GetInt("LobyPlayed", 0);
        SelfGameService.Instance.UserAuthenticate();
    }
	
	// Update is called once per frame
	void Update()
    {
		// F1 replays the intro and F2 resets the scene, through the same message paths Start uses.
		if(GMModel.GetKeyDown(KeyCode.F1))
        {
            SendMessage("PlayZoomIN");
        }

        if (GMModel.GetKeyDown(KeyCode.F2))
        {
            SendMessage("Refresh");
        }
    }

    private void Refresh()
    {
        myHouseBefore.MakePixelPerfect();
        myHouseBefore.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
        myHouseBefore.fillAmount = 1;
        myHouseBefore.enabled = true;
        myHouseAfter.enabled = false;
        // Indexes 0 and 1, the nearest tree pair, keep their set sprite and flip. Each other tree
        // gets a 50% chance of either sprite and, independently, of a horizontal flip.
        for (int i = 2; i < 10; i++)
        {
            int randomInt = Random.Range(0, 100);
            if (randomInt < 50)
                myTrees[i].spriteName = "Tree_L";
            else
                myTrees[i].spriteName = "Tree_R";
            randomInt = Random.Range(0, 100);
            if (randomInt < 50)
                myTrees[i].flip = UIBasicSprite.Flip.Horizontally;
            else
                myTrees[i].flip = UIBasicSprite.Flip.Nothing;
        }
        // Every lobby fire starts stopped, with its collider off, so none takes clicks until the
        // intro lights it.
        for (int i = 0; i < 5; i++)
        {
            myLobyFire[i].Stop();
        }
        for (int i = 0; i < 3; i++)
        {
            myLobyBigFire[i].Stop();
        }
        for (int i = 0; i < 4; i++)
        {
            myLobySmallFire[i].Stop();
        }
    }

    IEnumerator PlayZoomIN()
    {
        // 200 steps of ease-out: the first waits 1 second and the rest 0.025 seconds, about 6
        // seconds in all. The ground shrinks from 1140 toward 713 high and the house from 826
        // toward 516, following the cube and fifth power of the remaining fraction.
        float frames = 200;
        for (int i = 0; i < frames; i++)
        {
            myGround.height = (int)(427 * Mathf.Pow(1 - (i / frames), 3)) + 713;
            myHouseBefore.height = (int)(310 * Mathf.Pow(1 - (i / frames), 5)) + 516;
            for (int j = 0; j < 10; j++)
            {
                // Trees come in pairs, even index left and odd right, mirrored in x. Pair 0 has
                // offset 0 and only shrinks, while further pairs sit lower, larger and slide
                // outward. For j = 4, round 2: scale falls from 3.4 toward 2.4 and x moves from
                // -325 toward -1125.
                int round = j / 2;
                float frameEffect = Mathf.Pow(i / frames, 2 - round * 0.38f);
                float localScale = 1 + Mathf.Pow(1 - (i / frames), 3) + round * 0.7f;
                int position = round * 400;
                myTrees[j].transform.localScale = new UnityEngine.Vector3(localScale, localScale, 1);
                if (j % 2 == 0)
                {
                    myTrees[j].transform.localPosition = new UnityEngine.Vector3(-325 - (frameEffect * position), -460 - position - (frameEffect * position / 10), 0);
                }
                else
                {
                    myTrees[j].transform.localPosition = new UnityEngine.Vector3(325 + (frameEffect * position), -460 - position - (frameEffect * position / 10), 0);
                }
            }
            if (i == 0)
            {
                yield return new WaitForSeconds(1);
            }
            else
            {
                yield return new WaitForSeconds(0.025f);
            }
        }
        SoundHandler.PlayEffectSound("1559_Bomb", 1.0f, 1.0f);
        for (int i = 0; i < 5; i++)
        {
            myBomb[i].Play();
            yield return new WaitForSeconds(0.016f);
        }
        // The five fires light 0.2 seconds apart, each with its sound and collider enabled so it
        // can take clicks during the shake and collapse that follow.
        for (int i = 0; i < 5; i++)
        {
            myFire[i].Play();
            myLobyFire[i].myAudioSource.Play();
            myBoxCollider[i].enabled = true;
            yield return new WaitForSeconds(0.2f);
        }
        // The shake grows over about 5 seconds: horizontal jitter up to i/20, so 7.45 at the last
        // step, and upward lift up to i/30.
        for (int i = 0; i < 150; i++)
        {
            // Random.Range(-1, 2) with ints returns -1, 0 or 1, so the horizontal shake goes both
            // ways.
            myHouseBefore.transform.localPosition = new UnityEngine.Vector3((i / 20f) * UnityEngine.Random.Range(-1, 2), UnityEngine.Random.Range(0f, i / 30f), 0);
            yield return new WaitForSeconds(0.033f);
        }
        mySmokePosition.gameObject.SetActive(true);
        // The smoke sweeps from -(z/2 + 100) to z/2 + 100, where z is the house widget's drawn
        // right edge.
        mySmokePosition.from = new UnityEngine.Vector3(myHouseBefore.drawingDimensions.z * -0.5f - 100, 0, 0);
        mySmokePosition.to = new UnityEngine.Vector3(myHouseBefore.drawingDimensions.z * 0.5f + 100, 0, 0);
        mySmokePosition.ResetToBeginning();
        mySmokePosition.PlayForward();
        for (int i = 0; i < 5; i++)
        {
            myFirePosition[i].ResetToBeginning();
            myFirePosition[i].PlayForward();
        }
        SoundHandler.PlayEffectSound("1560_Collapse", 1.0f, 1.33f);
        // Collapse over 30 steps of 0.033 seconds: fill drops from 29/30 to 0 while the house
        // sinks by (30 - i)/30 of its drawn top edge. Small fires give way to big ones at steps 13
        // to 11, and myHouseAfter appears at step 10.
        for (int i = 29; i >= 0; i--)
        {
            if (i == 13)
            {
                myLobyBigFire[0].Play();
            }
            if (i == 12)
            {
                myLobyFire[0].Stop();
                myLobyFire[1].Stop();
                myLobyBigFire[1].Play();
            }
            if (i == 11)
            {
                myLobyFire[2].Stop();
                myLobyBigFire[2].Play();
            }
            if (i == 10)
            {
                myLobyFire[3].Stop();
                myLobyFire[4].Stop();
                myHouseAfter.enabled = true;
            }
            myHouseBefore.transform.localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(0, 3) - myHouseBefore.drawingDimensions.w * (30 - i) / 30f, 0);
            myHouseBefore.fillAmount = i / 30f;
            yield return new WaitForSeconds(0.033f);
        }
        myHouseBefore.enabled = false;
        // Ratio of the design width to the real screen width, turning screen pixels into UI units
        // for the logo, container and start button positions.
        float screenScale = (float)GameDefine._screenWidth / Screen.width;
        switch (DataManager.gameInfo.language)
        {
            case LanguageType.Traditional:
                myLogoWords.spriteName = "GameLogo_TW";
                break;
            case LanguageType.Simplified:
                myLogoWords.spriteName = "GameLogo_CN";
                break;
            // Any language without its own logo falls through to the English one.
            default:
            case LanguageType.English:
                myLogoWords.spriteName = "GameLogo_EN";
                break;
            case LanguageType.Japan:
                myLogoWords.spriteName = "GameLogo_JA";
                break;
        }
        Logo.to = new UnityEngine.Vector3(0, UnityEngine.Screen.height / 6f * screenScale, 0);
        Logo.gameObject.SetActive(true);
        myContainer.to = new UnityEngine.Vector3(0, UnityEngine.Screen.height * -0.5f * screenScale - 120, 0);
        myContainer.PlayForward();

        yield return new WaitForSeconds(1);
        SoundHandler.PlaySystemSound("1016_Evolve", 1.0f, 1.0f);
        mySmokePosition.enabled = false;
        myStart.transform.localPosition = new UnityEngine.Vector3(0, UnityEngine.Screen.height / -6f * screenScale, 0);
        myStart.SetActive(true);
        // Saved before the final fire effects, so the flag is kept even if the player leaves
        // during them.
        isReady = 1;
        PlayerPrefs.SetInt("LobyPlayed", isReady);
        mySkip.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            myLobySmallFire[i].Play();
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < 3; i++)
        {
            myLobyBigFire[i].Stop();
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void OnClick()
    {
        if (isReady == 1)
        {
            SoundHandler.PlaySystemSound("1026_NewHero", 1.0f, 1.0f);
            Application.LoadLevel("Lite_Menu");
        }
        else
        {
            SoundHandler.PlaySystemSound("1001_Click", 1.0f, 1.0f);
        }
    }

    public void MySkip()
    {
        SoundHandler.PlaySystemSound("1006_UIChange", 1.0f, 1.0f);
        Application.LoadLevel("Lite_Menu");
    }
}
