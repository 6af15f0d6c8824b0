using UnityEngine;

/// <summary>The formation panel before a fight; the friend challenge goes on through mCallback.</summary>
public class EditYuanzhengRoleQueue : MonoBehaviour
{
    public Callback mCallback;
}
