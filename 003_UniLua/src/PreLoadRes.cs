/*
 * Picks a preload component by combat mode and runs its coroutines. Arcade and WorldBoss use
 * WorldBossLevelPreLoad, and every other mode uses NormalLevelPreLoad. s_PreLoad is cleared here
 * and set true by the PreLoad coroutine when it finishes.
 */
using UnityEngine;

public class PreLoadRes : BaseMonoMG<PreLoadRes>
{
    public static bool s_PreLoad = false;
    private NormalLevelPreLoad m_PreLoadImpl;

    void Start()
    {
        DontDestroyOnLoad(this);
    }

    void SetImpl()
    {
        s_PreLoad = false;
        // Each call creates a new "PreLoad" object for the chosen component.
        GameObject go = new GameObject("PreLoad");

        switch (Singleton<DataCenter>.Ins.m_CombatData.m_Mode)
        {
            case LevelMode.Arcade:
            case LevelMode.WorldBoss:
                m_PreLoadImpl = go.AddComponent<WorldBossLevelPreLoad>();
                break;

            default:
                m_PreLoadImpl = go.AddComponent<NormalLevelPreLoad>();
                break;
        }
    }
    public void PreLoad()
    {
        SetImpl();

        m_PreLoadImpl.StartCoroutine("PreLoad");
    }
    /// <summary>
    /// PreLoad must have run first, since only SetImpl assigns m_PreLoadImpl.
    /// </summary>
    public void SilentLoad()
    {
        m_PreLoadImpl.StartCoroutine("SilentLoad");
    }
}
