/*
 * Holds one Bezier node and its control point, either as two Vector3 values or as two GameObjects
 * placed at those values.
 */
using UnityEngine;

public class BezierNodePair
{
    public UnityEngine.GameObject NodeGo;
    public UnityEngine.GameObject CtrlGO;

    public Vector3 NodePt = new Vector3(0, 0, 0);
    public Vector3 CtrlPt=new Vector3(0,0,0);
    public BezierNodePair(Vector3 node, Vector3 ctrl)
    {
        NodePt = node;
        CtrlPt = ctrl;
    }

    /// <summary>
    /// NodePt and CtrlPt still hold their zero initializers here, so both objects are placed at
    /// local origin.
    /// </summary>
    public BezierNodePair(GameObject nodeGO,GameObject ctrlGO)
    {
        NodeGo=nodeGO;
        NodeGo.transform.localPosition = NodePt;
        CtrlGO = ctrlGO;
        CtrlGO.transform.localPosition = CtrlPt;
    }
}
