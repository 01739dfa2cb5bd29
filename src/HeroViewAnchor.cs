/*
 * A slot in the drag view that shows, through HeroPic, the owned hero at its inherited
 * m_hangerIndex. It reloads on init and when the base class's animation finishes.
 */
using UnityEngine;

public class HeroViewAnchor : DragViewAnchor
{

    protected override void OnInit(int currentIndex, int hangerIndex)
    {
        LoadData();
    }
    public HeroPage heroPage;
    public HeroPic heroPic;
    private int m_heroId;

    void Start()
    {

    }
    void Update()
    {

    }

    private void LoadData()
    {
        m_heroId = DataManager.playerInfo.GetOwnedHeroIdByIndex(m_hangerIndex);

        this.heroPic.SetCurrentHeroId(m_heroId);
        this.heroPic.Refresh();
    }

    protected override void OnAnimeFinishEnd()
    {
        LoadData();
    }
}
