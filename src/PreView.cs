/*
 * Handles clicks on the preview element, ignoring them after a lost battle. In PreView state,
 * Switch moves the battlefield to PickUp and opens it. Otherwise the click goes to
 * myPickUp.Switch.
 */
using UnityEngine;

public class PreView : MonoBehaviour {
    public PickUp myPickUp;

    void OnClick() {
        if (BattleFieldHandler.myBattleField.myState != EnumDefine.BattleFieldState.BattleResultLose) {
            if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.PreView) {
                Switch();
            }
            else {
                myPickUp.Switch();
            }
        }
    }

    public void Open() {
        this.gameObject.SetActive(true);
    }

    public void Close() {
        this.gameObject.SetActive(false);
    }

    public void Switch() {
        BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.PickUp;
        myPickUp.Open();
    }
}
