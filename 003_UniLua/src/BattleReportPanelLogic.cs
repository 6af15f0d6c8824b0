using UnityEngine;

/// <summary>
/// The layout of a battle report panel: a title, a list of report rows in a recycled scroll list,
/// and the notice shown when there is no record; the report panels fill it.
/// </summary>
public class BattleReportPanelLogic : MonoBehaviour
{
    public UILabel FightRecordLabel;
    public UILabel NoFightRecordLabel;
    public GameObject BackBtn;
    public GameObject ReportNode;
    public GameObject Notice;

    protected UIDraggablePanelEx m_DraggablePanel;
    protected GameObject m_ReportItemPrefab;
}
