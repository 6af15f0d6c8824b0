/*
 * Floating warning text built on CombatTextUIScript. It fills the inherited label from a message
 * config, and once the popup tween ends it fades out and, optionally, drifts upward depending on
 * the combat text type.
 */
using UnityEngine;

public class MsgWarningTextScript : CombatTextUIScript {

	public bool IsNeedFloat = false;

	/// <summary>
	/// 根据配置更新消息窗口
	/// </summary>
	/// <param name="msgCfgd">消息配置.</param>
	public void updateMsgBoxByConfig(MessageConfig msgCfgd)
	{
		textlabel.text = Localization.instance.Get(msgCfgd.MessageContent);
	}

	public void updateMsgBoxByConfig(MessageConfig msgCfgd,string text1)
	{
		
		// string.Format with a single argument throws on a {1} placeholder, so content containing
		// {1} is replaced by text1 instead of being formatted.
		if(Localization.instance.Get(msgCfgd.MessageContent).IndexOf("{1}") == -1)
		{
			textlabel.text =  string.Format(Localization.instance.Get(msgCfgd.MessageContent),text1);
		}
		else
		{
			//含有{1}时只显示传入的文字
			textlabel.text =  text1;
		}
		
	}

	public override void willDestroy()
	{
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Crit fades from 1 to 0 at once over 0.2 seconds; other types wait 1 second, then fade over 1
	/// second. Only with IsNeedFloat set does Dodge move from y 20 to y 50, while Attack or Cure
	/// move to y 50, each over 1 second.
	/// </summary>
	public override void OnFinishedPopup(UITweener uit)
	{
		if(_CombatTextType == CombatTextType.Crit)
		{
			TweenAlpha.Begin(gameObject, 0.2f, 1, 0).onFinished =OnFinishShowed;
		}
		else
		{
			TweenAlpha ta = TweenAlpha.Begin(gameObject, 1, 1, 0);
			ta.delay = 1;
			ta.onFinished = OnFinishShowed;
		}

		if(IsNeedFloat)
		{
			if(_CombatTextType == CombatTextType.Dodge)
			{
				TweenPosition.Begin(gameObject,1,new Vector3(0,20,0),new Vector3(0,50,0));
			}
			else if(_CombatTextType == CombatTextType.Attack || _CombatTextType == CombatTextType.Cure)
			{
				TweenPosition.Begin(gameObject,1,new Vector3(0,50,0));
			}
		}
	}
	
}//MsgWarningTextScript
