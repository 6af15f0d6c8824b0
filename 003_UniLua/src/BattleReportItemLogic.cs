using UnityEngine;

/// <summary>One row of a battle report: its time and what happened.</summary>
public class BattleReportItemLogic : MonoBehaviour
{
    public UILabel TimeLabel;
    public UILabel DescLabel;
}
