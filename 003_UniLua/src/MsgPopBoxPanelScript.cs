/*
 * Drives one modal message box. Awake wires the two buttons; updateMsgBoxByConfig must then be
 * called to store the config and callbacks, fill the labels and adapt the layout to PopupType.
 * Clicking a button runs its callback and destroys the box, and destruction in turn closes a
 * second alert through AlertMsgData.
 */
using UnityEngine;

/// <summary>
/// Names icon or text layouts with buttons at bottom left or right. Within this file, the layout
/// comes from MessageConfig.PopupType rather than from this enum.
/// </summary>
public enum MsgPopBoxTypeEnum
{
	IconAndTextBottomLeft,
	IconAndTextBottomRight,
	OnlyTextBottomLeft,
	OnlyTextBottomRight,
	
}


public class MsgPopBoxPanelScript : MonoBehaviour {
	


	public MsgPopBoxTypeEnum msgPopType;
	public UITexture  iconTexture;
	public UISprite	  iconSprite;
	public UILabel	  textLabel;

	public GameObject button1;
	public GameObject button2;
	public UILabel	  button1Label;
	public UILabel	  button2Label;
	private MsgPanelBoxDelegate _btn1Del;
	private MsgPanelBoxDelegate _btn2Del;

	private	MessageConfig _currentMsgCfg;

	public void Awake () {
		
	
		UIEventListener.Get(button1).onClick = OnButton1Clicked;
		UIEventListener.Get(button2).onClick = OnButton2Clicked;
		// Default captions for the two buttons, applied before any config arrives.
		setPanelLabel();
	}


	private void OnDestroy()
	{
		BaseMonoMG<AlertMsgData>.Ins.CloseSecondAlert();
	}


	private void setPanelLabel()
	{
		button1Label.text = Localization.instance.Get("prefabs_80_01");
		button2Label.text = Localization.instance.Get("prefabs_80_02");
	}


	/// <summary>
	/// _currentMsgCfg is set only by updateMsgBoxByConfig, so that call must come before any click.
	/// The callback runs before the jump check and before the box is destroyed.
	/// </summary>
	public void OnButton1Clicked(GameObject go)
	{
		if(_btn1Del != null)
		{
			_btn1Del();
		}
		if(_currentMsgCfg.Jump != 0)
		{
			dealWithJump();
		}

		Destroy(gameObject);
	}

	public void OnButton2Clicked(GameObject go)
	{
		if(_btn2Del != null)
		{
			_btn2Del();
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// 更新消息框类型
	/// </summary>
	private void _updateMsgType()
	{
		// PopupType 1 and 4 are single-button layouts: button2 is destroyed and button1's parent
		// is centred at x 0. Types 2 and 3 keep both buttons.
		switch(_currentMsgCfg.PopupType)
		{
		case 1:
		case 4:
			Destroy(button2);
			Vector3 pos = button1.transform.parent.localPosition;
			pos.x = 0;
			button1.transform.parent.localPosition = pos;
			break;
		}
		
		// Icon layouts (1 and 2) swap the sprite for a texture looked up by IconName and
		// IconAtlas. If no texture is found, the sprite stays as it is.
		if(_currentMsgCfg.PopupType == 1 || _currentMsgCfg.PopupType == 2) {
			
			TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName(_currentMsgCfg.IconName, _currentMsgCfg.IconAtlas);
			if(tex != null) {
				iconTexture.gameObject.SetActive(true);
				Destroy(iconSprite.gameObject);
				
				tex.setUITexture(iconTexture);
				iconTexture.transform.localPosition = new Vector3(0,0,-1);
				
			}
		}
	}

	// 根据配置更新消息窗口
	public void updateMsgBoxByConfig(MessageConfig msgCfg,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del)
	{
		_currentMsgCfg = msgCfg;
		
		_btn1Del = button1Del;
		_btn2Del = button2Del;

		// Both captions are filled while button2 still exists; _updateMsgType runs last because it
		// may destroy button2.
		UILabel label1 = button1.GetComponentInChildren<UILabel>();
		UILabel label2 = button2.GetComponentInChildren<UILabel>();

		label1.text = Localization.instance.Get(msgCfg.Button1);
		label2.text = Localization.instance.Get(msgCfg.Button2);
		textLabel.text = Localization.instance.Get(msgCfg.MessageContent);

		_updateMsgType();
	}
	
	// 根据配置更新消息窗口
	public void updateMsgBoxByConfig(MessageConfig msgCfg,string text1,MsgPanelBoxDelegate button1Del,MsgPanelBoxDelegate button2Del,bool bOnlyShowText)
	{
		_currentMsgCfg = msgCfg;
		
		_btn1Del = button1Del;
		_btn2Del = button2Del;

		UILabel label1 = button1.GetComponentInChildren<UILabel>();
		UILabel label2 = button2.GetComponentInChildren<UILabel>();
		
		label1.text = Localization.instance.Get(msgCfg.Button1);
		label2.text = Localization.instance.Get(msgCfg.Button2);
		
		// With bOnlyShowText, the caller's text replaces the content. Otherwise text1 fills {0} of
		// the localized content; for example, content "Got {0}" with text1 "5 gold" gives "Got 5
		// gold".
		if(bOnlyShowText)
		{
			textLabel.text =  text1;
		}
		else
		{
			textLabel.text =  string.Format(Localization.instance.Get(msgCfg.MessageContent),text1);
		}

		_updateMsgType();

	}

	private void dealWithJump()
	{
		//如果有跳转
	}

	
}
