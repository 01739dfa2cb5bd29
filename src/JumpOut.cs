/*
 * On Awake, registers this instance as the shared BattleFieldHandler.myJumpOut reference.
 */
using UnityEngine;

public class JumpOut : MonoBehaviour
{
    void Awake()
    {
        BattleFieldHandler.myJumpOut = this;
    }
}
