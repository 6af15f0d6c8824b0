/*
 * Scene component that exposes a public DeleteMyNode entry point.
 */
using UnityEngine;


public class CutSceneDeleteObject : MonoBehaviour {

    public void DeleteMyNode()
    {
    }
}
