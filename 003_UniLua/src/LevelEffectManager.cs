/*
 * Spawns effect prefabs at world positions and destroys each one after its lifetime runs out. The
 * instance is set in Start, so Ins is null until then. Lookup by id takes the effect name from the
 * story effect table and gives it a 60-second life.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 关卡特效管理器
/// </summary>
public class LevelEffectManager : MonoBehaviour
{
	static private LevelEffectManager instance;
	static public LevelEffectManager Ins
	{
		get
		{
			return instance;
		}
	}
	
	// 缓存已经播放出来的特效
	private List<LevelEffectGo> m_EffectGos = new List<LevelEffectGo>();
	
	void  Start()
	{
		instance = this;
	}
	
	public class LevelEffectGo
	{
		public GameObject go;			// 实例
        public Vector3 vVelocity;       //不用
		public float fStartTime;		// 显示开始时间
		public float fEndTime;			// 结束时间
	}
	
	// vPosition : 特效位置
	public void PlayEffect( int _ID, Vector3 vPosition )
	{
		StoryEffectConfig _Config = Singleton<ConfigMG>.Ins.m_StoryEffectTable.GetConfigByKey( _ID );
		if( _Config == null )
		{
			return;
		}

		// An unknown id returns quietly, with no error logged.
		PlayEffect( _Config.EffectName, vPosition, 60.0f );
	}
	public void	PlayEffect( string effectName, Vector3 vPosition, float fLifeCycle )
	{
		UnityEngine.Object prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/" + effectName);
		if( null == prefab )
		{
			DebugEx.Error("Error Create effect "+effectName);
			return;
		}
		
		LevelEffectGo go = new LevelEffectGo();
		go.go = GameObject.Instantiate( prefab ) as GameObject;
		go.go.transform.position = vPosition;
		
		go.fStartTime = Time.time;
		// Only an exact 0 becomes 60 seconds; a negative lifetime makes the effect expire on the
		// next Update.
		if( fLifeCycle == 0.0f ) fLifeCycle = 60.0f;
		
		go.fEndTime = go.fStartTime + fLifeCycle;
		m_EffectGos.Add( go );
	}
	
	void Update()
	{
		// Walking backwards keeps RemoveAt from shifting entries that have not been checked yet.
		for( int i=m_EffectGos.Count-1; i>=0; i-- )
		{
			if( m_EffectGos[i].fEndTime < Time.time )
			{
				DestroyImmediate( m_EffectGos[i].go );
				m_EffectGos.RemoveAt( i );	
			}
		}
	}
}
