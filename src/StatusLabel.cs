/*
 * Holds the label that Lite_BattleResult fills with stat bonus text on each spawned copy.
 */
using UnityEngine;

public class StatusLabel : MonoBehaviour
{
    public UILabel myUILabel;
}
