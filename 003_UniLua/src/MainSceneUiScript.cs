using UnityEngine;

/// <summary>
/// The main scene's screen.
/// </summary>
public class MainSceneUiScript : MonoBehaviour
{
}
