/*
 * A hero decoration that slashes on clicks and keeps a combo count, shown as floating numbers.
 * Update runs a booked click as CountSlash once CanSlash allows it. When nothing is booked and the
 * hero is ready, Update plays a single automatic slash after 10 s without one, which also resets
 * the combo; otherwise it plays Idle. Slash raises count, reuses ten label-and-tween slots for the
 * numbers, and stops a batch at each multiple of 100 to show a milestone message. At 10000 or more
 * it plays the long Relax and reports an achievement. The combo speeds up as count grows, and the
 * linked ice decoration's isHeroSlash flag is set at each hundred and cleared by the automatic
 * slash.
 */
using UnityEngine;
using System.Collections;

public class DecorationHero_Hero : MonoBehaviour
{
    public UISprite myUISprite;
    public UILabel[] myUILabel = new UILabel[10];
    public TweenScale[] myTweenScale = new TweenScale[10];
    public TweenAlpha[] myTweenAlpha = new TweenAlpha[10];
    public TweenPosition[] myTweenPosition = new TweenPosition[10];
    public DecorationHero_Ice myIce;

    public int count;//紀錄劃了幾下，計算並且顯示在螢幕上
    
    bool isReady;//用來判斷是否可以進行一個動作
    bool isBooking;//點擊時設為true，等待下一次斬擊

    //以下為暴擊連擊速度控制
    float clickTime;//紀錄當前點到的時間
    float slashTime;//紀錄當前演出音效的時間，避免聲音太多太亂
    // Use this for initialization
    void Start()
    {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    void Refresh()
    {
        isReady = true;
        count = 0;
        clickTime = 0;
        slashTime = 0;
        isBooking = false;
        myUISprite.depth = 12000 - (int)this.transform.localPosition.y;
    }


    void Update()
    {
        if (isBooking)
        {
            if (CanSlash())
            {
                CountSlash();
            }
        }
        else
        {
            if (isReady)
            {
                // clickTime is set by every slash, so this automatic slash comes only after 10 s
                // without one, and it restarts count at 0.
                if (Time.time > clickTime + 10f)
                {
                    isReady = false;
                    count = 0;
                    SendMessage("Slash", 1);
                    clickTime = Time.time;
                    if (myIce != null)
                    {
                        myIce.isHeroSlash = false;
                    }
                }
                else
                {
                    isReady = false;
                    SendMessage("Idle");
                }
            }
        }
        // Pressing F8, as read through GMModel, adds 1000 to the combo count.
        if (GMModel.GetKeyDown(KeyCode.F8))
        {
            count += 1000;
        }
    }
    void OnClick()
    {
        // Raises the shared CoroutineUtil._skip flag. Idle and Relax clear it when they end.
        CoroutineUtil._skip = true;
        isBooking = true;
    }

    bool CanSlash()
    {
        // The cooldown is 0.3 - count/10 s: 0.2 s at count 1, and 0 or less from count 3. After
        // that, a booked click fires as soon as isReady is set.
        if (Time.time > clickTime + 0.3f - count / 10f && isReady)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void CountSlash()
    {
        clickTime = Time.time;
        // The batch size grows with the combo: counts 0 to 19 give 1 slash, 20 to 39 give 2, and
        // 200 gives 11.
        int tmpCount = 1 + count / 20;
        isReady = false;
        isBooking = false;
        SendMessage("Slash", tmpCount);
    }

    IEnumerator Idle()
    {
        if (count > 100)
        {
            // Above 100, the gasp gets louder and lower with the count. At count 1500 the volume
            // is 0.45 and the pitch is picked from 0.97 to 1.02.
            float pitchScale = 1f - count / 50000f;
            SoundHandler.PlayEffectSound("1554_Gasp",
                0.25f + count / 7500f,
                UnityEngine.Random.Range(pitchScale, pitchScale + 0.05f));
        }
        myUISprite.spriteName = "Hero_0";
        myUISprite.SetDimensions(256, 255);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        myUISprite.SetDimensions(256, 254);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        myUISprite.SetDimensions(256, 253);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        myUISprite.SetDimensions(256, 254);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        myUISprite.SetDimensions(256, 255);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        myUISprite.SetDimensions(256, 256);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f, true));

        isReady = true;
        CoroutineUtil._skip = false;
    }

    IEnumerator Relax()
    {
        myUISprite.spriteName = "Hero_2";
        // 100 cycles of six 0.2 s steps take 120 s, with the volume fading from 1 to 0.01.
        for (int i = 0; i < 100; i++)
        {
            float soundScale = 1f - i / 100f;
            SoundHandler.PlayEffectSound("1554_Gasp", soundScale, UnityEngine.Random.Range(0.8f, 0.85f));
            myUISprite.SetDimensions(256, 255);

            yield return new WaitForSeconds(0.2f);
            myUISprite.SetDimensions(256, 253);

            yield return new WaitForSeconds(0.2f);
            myUISprite.SetDimensions(256, 252);

            yield return new WaitForSeconds(0.2f);
            myUISprite.SetDimensions(256, 253);

            yield return new WaitForSeconds(0.2f);
            myUISprite.SetDimensions(256, 254);

            yield return new WaitForSeconds(0.2f);
            myUISprite.SetDimensions(256, 256);

            yield return new WaitForSeconds(0.2f);
        }
        // Only the end of Relax resets count and isReady after the 10000 milestone.
        count = 0;
        isReady = true;
        CoroutineUtil._skip = false;
    }

    IEnumerator Slash(int tmpCount)
    {
        // The frame delay is 0.1 - tmpCount/100, with a floor of 0.016. tmpCount 5 gives 0.05, and
        // 9 or more hit the floor.
        float delayTime = 0.1f - tmpCount / 100f;
        if (delayTime <= 0.016f)
        {
            delayTime = 0.016f;
        }
        for (int i = 0; i < tmpCount; i++)
        {
            // Plays at most one slash sound every 0.07 s, however many slashes a batch makes.
            if (Time.time > slashTime + 0.07f)
            {
                slashTime = Time.time;
                SoundHandler.PlayEffectSound("1552_Slash", 1f, 1f);
            }
            count++;
            int posX = UnityEngine.Random.Range(-50, 50);
            int posY = UnityEngine.Random.Range(-25, 25);
            // The ten slots are reused in turn by count % 10, and a depth of 11300 + count draws
            // newer numbers over older ones.
            int tmpID = count % 10;
            myUILabel[tmpID].depth = 11300 + count;
            myUILabel[tmpID].text = count.ToString();
            myTweenScale[tmpID].ResetToBeginning();
            myTweenScale[tmpID].PlayForward();
            myTweenPosition[tmpID].from = new Vector3(posX, posY, 0);
            myTweenPosition[tmpID].to = new Vector3(posX, posY + 50, 0);
            myTweenAlpha[tmpID].ResetToBeginning();
            myTweenAlpha[tmpID].PlayForward();
            myTweenPosition[tmpID].ResetToBeginning();
            myTweenPosition[tmpID].PlayForward();
            // A hundred ends the batch early, and its remaining slashes are dropped. The milestone
            // label gets a larger font, 36 + count/200 (41 at count 1000), and a magenta-red
            // gradient.
            if (count % 100 == 0)
            {
                if (myIce != null)
                {
                    myIce.isHeroSlash = true;
                }
                myUILabel[tmpID].depth += 100;
                myUILabel[tmpID].fontSize = 36 + count / 200;
                myUILabel[tmpID].gradientTop = new Color(1, 0, 1);
                myUILabel[tmpID].gradientBottom = new Color(1, 0, 0);
                break;
            }
            else
            {
                myUILabel[tmpID].fontSize = 24;
                myUILabel[tmpID].gradientTop = new Color(1, 1, 0);
                myUILabel[tmpID].gradientBottom = new Color(1, 0.5f, 0);
            }
            // Only the first 30 slashes of a batch animate and wait. Any later ones in the same
            // batch run in the same frame.
            if (i < 30)
            {
                myUISprite.spriteName = "Hero_1";
                yield return new WaitForSeconds(delayTime);
                myUISprite.spriteName = "Hero_2";
                yield return new WaitForSeconds(delayTime);
                myUISprite.spriteName = "Hero_0";
                yield return new WaitForSeconds(delayTime);
            }
        }
        // Messages show at 100, 300, 1000 and 3000. Any multiple of 100 that is 10000 or more
        // starts Relax instead of setting isReady, so the hero stays busy until Relax ends.
        if (count % 100 == 0)
        {
            if (count == 100)
            {
                SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(586), false);
                isReady = true;
            }
            else if (count == 300)
            {
                SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(587), false);
                isReady = true;
            }
            else if (count == 1000)
            {
                SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(588), false);
                isReady = true;
            }
            else if (count == 3000)
            {
                SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(589), false);
                isReady = true;
            }
            else if (count >= 10000)
            {
                SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(590), false);
                SendMessage("Relax");
                SelfGameService.Instance.ReportProgress(AchievementType.GodSword, 100);
            }
            else
            {
                isReady = true;
            }
        }
        else
        {
            isReady = true;
        }
    }
}
