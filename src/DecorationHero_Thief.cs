/*
 * Animates a decorative thief sprite that reacts to taps. Each tap increments shakeTimes. Whenever
 * isReady is set, Update sends BigShake if taps are pending, and otherwise Idle with 95% odds or
 * SmallShake with 5%. Every coroutine sets isReady back to true at its end, so only one animation
 * runs at a time. Idle sways the sprite using real-time waits and may show the no-words icon.
 * BigShake shows the tears icon and repeats its inner loop once per pending tap.
 */
using UnityEngine;
using System.Collections;

// 封面 - 小偷偷東西
public class DecorationHero_Thief : MonoBehaviour
{
    public UISprite myUISprite;
    public Face_NoWords myFace_NoWords;
    public Face_Tears myFace_Tears;
    private bool isReady;
    private int shakeTimes;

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
        // Pending taps are cleared on enable, so taps made before a disable never trigger a
        // BigShake.
        shakeTimes = 0;
    }

    void Update()
    {
        if (isReady)
        {
            isReady = false;

            if (shakeTimes > 0)
            {
                SendMessage("BigShake");
            }
            else
            {
                // random is 0 to 99, so values 0–94 (95 values) pick Idle and 95–99 pick
                // SmallShake.
                int random = Random.Range(0, 100);
                if (random < 95)
                    SendMessage("Idle");
                else
                    SendMessage("SmallShake");
            }
        }
    }

    void OnClick()
    {
        shakeTimes++;
    }

    /// <summary>
    /// Picks the plain face with 80% odds and Thief_S_1 with 20%. Idle calls this at the start and
    /// at the midpoint of each sway.
    /// </summary>
    private void ChangeFace()
    {
        if (Random.Range(0, 100) < 80)
            myUISprite.spriteName = "Thief";
        else
            myUISprite.spriteName = "Thief_S_1";
    }

    private IEnumerator Idle()
    {
        if (Random.Range(0, 100) < 10)
        {
            myFace_NoWords.Play();
        }

        ChangeFace();
        // The sway rotates out to -3 degrees, back through 0 to +3, and back to 0, taking 0.7
        // seconds of real time in total.
        myUISprite.transform.localEulerAngles = new Vector3(0, 0, -1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.05f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, -2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.07f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, -3);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, -2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.07f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, -1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.05f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 0);
        ChangeFace();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.02f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.05f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.07f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 3);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.07f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.05f, true));

        myUISprite.transform.localEulerAngles = new Vector3(0, 0, 0);

        isReady = true;
        CoroutineUtil._skip = false;
    }

    private IEnumerator SmallShake()
    {
        SoundHandler.PlayEffectSound("1555_ThiefHurt", 0.3f, 1f);
        myUISprite.spriteName = "Thief_S_0";
        yield return new WaitForSeconds(0.1f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_2";
        yield return new WaitForSeconds(0.1f);

        myUISprite.spriteName = "Thief_S_1";
        // Toggles the horizontal flip, so each small shake leaves the thief facing the other way
        // until the next small shake.
        myUISprite.flip = (myUISprite.flip == UIBasicSprite.Flip.Horizontally) 
            ? UIBasicSprite.Flip.Nothing : UIBasicSprite.Flip.Horizontally;
        
        yield return new WaitForSeconds(0.1f);
        isReady = true;
    }

    private IEnumerator BigShake()
    {
        myFace_Tears.Play();

        SoundHandler.PlayEffectSound("1555_ThiefHurt", 0.5f, 1f);
        myUISprite.spriteName = "Thief_S_0";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.05f);

        myUISprite.spriteName = "Thief_S_2";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.05f);

        // shakeTimes is reread on each pass, so taps made during the loop add more cycles. Three
        // taps give three 0.2-second cycles.
        for (int i = 0; i < shakeTimes; i++)
        {
            myUISprite.spriteName = "Thief_B_0";
            yield return new WaitForSeconds(0.07f);

            myUISprite.spriteName = "Thief_B_1";
            yield return new WaitForSeconds(0.03f);

            myUISprite.spriteName = "Thief_B_2";
            yield return new WaitForSeconds(0.07f);

            myUISprite.spriteName = "Thief_B_1";
            yield return new WaitForSeconds(0.03f);
        }
        // Reset after the loop: taps landing between the last cycle and this line are dropped.
        // Taps made during the tail frames below queue another BigShake.
        shakeTimes = 0;

        myUISprite.spriteName = "Thief_S_0";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.05f);

        myUISprite.spriteName = "Thief_S_2";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.05f);

        myUISprite.spriteName = "Thief_S_0";
        yield return new WaitForSeconds(0.07f);

        myUISprite.spriteName = "Thief_S_1";
        yield return new WaitForSeconds(0.05f);

        isReady = true;
    }
}
