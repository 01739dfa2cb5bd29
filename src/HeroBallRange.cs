/*
 * Keeps the ball-range skill buff, which IniData zeroes, and the final range that CalculateData
 * copies from the hero table.
 */
using UnityEngine;

public class HeroBallRange
{
    public float hero_BallRange_Buff_Percent = 0f;
    public float hero_BallRange_Final = 0f;

    public void IniData()
    {
        hero_BallRange_Buff_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {
        hero_BallRange_Final = HeroLiteReader.Data[hero.id]._realBallRange;
    }
}
