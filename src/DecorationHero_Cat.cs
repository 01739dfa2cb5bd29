/*
 * A draggable cat decoration that plays a random idle animation and keeps its position and facing
 * in PlayerPrefs. Refresh loads the saved spot and flip and works out fScale, the ratio between
 * the design size and the real screen. Update starts the Idle coroutine through SendMessage
 * whenever isReady is set, and Idle sets it again when it ends, which makes a loop. While the cat
 * is pressed, Update moves it by the pointer's movement. Release clamps the position, resets the
 * depth and saves. A click sets isBooking, which cuts Idle's long wait short.
 */
using UnityEngine;
using System.Collections;

public class DecorationHero_Cat : MonoBehaviour
{
    public UISprite myUISprite;

    float screenAspect;
    float fScale;
    bool isReady;
    Vector2 mousePos;
    bool isBooking;
    bool m_bpress;
    bool isFlip;
    // Use this for initialization
    void Start()
    {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    void OnClick()
    {
        isBooking = true;
    }

    void Refresh()
    {
        isFlip = false;
        isReady = true;
        mousePos = new Vector2(0, 0);
        screenAspect = (float)Screen.width / (float)Screen.height;
        // 0.66667 is a 2:3 width-to-height ratio. Wider screens scale by height and narrower ones
        // by width, so 1080x1920 (0.5625) uses the width.
        if (screenAspect > 0.66667f)
        {
            //用高度當比較基準
            fScale = (float)GameDefine._screenHeight / (float)Screen.height;
        }
        else
        {
            //用寬度當比較基準
            fScale = (float)GameDefine._screenWidth / (float)Screen.width;
        }
        
        // 62 and 48 are used until a position has been saved.
        this.transform.localPosition = new Vector3(PlayerPrefs.GetInt("Cat_X", 62), PlayerPrefs.GetInt("Cat_Y", 48), 0);
        // Lower y draws in front: depth is 12000 - y, so y = 48 gives 11952.
        myUISprite.depth = 12000 - (int)this.transform.localPosition.y;
        if (PlayerPrefs.GetInt("Cat_isFlip", 0) == 0)
        {
            isFlip = false;
        }
        else
        {
            isFlip = true;
        }
        if (isFlip)
        {
            this.myUISprite.flip = UIBasicSprite.Flip.Horizontally;
        }
        else
        {
            this.myUISprite.flip = UIBasicSprite.Flip.Nothing;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(isReady)
        {
            isReady = false;
            SendMessage("Idle");
        }
        if (m_bpress)
        {
            // Old pointer position minus new, times fScale. If the pointer moves 10 px right with
            // fScale 2, diff.x is -20 and the cat moves 20 units right.
            Vector2 diff = (mousePos - new Vector2(Input.mousePosition.x, Input.mousePosition.y)) * fScale;
            // Storing the pointer each frame makes diff a per-frame change rather than the total
            // since the press.
            mousePos = Input.mousePosition;
            transform.localPosition -= new Vector3(diff.x, diff.y, 0);
        }
    }

    IEnumerator Idle()
    {
        // The int upper bound is exclusive, so this gives 1 to 4 two-frame cycles.
        int tmp = Random.Range(1, 5);
        for (int i = 0; i < tmp; i++)
        {
            myUISprite.spriteName = "Cat_1";
            yield return new WaitForSeconds(0.1f);
            myUISprite.spriteName = "Cat_2";
            yield return new WaitForSeconds(0.1f);
        }

        myUISprite.spriteName = "Cat_1";
        yield return new WaitForSeconds(0.2f);
        myUISprite.spriteName = "Cat_0";
        // 50 to 149 ticks of 0.1 s, about 5 to 15 s. isBooking is checked every tick, so a click
        // ends the wait within 0.1 s and is consumed.
        tmp = Random.Range(50, 150);
        for (int i = 0; i < tmp; i++)
        {
            if (isBooking)
            {
                isBooking = false;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        isReady = true;

    }

    void OnPress(bool bpress)
    {
        if (bpress)
        {
            mousePos = Input.mousePosition;
            m_bpress = bpress;
            // 12000 is at least the resting depth 12000 - y for any y of 0 or more, so a dragged
            // cat draws on top.
            myUISprite.depth = 12000;
        }
        else
        {
            m_bpress = bpress;
            // Clamping happens only on release, to x in [-270, 270] and y in [0, 520], so the cat
            // can leave these bounds during a drag.
            if(transform.localPosition.x < -270f)
            {
                transform.localPosition = new Vector3(-270f, transform.localPosition.y, 0);
            }
            if (transform.localPosition.x > 270f)
            {
                transform.localPosition = new Vector3(270f, transform.localPosition.y, 0);
            }
            if (transform.localPosition.y < 0)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 0, 0);
            }
            if (transform.localPosition.y > 520f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 520f, 0);
            }

            // The depth is worked out again from the clamped y, so a lower position draws in
            // front.
            myUISprite.depth = 12000 - (int)this.transform.localPosition.y;
            SaveData();
        }
    }

    void SaveData()
    {
        // The int cast drops fractions, so a reloaded position can differ by less than one unit.
        PlayerPrefs.SetInt("Cat_X", (int)this.transform.localPosition.x);
        PlayerPrefs.SetInt("Cat_Y", (int)this.transform.localPosition.y);
        if(isFlip)
        {
            PlayerPrefs.SetInt("Cat_isFlip", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Cat_isFlip", 0);
        }
    }

    /// <summary>
    /// Turns the facing around and saves it right away, along with the current position.
    /// </summary>
    public void ChangeSide()
    {
        if(!isFlip)
        {
            this.myUISprite.flip = UIBasicSprite.Flip.Horizontally;
        }
        else
        {
            this.myUISprite.flip = UIBasicSprite.Flip.Nothing;
        }
        isFlip = !isFlip;
        SaveData();
    }

}
