/*
 * Sizes the chapter grid to the chapter count from BattleFieldReader and rebuilds it on Start and
 * on every enable.
 */
using UnityEngine;
using Sylelia.Utils;

public class ChapterPanel : MonoBehaviour
{
    public GridFill m_grid;

    void Start()
    {
        CheckTool.IsParameterHasNull(this);


        m_grid.childCount = BattleFieldReader.GetChapterMaxCount();
        m_grid.Refresh();
    }

    void OnEnable()
    {
        m_grid.childCount = BattleFieldReader.GetChapterMaxCount();
        m_grid.Refresh();
    }

    void Update()
    {

    }

}
