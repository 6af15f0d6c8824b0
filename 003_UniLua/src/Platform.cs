/*
 * Defines the default platform layer. PlateformResult is a handle that an operation returns and
 * later marks done, and PlatformMG polls it each frame. PlatformBaseInterface gives virtual
 * defaults that do nothing or return null or 0, so a platform subclass overrides only what it
 * supports. Its lookup methods read the platformStr text resource as fields split by '|': the
 * platform name, then the resource URL, then the new version URL. The first two are cached in
 * fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol.Member;
using Protocol.Some;
using Protocol;


public class PlateformResult
{
	/// <summary>
	/// 是否已有返回结果
	/// </summary>
	public bool isDown = false;
	/// <summary>
	/// 返回结果
	/// </summary>
	public object msg = null;
}

public class PlatformBaseInterface : MonoBehaviour 
{
	/// <summary>
	/// 是否自动登录
	/// </summary>
	public bool isAutoLogin = true;
	/// <summary>
	/// 平台标识
	/// </summary>
	public string platformString = string.Empty;
	

	/// <summary>
	/// 资源更新服务器地址
	/// </summary>
	public string updataResourceUrl = string.Empty;
	
	
	/// <summary>
	/// 空白管理对象
	/// </summary>
	public virtual PlatformBaseInterface InitializeDummy()
	{
		// Creates a new persistent object carrying the base component, independent of this one.
		GameObject obj = new GameObject("PlatformDummy");
		GameObject.DontDestroyOnLoad(obj);
		return obj.AddComponent<PlatformBaseInterface>();
	}
	/// <summary>
	/// 初始化平台接口
	/// </summary>
	/// <returns></returns>
	public virtual PlateformResult InitializePlatform()
	{
		// A null result tells PlatformMG there is nothing to wait for.
		return null;
	}
	
	public virtual PlateformResult LoginToPlatform()
	{
		return null;
	}
	
	/// <summary>
	/// 打开平台界面
	/// </summary>
	public virtual PlateformResult CenterToPlatform()
	{
		return null;
	}
	
	
	/// <summary>
	/// 退出账号
	/// </summary>
	public virtual PlateformResult Logout()
	{
		return null;
	}
	
	
	
	/// <summary>
	/// 跳转到暂停界面
	/// </summary>	
	/// <returns></returns>
	public virtual PlateformResult EnterPause()
	{
		return null;
	}
	
	/// <summary>
	/// 获取玩家账号绑定信息
	/// </summary>
	/// <returns></returns>
	public virtual PlateformResult GetUserInfo()
	{
		return null;
	}
	
	//获取skuDetail
	public virtual PlateformResult GetSkuDetail(List<string> _idList)
	{
		return null;
	}
	
	//发起购买
	public virtual PlateformResult PurchaseAsyn(object data)
	{
		return null;
	}
	
	/// <summary>
	/// 平台是否登录
	/// </summary>
	/// <returns></returns>
	public virtual int LoginState()
	{
		return 0;
	}
	/// <summary>
	/// 显示平台工具条
	/// </summary>
	public virtual void ShowToolBar()
	{}
	
	//第三方平台工具条
	public virtual GameObject ShowThirdPlatTool()
	{
		return null;
	}
	
	//提交游戏相关数据
	public virtual void CommitGameInfoToPlatform()
	{}
	
	//获取当前可邀请的facebook 好友列表
	public virtual void GetCanInviteFacebookFriendsList()
	{
	
	}
	
	//获取已授权访问的Facebook好友列表 
	public virtual void GetHasAuthorizeFaceBookFriendsList()
	{
	
	}
	
	//Facebook 邀请相关平台的好友
	public virtual void InviteFBFriends(List<string> _fbIdList)
	{
		
	}
	
	//同时将邀请的好友 Feed到Facebook 用作分享
	public virtual void FeedToFBFriends(object[] arg)
	{
	}
	
	/// <summary>
	/// 隐藏平台工具条
	/// </summary>
	public virtual void HideToolBar()
	{}

	public virtual void AppliconQuit()
	{
		// A quit panel already on screen blocks a second one.
		if(GameObject.Find("GameQuitPanel(Clone)") != null)
			return;
		
		GameObject obj = UiFactory.Ins.ShowUIWithoutUpdateZ(UiPrefabName.GameQuitPanel, UIEffectType.PopOut);
		// Shown without updating its z, then placed at z -2800.
		obj.transform.localPosition = new Vector3(0,0,-2800);
	}
	

	public virtual string getThePlatformSpecialStr()
	{

		return null;
	}

	public virtual string getPlatformStr()
	{
		string platform_target = string.Empty;

		// With resource text "Foo|A|B" this returns "Foo"; GetUpdataResourceUrl returns "A" and
		// GetNewVersionUrl "B".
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
			// With no field value and no resource, the empty result is cached, so each later call
			// tries the resource again.
			platformString = platform_target;
		}


		return platform_target;
	}

	/// <summary>
	/// 获取资源服地址
	/// </summary>
	/// <returns>The updata resource URL.</returns>
	public virtual string GetUpdataResourceUrl()
	{
		// This default is returned only when no field value is set and no resource exists.
		string platform_target = "http://resources.example/it/GameResource/";

		if (updataResourceUrl != string.Empty)
		{
			platform_target = updataResourceUrl;
		}
		else if (Resources.Load("platformStr") != null)
		{
			platform_target = Resources.Load("platformStr").ToString();
			string[] infos = platform_target.Split('|');
			// Text with fewer than two fields gives and caches an empty URL, replacing the
			// default.
			platform_target = updataResourceUrl = infos.Length < 2 || infos[1] == null ? string.Empty : infos[1];
		}
		else
		{
			updataResourceUrl = platform_target;
		}

		return platform_target;
	}

	public virtual string GetNewVersionUrl()
	{
		string platform_target = string.Empty;

		// Not cached: each call loads the resource again.
		if (Resources.Load("platformStr") != null)
		{
			platform_target = Resources.Load("platformStr").ToString();
			string[] infos = platform_target.Split('|');
			platform_target = infos.Length < 3 || infos[2] == null ? string.Empty : infos[2];
		}

		return platform_target;
	}

	public virtual Dictionary<string, string> ParseReturneParams(string msg)
	{
		Dictionary<string, string> returnParamsDic = new Dictionary<string, string>();
		// Text "a=1&b=2" gives a→1 and b→2, and for "a=1=2" only "1" is kept. A repeated key makes
		// Add throw, and a piece without '=' throws on infor[1].
		string[] infos = msg.Split('&');
		foreach( string iter in infos)
		{
			string[] infor = iter.Split('=');
			string key = infor[0];
			string value = infor[1];
			returnParamsDic.Add(key, value);
		}

		return returnParamsDic;

	}

	public virtual void DownloadNewVersionApk(string strApkUrl)
	{
	}

	public virtual void SwitchAccount()
	{

	}

	#region 统计接口

	/// <summary>
	/// Statistics hooks; the base versions do nothing.
	/// </summary>
	public virtual void OnLogin()
	{
		
	}
	
	public virtual void OnCreateRole()
	{
		
	}
	
	public virtual void OnButtonClick(string strButtonClickDesc)
	{
		
	}

	public virtual void OnUpgrade()
	{
		
	}
	
	public virtual void OnServerRoleInfo()
	{

	}
	#endregion
}
