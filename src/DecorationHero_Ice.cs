/*
 * Drives a looping idle animation for one decorative sprite. Update waits for isReady, then picks
 * one coroutine by name through SendMessage. Each coroutine swaps sprite frames on myUISprite and
 * sets isReady back to true when it ends, so only one animation runs at a time. A tap sets
 * isBooking, which forces the next pick to be WatchBook. isHeroSlash is set from outside and makes
 * KeepLookHero repeat. Start and OnEnable both reset the flags and the draw depth.
 */
using UnityEngine;
using System.Collections;

// 封面 冰裝飾
public class DecorationHero_Ice : MonoBehaviour
{
    public UISprite myUISprite;
    private bool isReady;
    public bool isHeroSlash;
    private bool isBooking;

    public Face_Heart myFace_Heart;

    void Start()
    {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    private void Refresh()
    {
        isReady = true;
        isHeroSlash = false;
        // Depth falls as local y rises, so lower sprites draw over higher ones. For example, y =
        // 100 gives depth 11900 and y = -50 gives 12050.
        myUISprite.depth = 12000 - (int)transform.localPosition.y;
    }

    void Update()
    {
        if (isReady)
        {
            isReady = false;
            int roll = Random.Range(0, 100);
            // A tap wins over isHeroSlash, which wins over the roll. roll is 0 to 99, so Idle gets
            // 90%, WatchBook 5% and LookHero 5%.
            if (isBooking)
            {
                SendMessage("WatchBook");
            }
            else if (isHeroSlash)
            {
                SendMessage("KeepLookHero");
            }
            else if (roll < 90)
            {
                SendMessage("Idle");
            }
            else if (roll < 95)
            {
                SendMessage("WatchBook");
            }
            else
            {
                SendMessage("LookHero");
            }
        }
    }

    void OnClick()
    {
        // Only marks the request; WatchBook starts on the next pick, after the running coroutine
        // sets isReady again.
        isBooking = true;
    }

    private IEnumerator WatchBook()
    {
        SoundHandler.PlayEffectSound("1550_FlipPage", 1f, 1f);
        myUISprite.spriteName = "Ice_B_0";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice_B_1";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice_B_2";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice_B_3";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice";

        isReady = true;
        // isBooking is cleared only here, so taps made during the book animation are absorbed into
        // this one run.
        isBooking = false;
    }

    private IEnumerator Idle()
    {
        myUISprite.spriteName = "Ice_I_0";
        if (!isBooking)
        {
            yield return new WaitForSeconds(Random.Range(0.3f, 1f));
        }

        myUISprite.spriteName = "Ice";
        // Checked again after the first wait, so a tap during that wait skips the remaining pause
        // and hands over to WatchBook sooner.
        if (!isBooking)
        {
            if (Random.Range(0, 100) < 10)
            {
                myFace_Heart.Play();
                yield return new WaitForSeconds(3f);
            }
            else
            {
                yield return new WaitForSeconds(Random.Range(0.3f, 1f));
            }
        }

        isReady = true;
    }

    private IEnumerator LookHero()
    {
        myUISprite.spriteName = "Ice_W_0";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice_W_1";
        yield return new WaitForSeconds(Random.Range(1f, 2f));

        myUISprite.spriteName = "Ice_W_0";
        yield return new WaitForSeconds(0.2f);

        myUISprite.spriteName = "Ice";

        isReady = true;
    }

    private IEnumerator KeepLookHero()
    {
        if (Random.Range(0, 100) < 10)
        {
            myFace_Heart.Play();
        }

        myUISprite.spriteName = "Ice_W_1";
        myUISprite.SetDimensions(256, 255);
        yield return new WaitForSeconds(0.3f);

        myUISprite.SetDimensions(256, 254);
        yield return new WaitForSeconds(0.3f);

        myUISprite.SetDimensions(256, 255);
        yield return new WaitForSeconds(0.3f);

        myUISprite.SetDimensions(256, 256);
        yield return new WaitForSeconds(0.3f);

        // One cycle shrinks the height by a pixel and back over 1.2 seconds, with a 10% chance of
        // a heart. It repeats for as long as isHeroSlash stays true.
        isReady = true;
    }
}
