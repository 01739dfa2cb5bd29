/*
 * A fire-girl decoration whose Update starts either Idle or GirlOnFire through SendMessage
 * whenever isReady is set. Each coroutine sets isReady again when it ends. The first two clicks
 * play a question face and then an angry face. The third click books the fire sequence, which
 * plays particles and sound. If the Green decoration is active, it is sent FireFighting and the
 * fire lasts a fixed time; otherwise the fire lasts up to 10 realtime seconds, or until more than
 * ten clicks skip it. AngryCount and isBooking carry the click state, and the static
 * CoroutineUtil._skip flag is shared with the other decorations.
 */
using UnityEngine;
using System.Collections;

public class DecorationHero_Fire : MonoBehaviour
{

    public UISprite myUISprite;
    public ParticleSystem myFire;
    public TweenScale myTweenScale;
    public DecorationHero_Green myGreen;
    public AudioSource myAudioFire;
    public Face_Question myFace_Question;
    public Face_Angry myFace_Angry;


    bool isReady;
    public int AngryCount;
    bool isBooking;
    bool mySkip;
    // Use this for initialization
    void Start()
    {
        SoundHandler.ModifyVolume(myAudioFire);
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    void Refresh()
    {
        AngryCount = 0;
        isReady = true;
        isBooking = false;
        myUISprite.depth = 12000 - (int)this.transform.localPosition.y;
        // Scales the particle object uniformly by GameDefine._ParticleScale.
        myFire.transform.localScale = new Vector3(GameDefine._ParticleScale, GameDefine._ParticleScale, GameDefine._ParticleScale);
    }

    void Update()
    {
        if (isReady)
        {
            isReady = false;
            // A booked fire takes priority and starts only at the next ready point, after the
            // current Idle ends.
            if (isBooking)
            {
                SendMessage("GirlOnFire");
            }
            else
            {
                SendMessage("Idle");
            }

        }
    }

    void OnClick()
    {
        // Every click counts. Only Refresh or the end of GirlOnFire resets the count.
        AngryCount++;
        if (myFire.isPlaying)
        {
            // During the fire, clicks do nothing until AngryCount passes 10. From then on, mySkip
            // ends only the 10-second wait used when Green is inactive.
            if (AngryCount > 10)
            {
                mySkip = true;
            }
        }
        else
        {
            if (AngryCount > 2)
            {
                isBooking = true;
                // Raises the shared skip flag, which Idle and GirlOnFire clear again before
                // setting isReady.
                CoroutineUtil._skip = true;
            }
            else
            {
                PokeGirl();
            }
        }
    }

    IEnumerator Idle()
    {
        // The scale tween restarts only if it is not running, for example after GirlOnFire
        // disabled it.
        if (!myTweenScale.isActiveAndEnabled)
        {
            myTweenScale.PlayForward();
        }

        myUISprite.spriteName = "FireGirl_0";
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(Random.Range(1f,3f), true));

        myUISprite.spriteName = "FireGirl_1";

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(Random.Range(1f, 3f), true));
        CoroutineUtil._skip = false;
        isReady = true;

    }

    public void PokeGirl()
    {
        // Reacts only to counts 1 and 2. Any other count leaves the sprite unchanged.
        if (AngryCount == 1)
        {
            myTweenScale.ResetToBeginning();
            myUISprite.spriteName = "FireGirl_W_0";
            myFace_Question.Play();
        }
        else if (AngryCount == 2)
        {
            myTweenScale.ResetToBeginning();
            myUISprite.spriteName = "FireGirl_W_0";
            myFace_Angry.Play();
        }
    }

    IEnumerator GirlOnFire()
    {

        myTweenScale.ResetToBeginning();
        // Disabling the tween stops the idle pulse during the fire. The next Idle plays it again.
        this.myTweenScale.enabled = false;
        myUISprite.spriteName = "FireGirl_W_0";
        yield return new WaitForSeconds(1f);


        myFire.Play();
        myUISprite.spriteName = "FireGirl_W_1";
        myAudioFire.Play();
        myFace_Angry.Play();
        // With Green active the fire lasts 3 s. Green is started after 1 s and the ice sound plays
        // 1 s later.
        if (myGreen.gameObject.activeSelf)
        {
            yield return new WaitForSeconds(1f);
            myGreen.SendMessage("FireFighting");
            yield return new WaitForSeconds(1f);
            SoundHandler.PlayEffectSound("1528_Fire_Iced", 1f, 0.5f);
            yield return new WaitForSeconds(1f);
        }
        else
        {
            // This wait resets mySkip at its start, so clicks made before the fire cannot skip it.
            // It uses realtime, so Time.timeScale does not affect it.
            yield return StartCoroutine(WaitForRealSeconds(10f));
        }

        myAudioFire.Stop();
        myFire.Stop();
        yield return new WaitForSeconds(1f);
        myUISprite.spriteName = "FireGirl_W_0";
        yield return new WaitForSeconds(1f);
        myUISprite.spriteName = "FireGirl_0";
        CoroutineUtil._skip = false;
        isBooking = false;
        // Resetting AngryCount means the next clicks start over from the question face.
        AngryCount = 0;
        isReady = true;
    }
    public IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        mySkip = false;
        while (Time.realtimeSinceStartup < start + time && !mySkip)
        {
            yield return null;
        }
    }

}
