/*
 * Owns the active platform layer and fronts it for the game. IntializePlatformMG picks a component
 * class from the platformStr resource and attaches it. The coroutine wrappers start a platform
 * operation and yield each frame until its result is marked done. The plain wrappers forward a
 * call, or fall back to null or a default when no layer is set. The object also carries
 * LoginDataMG and turns the Escape key into a quit request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Protocol.Member;
using Net;
using Protocol;
using Protocol.Some;
using UI;

public class PlatformMG : MonoBehaviour
{
	/// <summary>
	/// 平台标识
	/// </summary>
	public static string platformString = string.Empty;
	
	static PlatformMG m_Instance = null;

	PlatformBaseInterface m_Base;
	
	/// <summary>
	/// Created on first use on a persistent object, so it survives scene loads.
	/// </summary>
	public static PlatformMG Ins
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject obj = new GameObject("Platform MG");
				GameObject.DontDestroyOnLoad(obj);
				m_Instance = obj.AddComponent<PlatformMG>();
			}
			
			return m_Instance;
		}
	}
	
	/// <summary>
	/// 初始化平台
	/// </summary>
	public IEnumerator InitializePlatform()
	{
		if (m_Base != null)
		{
			PlateformResult pr = m_Base.InitializePlatform();

			// A null result counts as finished; otherwise this yields every frame, logging the
			// flag, until the platform sets isDown.
			if(pr != null)
			{
				while (!pr.isDown)
				{
					DebugEx.PDebug("PlateformResult pr.isDown = "+pr.isDown);
					yield return null;
				}
			}
		}
	}
	
	/// <summary>
	/// 登入游戏
	/// </summary>
	public IEnumerator LoginToPlatform(LoginMode mode = LoginMode.None)
	{
		if (m_Base != null)
		{
			PlateformResult pr = m_Base.LoginToPlatform();

			if(pr != null)
			{
				while (!pr.isDown)
				{
					yield return null;
				}
			}
		}
		
	}
	
	/// <summary>
	/// 退出游戏账号
	/// </summary>
	public IEnumerator Logout()
	{
		// The spinner is shown before the platform call and is not hidden here.
		MoreMessageSpin.Ins.Show();

		if (m_Base != null)
		{
			PlateformResult pr = m_Base.Logout();
			if(pr != null)
			{
				while (!pr.isDown)
				{
					yield return null;
				}
			}
		}
	}
	
	/// <summary>
	/// 跳转到暂停界面
	/// </summary>
	public IEnumerator EnterPause()
	{
		if (m_Base != null)
		{
			PlateformResult pr = m_Base.EnterPause();

			if(pr != null)
			{
				while (!pr.isDown)
				{
					yield return null;
				}
			}
		}
	}
	
	/// <summary>
	/// 获取用户信息
	/// </summary>
	/// <returns></returns>
	public IEnumerator GetUserInfo()
	{
		yield return null;
	}
	
	//发起购买
	public IEnumerator PurchaseAsyn(object data)
	{
    	PlateformResult pr = m_Base.PurchaseAsyn(data);
		
		if(pr != null)
		{
			while (!pr.isDown)
			{
				yield return null;
			}
		}
	}
	
	//获取当前可邀请的facebook 好友列表
	public IEnumerator GetCanInviteFacebookFriendsList()
	{
		yield return null;
		
	}
	
	//获取已授权访问的Facebook好友列表 
	public IEnumerator GetHasAuthorizeFaceBookFriendsList()
	{
		yield return null;
	}
	
	//Facebook 邀请相关平台的好友
	public IEnumerator InviteFBFriends(List<string> _fbIdList)
	{
		yield return null;
		
	}
	
	//同时将邀请的好友 Feed到Facebook 用作分享
	public IEnumerator FeedToFBFriends(object[] arg)
	{
		yield return null;
		
	}
	 
	void Awake()
	{
		// Added here so LoginDataMG's Start runs and sets its save path on this persistent object.
		gameObject.AddComponent<LoginDataMG>();
	}
	
	void OnDestroy()
	{
	
	}
	
	void ListenConnect(object _Obj)
	{
		// Removes itself on the first EndConnect event, so it acts at most once per registration.
		EventMG.NetEvent.DelFunc(NetEventType.EndConnect, ListenConnect);
	}
	
	void Update()
	{
		// In Unity, Escape also receives the Android back button, so both open the quit panel
		// through the platform layer.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AppliconQuit();
		}
	}
	
	public void IntializePlatformMG()
	{
		string ins_name = ReadPlatformStr();
		
		// Maps a platform name to a class name: "Foo" becomes "LibFooInterface", while
		// "PlatformBaseInterface" is used as is.
		if (ins_name != "PlatformBaseInterface")
		{
			ins_name = "Lib" + ins_name + "Interface";
		}
		
		GameObject newObj = GameObject.Find(ins_name);
		
		// A new layer is made only when no object with that name exists; it is then parented under
		// this manager.
		if (null == newObj)
		{
			newObj = new GameObject(ins_name);
			// AddComponent by type name; the result is cast to PlatformBaseInterface.
			m_Base = newObj.AddComponent(ins_name) as PlatformBaseInterface;
			
			GameObject.DontDestroyOnLoad(m_Base);
			newObj.transform.parent = transform;
		}

	}
	
	
	
	
	
	public static string ReadPlatformStr()
	{
		string platform_target = "PlatformBaseInterface";

		// Same lookup as PlatformBaseInterface.getPlatformStr, but the default is the base class
		// name and the cache is this static field.
		if (platformString != string.Empty)
		{
			platform_target = platformString;
		}
		else if (Resources.Load("platformStr") != null)
		{
			platform_target = Resources.Load("platformStr").ToString();
			string[] infos = platform_target.Split('|');
			platform_target = platformString = infos[0];
		}
		else
		{
			// Caches the default, so later calls return it without loading the resource.
			platformString = platform_target;
		}

		
		return platform_target;
	}
	
	public void ShowToolBar()
	{
		if (null != m_Base)
		{
			m_Base.ShowToolBar();
		}
	}
	
	public GameObject ShowThirdPlatTool()
	{
		if (null != m_Base)
		{
			return m_Base.ShowThirdPlatTool();
		}
		
		return null;
	}
	
	//提交游戏相关数据
	public void CommitGameInfoToPlatform()
	{
		if (null != m_Base)
		{
			m_Base.CommitGameInfoToPlatform();
		}
	}
	
	public void HideToolBar()
	{
		if (null != m_Base)
		{
			m_Base.HideToolBar();
		}
	}
	
	/// <summary>
	/// Goes straight to SetPanelLogic rather than through the platform layer.
	/// </summary>
	public void PlatformLogout()
	{
		SetPanelLogic.PlayerLogOut();
	}
	
	public string getPlatformSpecialStr()
	{
		if (null != m_Base)
		{
			return m_Base.getThePlatformSpecialStr();
		}
		
		return null;
	}

	/// <summary>
	/// 获取资源服地址 
	/// </summary>
	/// <returns>The updata resource URL.</returns>
	public string GetUpdataResourceUrl()
	{
		if (null != m_Base)
		{
			return m_Base.GetUpdataResourceUrl();
		}
		
		return null;
	}

	/// <summary>
	/// 获取新版本RUL
	/// </summary>
	/// <returns>The new version URL.</returns>
	public string GetNewVersionUrl()
	{
		if (null != m_Base)
		{
			return m_Base.GetNewVersionUrl();
		}
		
		return null;
	}

	/// <summary>
	/// With no layer, auto login is assumed.
	/// </summary>
	public bool GetIfAutoLoginSdk()
	{
		if (null != m_Base)
		{
			return m_Base.isAutoLogin;
		}

		return true;
	}

	public void AppliconQuit()
	{
		if (null != m_Base)
		{
			m_Base.AppliconQuit();
		}
	}

	public void SwitchAccount()
	{
		if (null != m_Base)
		{
			m_Base.SwitchAccount();
		}

	}

	public void DownloadNewVersionApk(string strApkUrl)
	{
		if (null != m_Base)
		{
			m_Base.DownloadNewVersionApk(strApkUrl);
		}
	}


	#region 统计接口
	
	/// <summary>
	/// Statistics calls are forwarded only when a layer exists.
	/// </summary>
	public void OnLogin()
	{
		if (null != m_Base)
		{
			m_Base.OnLogin();
		}
	}
	
	public void OnCreateRole()
	{
		if (null != m_Base)
		{
			m_Base.OnCreateRole();
		}
	}
	
	public void OnButtonClick(string strButtonClickDesc)
	{
		if (null != m_Base)
		{
			m_Base.OnButtonClick(strButtonClickDesc);
		}
	}
	
	public void OnUpgrade()
	{
		if (null != m_Base)
		{
			m_Base.OnUpgrade();
		}
	}

	public void OnServerRoleInfo()
	{
		if (null != m_Base)
		{
			m_Base.OnServerRoleInfo();
		}
	}
	#endregion
}
