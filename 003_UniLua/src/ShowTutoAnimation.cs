using UnityEngine;

public delegate void delEventFinished();

/// <summary>
/// The tutorial's animation panel (UiPrefabName.ShowTutoAnimation); nothing here shows it yet.
/// </summary>
public class ShowTutoAnimation : MonoBehaviour
{
}
