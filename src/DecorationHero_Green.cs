/*
 * A decoration whose Update starts a new coroutine through SendMessage each time isReady is set. A
 * click books a Watering next; otherwise Watering is picked 5% of the time and Idle 95%. Idle
 * squashes the sprite's height from 256 down to 253 and back over 1.2 realtime seconds. Watering
 * plays a sound, a music face and a four-frame loop. The Fire decoration starts FireFighting
 * through SendMessage. FireFighting does not touch isReady, so it runs alongside the normal Idle
 * and Watering loop.
 */
using UnityEngine;
using System.Collections;

public class DecorationHero_Green : MonoBehaviour {

    public UISprite myUISprite;

    public Face_Exclamation myFace_Exclamation;
    public Face_Music myFace_Music;


    bool isReady;
    bool isBooking;
	// Use this for initialization
	void Start () {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

	void Refresh ()
    {
        isReady = true;
        isBooking = false;
        myUISprite.depth= 12000 - (int)this.transform.localPosition.y;
    }

    void Update()
    {
        if (isReady)
        {
            isReady = false;
            // The int range is 0 to 99, so values 0 to 94 pick Idle, a 95% chance.
            int tmpInt = Random.Range(0, 100);
            // A click-booked Watering wins over the random pick and is consumed here.
            if(isBooking)
            {
                isBooking = false;
                SendMessage("Watering");
            }
            else if (tmpInt<95)
            {
                SendMessage("Idle");
            }
            else
            {
                SendMessage("Watering");
            }
            
        }
    }


    void OnClick()
    {
        isBooking = true;
    }

    IEnumerator Idle()
    {
        myUISprite.spriteName = "Carpenter";
        // Only the height changes, with the width fixed at 256, which gives a short squash. It
        // ends back at 256.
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
        // Clears the shared skip flag after setting isReady again.
        CoroutineUtil._skip = false;
    }

    IEnumerator Watering()
    {
        SoundHandler.PlayEffectSound("1553_Watering", 1f, 1f);
        myFace_Music.Play();
        // Two loops of four 0.2 s frames, so 1.6 s.
        for (int i = 0; i < 2; i++)
        {
            myUISprite.spriteName = "Carpenter_0";
            yield return new WaitForSeconds(0.2f);
            myUISprite.spriteName = "Carpenter_1";
            yield return new WaitForSeconds(0.2f);
            myUISprite.spriteName = "Carpenter_2";
            yield return new WaitForSeconds(0.2f);
            myUISprite.spriteName = "Carpenter_1";
            yield return new WaitForSeconds(0.2f);
        }
        isReady = true;
    }

    IEnumerator FireFighting()
    {
        myFace_Exclamation.Play();
        yield return new WaitForSeconds(0.5f);
        myUISprite.flip = UIBasicSprite.Flip.Horizontally;
        // The sprite faces the other way and draws 1000 depth higher for the spray. Both are
        // undone at the end.
        myUISprite.depth += 1000;

        
        // Four loops of four 0.1 s frames, so 1.6 s.
        for (int i = 0; i < 4; i++)
        {
            myUISprite.spriteName = "Carpenter_0";
            yield return new WaitForSeconds(0.1f);
            myUISprite.spriteName = "Carpenter_1";
            yield return new WaitForSeconds(0.1f);
            myUISprite.spriteName = "Carpenter_2";
            yield return new WaitForSeconds(0.1f);
            myUISprite.spriteName = "Carpenter_1";
            yield return new WaitForSeconds(0.1f);

        }
        myUISprite.depth -= 1000;
        myUISprite.flip = UIBasicSprite.Flip.Nothing;
    }
}
