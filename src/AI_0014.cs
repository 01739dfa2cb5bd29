/*
 * Runs a repeating hazard for the stage. Five seconds after it is enabled, it launches a poison
 * fog that tweens from above this object; after that, one fog follows every ten seconds. Every ten
 * seconds after Start, it spawns a randomized monster into each empty slot of its three-slot
 * array, and that monster paces back and forth inside the spawn area.
 */
using UnityEngine;

public class AI_0014 : MonoBehaviour
{
    public PoisionFog myOriginalPoisionFog;
    public Monster myOriginalMonster;
    public Monster[] myMonster = new Monster[3];
    public float time1;
    public float time2;
	// Use this for initialization

    void OnEnable()
    {
        time1 = Time.time;
    }

	void Start ()
    {
        time2 = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Time.time > time1 + 5f )
        {
            PoisionFog tmpPoisionFog = NGUITools.AddChild(BattleFieldHandler.myObjectContainer.gameObject, myOriginalPoisionFog.gameObject).GetComponent<PoisionFog>();
            tmpPoisionFog.myTweenPosition.from = transform.localPosition + new Vector3(0, 200, 0);
            tmpPoisionFog.myTweenPosition.to = new Vector3(transform.localPosition.x * -2, 400, 0);
            tmpPoisionFog.myTweenPosition.PlayForward();
            tmpPoisionFog.myTweenPosition.duration = 5f;
            // Setting time1 five seconds ahead means the next fog waits ten seconds in total (now
            // + 5 + 5), not five.
            time1 = Time.time + 5f;
        }

        if (Time.time > time2 + 10f)
        {
            for (int i = 0; i < 3; i++)
            {
                // A destroyed Unity object compares equal to null, so the slot of a killed monster
                // is refilled here.
                if (myMonster[i] == null)
                {
                    myMonster[i] = NGUITools.AddChild(BattleFieldHandler.myMonsterContainer.gameObject, myOriginalMonster.gameObject).GetComponent<Monster>();
                    // The integer Random.Range excludes its maximum, so ids run from 30 to 34, x
                    // from -250 to 249 and y from -100 to 299.
                    myMonster[i].id = Random.Range(30, 35);
                    myMonster[i].transform.localPosition = new Vector3(Random.Range(-250, 250), Random.Range(-100, 300), 0);
                    myMonster[i].LoadEditorData();
                    myMonster[i].LoadData();
                    myMonster[i].myMonster_Move.myMoveMode = EnumDefine.MoveMode.Walk_BackAndForth;
                    myMonster[i].myMonster_Move.posRangeX = new Vector2(-250, 250);
                    myMonster[i].myMonster_Move.posRangeY = new Vector2(-100, 300);
                    myMonster[i].myMonster_Move.myRelaxTime = 1f;
                }
            }
            time2 = Time.time;
        }

	}
}
