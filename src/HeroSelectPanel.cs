/*
 * Caches the player's owned hero ids and sizes the grid to that count on start and on enable. It
 * also maps a grid index back to a HeroInfo through the cached list.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSelectPanel : MonoBehaviour
{
    public GridFill grid;

    private List<int> m_heroIds = new List<int>();

	void Start ()
    {
        Refresh();
	}
	
	void Update ()
    {
	}

    void OnEnable()
    {
        Refresh();
    }

    private void Refresh()
    {
        m_heroIds = DataManager.playerInfo.GetOwnedHeroIds();
        grid.childCount =  m_heroIds.Count;
        grid.Refresh();
    }

    public HeroInfo GetHeroInfoByIndex(int index)
    {
        // An out-of-range index logs an error and returns null, so callers must handle a null
        // result.
        if (index >= m_heroIds.Count || index < 0)
        {
            Debug.LogError(string.Format("GetHeroInfoByIndex Error. index:{0}", index));
            return null;
        }

        return DataManager.playerInfo.GetHeroInfo(m_heroIds[index]);
    }
}
