/*
 * Turns message-table ids into on-screen feedback. It listens on the notification hub for four
 * popup events and looks each id up in the message config. MessageType 1 builds a modal box under
 * popupRoot, and MessageType 2 builds a floating warning under warningRoot. Box prefabs are chosen
 * by PopupType and handed to MsgPopBoxPanelScript together with the two button callbacks. Warnings
 * go to MsgWarningTextScript or MsgFightChangedScript, and the component keeps a list of live
 * warnings so each new one pushes the older ones upward. Listeners are added in Awake and removed
 * in OnDestroy with identical type arguments and handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd=Protocol;

/// <summary>
/// Button callback passed from the event sender to the box; it takes and returns nothing, so any
/// closure can be used.
/// </summary>
public delegate void MsgPanelBoxDelegate();

public class MsgPanelScript : MonoBehaviour {


	public GameObject popupRoot;
	public GameObject	warningRoot;


	/// <summary>
	/// Warnings spawned so far, newest at index 0. Entries whose objects Unity has already
	/// destroyed compare equal to null and are skipped when stacking.
	/// </summary>
	List<GameObject> popWarningTexts = new List<GameObject>();

	public MsgPanelScript()
	{

	}

	/// <summary>
	/// The generic arguments for each AllEvent key must match those the senders broadcast with.
	/// OnDestroy removes exactly the same pairs so a destroyed panel is no longer called.
	/// </summary>
	public void Awake()
	{
			//注册事件
		Singleton<NotificationMG>.Ins.AddListener<int,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message,OnPopupOneMessage);
		Singleton<NotificationMG>.Ins.AddListener<int,string,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_Text,OnPopupOneMessageWithText);
		Singleton<NotificationMG>.Ins.AddListener<int,string,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_Only_Text,OnPopupOneMessageOnlyText);
		Singleton<NotificationMG>.Ins.AddListener<CombatEventData,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_CombatEventData,OnPopupOneMessageCombatEventData);
		LoadPrefabs();

	}

	private void LoadPrefabs()
	{


	}

	public void OnDestroy()
	{

		Singleton<NotificationMG>.Ins.RemoveListener<int,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message,OnPopupOneMessage);
		Singleton<NotificationMG>.Ins.RemoveListener<int,string,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_Text,OnPopupOneMessageWithText);
		Singleton<NotificationMG>.Ins.RemoveListener<int,string,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_Only_Text,OnPopupOneMessageOnlyText);
		Singleton<NotificationMG>.Ins.RemoveListener<CombatEventData,MsgPanelBoxDelegate,MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_CombatEventData,OnPopupOneMessageCombatEventData);

	}

	/// <summary>
	/// Box text and buttons come entirely from the config. Only MessageType 1 and 2 produce output;
	/// any other value does nothing.
	/// </summary>
	public void OnPopupOneMessage(int msgId,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{

		MessageConfig msgCfg = Singleton<ConfigMG>.Ins.m_MessageTable.GetConfigByKey(msgId);

		switch(msgCfg.MessageType)
		{
		case 1://弹出框
		{
			_ShowPopupMessageBox(msgCfg,button1Del,button2Del);
		}
			break;
		case 2://弹出文字
		{
			_ShowWarningText(msgCfg);
		}
			break;
		}
	}

	/// <summary>
	/// Same dispatch, but the caller's text replaces the configured content: the box gets
	/// bOnlyShowText true. On the warning path, MsgWarningTextScript decides between formatting and
	/// replacing.
	/// </summary>
	public void OnPopupOneMessageOnlyText(int msgId,string text1,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{
		
		MessageConfig msgCfg = Singleton<ConfigMG>.Ins.m_MessageTable.GetConfigByKey(msgId);
		
		switch(msgCfg.MessageType)
		{
		case 1://弹出框
		{
			_ShowPopupMessageBox(msgCfg,text1,button1Del,button2Del,true);
		}
			break;
		case 2://弹出文字
		{
			_ShowWarningText(msgCfg,text1);
		}
			break;
		}
	}

	/// <summary>
	/// Differs from OnPopupOneMessageOnlyText only by passing false, so a box formats text1 into
	/// the {0} placeholder of the configured content instead of showing it alone.
	/// </summary>
	public void OnPopupOneMessageWithText(int msgId,string text1,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{

		MessageConfig msgCfg = Singleton<ConfigMG>.Ins.m_MessageTable.GetConfigByKey(msgId);

		switch(msgCfg.MessageType)
		{
		case 1://弹出框
		{
			_ShowPopupMessageBox(msgCfg,text1,button1Del,button2Del,false);
		}
			break;
		case 2://弹出文字
		{
			_ShowWarningText(msgCfg,text1);
		}
			break;
		}
	}

	/// <summary>
	/// CombatEventData is a loosely typed carrier. m_FirstObject must box an int id, m_SecondObject
	/// the text (or an int for the fight-change warning), m_ThirdObject a bool float flag and
	/// m_ForthObject a bool only-text flag. A wrong boxed type throws InvalidCastException.
	/// </summary>
	public void OnPopupOneMessageCombatEventData(CombatEventData data, MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{
		int msgID = (int)data.m_FirstObject;

		// Ids missing from the message table return here, so unknown combat events show nothing.
		if(!Singleton<ConfigMG>.Ins.m_MessageTable.GetConfig().ContainsKey(msgID))
		{
			return;
		}
		
		MessageConfig msgCfg = Singleton<ConfigMG>.Ins.m_MessageTable.GetConfigByKey(msgID);
		
		switch(msgCfg.MessageType)
		{
		case 1://弹出框
		{
			_ShowPopupMessageBox(msgCfg,(string)data.m_SecondObject,button1Del,button2Del,(bool)data.m_ForthObject);
			
		}
			break;
		case 2://弹出文字
		{
			_ShowWarningText(msgCfg,data);
		}
			break;
		}
	}


	/// <summary>
	/// Stores the newest box under the MsgPanel key of UiFactory's prefab cache. The key is
	/// replaced when present rather than added twice, so the entry always holds the latest box.
	/// </summary>
	private void _InsertToUiFactory(GameObject msgBox)
	{
		if(UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.MsgPanel))
		{
			UiFactory.Ins.cachePrefab[UiPrefabName.MsgPanel] = msgBox;
		}
		else
		{
			UiFactory.Ins.cachePrefab.Add(UiPrefabName.MsgPanel,msgBox);
		}
	}

	/// <summary>
	/// 显示警告文字
	/// </summary>
	/// <param name="msgCfg">消息配置文件.</param>
	private void _ShowWarningText(MessageConfig msgCfg)
	{
		// Every live warning moves up 30 units before a new one spawns. With three warnings, the
		// oldest sits 60 above the base, the middle one 30, and the newest at the prefab's own
		// position.
		for(int i = 0; i < popWarningTexts.Count; i++)
		{
			if(popWarningTexts[i] != null)
			{
				popWarningTexts[i].transform.localPosition += new Vector3(0,30,0); 
			}
		}

		GameObject warnTextInsBy = null;
		GameObject warnText = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/MsgWarningText",typeof(GameObject)) as GameObject;
		warnTextInsBy = NGUITools.AddChild(warningRoot,warnText);
		
		// Inserting at 0 keeps the newest first; the shift itself moves every entry alike.
		popWarningTexts.Insert(0,warnTextInsBy);
		
		MsgWarningTextScript msgWTS =  warnTextInsBy.GetComponent<MsgWarningTextScript>();

		// Shows the localized MessageContent unchanged.
		msgWTS.updateMsgBoxByConfig(msgCfg);


	}

	private void _ShowWarningText(MessageConfig msgCfg,string text1)
	{
		for(int i = 0; i < popWarningTexts.Count; i++)
		{
			if(popWarningTexts[i] != null)
			{
				popWarningTexts[i].transform.localPosition += new Vector3(0,30,0); 
			}
		}
		
		GameObject warnTextInsBy = null;
		GameObject warnText = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/MsgWarningText",typeof(GameObject)) as GameObject;
		warnTextInsBy = NGUITools.AddChild(warningRoot,warnText);
		
		popWarningTexts.Insert(0,warnTextInsBy);
		
		MsgWarningTextScript msgWTS =  warnTextInsBy.GetComponent<MsgWarningTextScript>();
		
		// Whether text1 is formatted into the content or shown alone is decided inside
		// MsgWarningTextScript by the presence of {1}.
		msgWTS.updateMsgBoxByConfig(msgCfg,text1);
		
		
	}

	private void _ShowWarningText(MessageConfig msgCfg,CombatEventData data)
	{
		for(int i = 0; i < popWarningTexts.Count; i++)
		{
			if(popWarningTexts[i] != null)
			{
				popWarningTexts[i].transform.localPosition += new Vector3(0,30,0); 
			}
		}

		// Here PopupType 1 selects the fight-change prefab, whose value is the int boxed in
		// m_SecondObject; any other PopupType shows ordinary text.
		if(msgCfg.PopupType == 1)//战力改变
		{
			GameObject warnText = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/PopBoxFightChanged",typeof(GameObject)) as GameObject;
			GameObject warnTextInsBy = null;
			warnTextInsBy = NGUITools.AddChild(warningRoot,warnText);

			popWarningTexts.Insert(0,warnTextInsBy);
			warnTextInsBy.GetComponent<MsgFightChangedScript>().setFightChanged((int)data.m_SecondObject);
		}
		else
		{

			GameObject warnTextInsBy = null;
			GameObject warnText = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/MsgWarningText",typeof(GameObject)) as GameObject;
			warnTextInsBy = NGUITools.AddChild(warningRoot,warnText);
			
			popWarningTexts.Insert(0,warnTextInsBy);
			MsgWarningTextScript msgWTS =  warnTextInsBy.GetComponent<MsgWarningTextScript>();
			// IsNeedFloat is read in MsgWarningTextScript.OnFinishedPopup, so it only has to be
			// set before that tween callback runs.
			msgWTS.IsNeedFloat = (bool)data.m_ThirdObject;
			msgWTS.updateMsgBoxByConfig(msgCfg,(string)data.m_SecondObject);

		}

	}

	private void _ShowPopupMessageBox(MessageConfig msgCfg,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{
		GameObject msgBoxInsBy = null;

		// PopupType 1 and 2 use the icon-and-message prefab, and 3 and 4 use the message-only
		// prefab; the button layout is then adjusted inside MsgPopBoxPanelScript. PopupType must
		// be 1 to 4, the only values that create a box.
		switch(msgCfg.PopupType)
		{
		case 1://左按钮位置
		case 2://右按钮位置
		{
			GameObject msg = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/PopBoxIconAndMsg",typeof(GameObject)) as GameObject;
			msgBoxInsBy = NGUITools.AddChild(popupRoot,msg);


		}
			break;
		case 3://左按钮位置 中间无图片
		case 4://右按钮位置 中间无图片
		{
			GameObject msg = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/PopBoxOnlyMsg",typeof(GameObject)) as GameObject;
			msgBoxInsBy = NGUITools.AddChild(popupRoot,msg);
		}
			break;
			
		}

		// The box is cached before it is configured, so the factory entry points at it from the
		// start.
		_InsertToUiFactory(msgBoxInsBy);

		MsgPopBoxPanelScript msgBoxPS = msgBoxInsBy.GetComponent<MsgPopBoxPanelScript>();

		// The box keeps both callbacks, runs the matching one when a button is clicked, and then
		// destroys itself.
		msgBoxPS.updateMsgBoxByConfig(msgCfg,button1Del,button2Del);
	}


	/// <summary>
	/// Same prefab choice as the overload above. text1 and bOnlyShowText are forwarded so the box
	/// can either format text1 into the configured content or show it alone.
	/// </summary>
	private void _ShowPopupMessageBox(MessageConfig msgCfg,string text1,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del,bool bOnlyShowText)
	{
		GameObject msgBoxInsBy = null;
		
		switch(msgCfg.PopupType)
		{
		case 1://左按钮位置
		case 2://右按钮位置
		{
			GameObject msg = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/PopBoxIconAndMsg",typeof(GameObject)) as GameObject;
			msgBoxInsBy = NGUITools.AddChild(popupRoot,msg);
			
			
		}
			break;
		case 3://左按钮位置，中间无图片
		case 4://右按钮位置，中间无图片
		{
			GameObject msg = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/PopBoxOnlyMsg",typeof(GameObject)) as GameObject;
			msgBoxInsBy = NGUITools.AddChild(popupRoot,msg);
		}
			break;
			
		}
		
		_InsertToUiFactory(msgBoxInsBy);
		
		MsgPopBoxPanelScript msgBoxPS = msgBoxInsBy.GetComponent<MsgPopBoxPanelScript>();
		
		msgBoxPS.updateMsgBoxByConfig(msgCfg,text1,button1Del,button2Del,bOnlyShowText);
	}


}
