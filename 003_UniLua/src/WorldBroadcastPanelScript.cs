/*
 * Shows world banner messages one at a time. A repeating timer asks WorldBroadcastMG for a due
 * message, spawns a scrolling WorldMsgLabelLogic label under LabelNode and fades the background
 * in. When the label reports it has fully left the clip area, the background fades out, isShowing
 * clears and the manager records the showing.
 */
using UnityEngine;
using ClientProtocol;

public class WorldBroadcastPanelScript : MonoBehaviour {


	private WorldBroadcastMsg m_CurrentShowMsg;

	public GameObject BgNode;

	private bool isShowing;

	void Awake()
	{

		// Global HTML engine setup. LinkFunctionName must match the onLinkClicked handler defined
		// in WorldMsgLabelLogic.
		HTMLEngine.HtEngine.RegisterLogger(new HTMLEngine.Unity3D.Unity3DLogger());
		HTMLEngine.HtEngine.RegisterDevice(new HTMLEngine.NGUI.NGUIDevice());
		HTMLEngine.HtEngine.LinkHoverColor = HTMLEngine.HtColor.Parse("#FF4444");
		HTMLEngine.HtEngine.LinkPressedFactor = 0.5f;
		HTMLEngine.HtEngine.LinkFunctionName = "onLinkClicked";
		HTMLEngine.HtEngine.DefaultFontSize = 20;
	}

	// Use this for initialization
	void Start()
	{
		// Hides the background almost at once, so nothing shows before the first message.
		TweenAlpha.Begin(BgNode, 0.01f, 0,0);

		// The first poll comes after 3 seconds, then every ShowInterval seconds, using the value
		// read here at Start.
		InvokeRepeating("RollNextMsg", 3, WorldBroadcastMG.Instance().ShowInterval);
	}

	void OnDestroy()
	{
		CancelInvoke("RollNextMsg");

	}

	private void RollNextMsg()
	{
		WorldBroadcastMsg nextShowMsg = WorldBroadcastMG.Instance().getNeedShowMsgInfo();

		
		if (nextShowMsg == null)
		{
			return;
		}
		// isShowing stays true from fade-in until OnMsgFinishRolling, so a second message cannot
		// start while one is still rolling.
		if(isShowing)
		{
			return;
		}

		ShowMsg(nextShowMsg);
	}

	private void ShowMsg(WorldBroadcastMsg msg)
	{
		//制作渐入动画
		AddFadeScript(true);

		m_CurrentShowMsg = msg;


		GameObject label = NGUITools.AddChild(gameObject.transform.FindChild("LabelNode").gameObject, DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/MsgPanel/WorldMSGLabel",typeof(GameObject)) as GameObject);
		label.transform.localScale = new Vector3(1,1,1);
		label.transform.localPosition = new Vector3(label.transform.localPosition.x, 18, label.transform.localPosition.z);

		WorldMsgLabelLogic worldMsgLabelScript =  label.GetComponent<WorldMsgLabelLogic>();
		worldMsgLabelScript.SetMsgContent(msg.msgInfo.msg);
		worldMsgLabelScript.OnWorldMsgFullyLeftClipArea = OnMsgFinishRolling;

		// A message is copied to the chat log only on its first showing, because
		// UpdateMsgInfoByOnceShow sets the flag after each roll.
		if(!msg.ifHasShowInChatPanel){
			Singleton<GlobalMG>.Ins.m_ChatMsgController.AddSystemMsgRecord(msg.msgInfo.msg);
		}
	}

	private void AddFadeScript(bool isFadeIn)
	{
		if(isFadeIn)
		{
			//水平渐变效果貌似还没有，这个是淡入动画
			isShowing = true;
			TweenAlpha.Begin(BgNode, 1, 0,1);
		}
		else
		{
			//水平渐变效果貌似还没有，这个是淡出动画
			isShowing = false;
			TweenAlpha.Begin(BgNode, 1, 1,0);
		}
	}

	private void OnMsgFinishRolling()
	{
		AddFadeScript(false);

		WorldBroadcastMG.Instance().UpdateMsgInfoByOnceShow(m_CurrentShowMsg);
	}
}
