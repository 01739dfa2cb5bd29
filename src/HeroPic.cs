/*
 * Shows a hero's full-body texture from Resources/Textures/Character and moves it by a fixed
 * offset for certain sprite names. SetCurrentHeroId picks the hero, and Refresh loads the texture
 * and places it. Awake stores the starting position so that offsets are added to it rather than
 * stacked.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroPic : MonoBehaviour {

    static Dictionary<string, int> hu;
    
    private UITexture m_heroPic;
    private HeroInfo m_heroInfo = new HeroInfo();

    private Vector3 m_heroSourcePosition = new Vector3();

    private void Awake()
    {
        m_heroPic = GetComponent<UITexture>();
        // Stored once, so repeated Refresh calls always offset from the same point.
        m_heroSourcePosition = this.m_heroPic.gameObject.transform.localPosition;

    }
    
    void Start()
    {


    }
    void Update()
    {


    }

    public void SetCurrentHeroId(int heroId)
    {
        m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroId);
    }

    public void Refresh()
    {
        string picSpriteName = m_heroInfo.GetSpriteName();
        Texture2D texture = Resources.Load(string.Format("Textures/Character/{0}", picSpriteName)) as Texture2D;
        m_heroPic.mainTexture = texture;

        SetHeroPicPosition();
    }

    private void SetHeroPicPosition()
    {
        float correctionValueOfX = 0.0f;
        float correctionValueOfY = 0.0f;
        // Sprite names not listed keep a zero offset. For example, "God" is moved up 250 and
        // "Glass" right 60.
        switch (m_heroInfo.GetSpriteName())
        {
            case "Thief":
                correctionValueOfY = 100;
                break;
            case "IceQueen":
                correctionValueOfY = -50;
                break;
            case "Hero":
                correctionValueOfY = -50;
                break;
            case "God":
                correctionValueOfY = 250;
                break;
            case "Glass":
                correctionValueOfX = 60;
                break;
        }
        m_heroPic.transform.localPosition = m_heroSourcePosition + new Vector3(correctionValueOfX, correctionValueOfY);
    }
}
