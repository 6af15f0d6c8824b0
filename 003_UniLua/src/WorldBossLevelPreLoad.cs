/*
 * Adds a first step to the silent load: every hero in the role system's hero list loads one per
 * frame, then the base monster loading runs and is waited on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossLevelPreLoad : NormalLevelPreLoad
{
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    public override IEnumerator SilentLoad()
    {
        //load role
        foreach(Cmd.Hero_Response _Response in Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mAllheroList.list)
        {
            // Hero ids that are not combat actor keys fall back to the player's role data in
            // LoadPlayer.
            LoadPlayer(_Response.herotid);

            yield return null;
        }

        yield return StartCoroutine(base.SilentLoad());

        yield return null;
    }
}
