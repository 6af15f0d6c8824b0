using UnityEngine;

/// <summary>
/// The main scene's screen, shown once the role has entered the game; the game reaches it through
/// GlobalMG and the role system's data.
/// </summary>
public class MainSceneUiScript : MonoBehaviour
{
    void Awake()
    {
        Singleton<GlobalMG>.Ins.m_MainScene = this;
        Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mainscene = this;
    }
}
