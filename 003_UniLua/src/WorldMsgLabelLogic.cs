/*
 * Moves one HTML-rendered banner line from right to left across the clip area of its parent panel.
 * SetMsgContent parks the label far to the right and waits half a second for the HTML children to
 * exist. It then measures them, places the label at the right edge of the clip area and starts
 * rolling. Update fires the entered and left callbacks once each and destroys the label after it
 * has travelled a further clip width. Clicked links are routed to onLinkClicked, which opens a
 * player contact panel or an item info window.
 */
using UnityEngine;
using ClientProtocol;
using Cmd;
using HTMLEngine;

/// <summary>
/// 滚动条中每一条浮动的字符串
/// </summary>
public class WorldMsgLabelLogic : MonoBehaviour
{
	public WorldMsgFullyEnteredClipAreaCallback OnWorldMsgFullyEnteredClipArea;
	public WorldMsgFullyLeftClipAreaCallback OnWorldMsgFullyLeftClipArea;

	public NGUIHTML HtmlNgui;

	private float _LabelLength = 0;
	private Vector4 _ClipRange;
	private bool _IsStartRoll = false;

	public float RollSpeed = 1;

	void Update()
	{
		if (_IsStartRoll)
		{
			// Moves left 50 local units per second.
			transform.localPosition = new Vector3(transform.localPosition.x - Time.deltaTime * 50, transform.localPosition.y, transform.localPosition.z);
		}
		else
		{
			return;
		}

		// With clip width 800 and length 300, the label starts at x 400 and counts as fully
		// entered below x 20, once its right end is 80 units inside the right edge.
		if (transform.localPosition.x < _ClipRange.z / 2 - _LabelLength - 80)
		{
			if (OnWorldMsgFullyEnteredClipArea != null)
			{
				OnWorldMsgFullyEnteredClipArea();
				OnWorldMsgFullyEnteredClipArea = null;
			}
		}

		// With the same numbers, the label fully leaves below x -700 after 22 seconds (1100 units
		// at 50 per second) and is destroyed below x -1100.
		if (transform.localPosition.x < -_ClipRange.z / 2 - _LabelLength)
		{
			if (OnWorldMsgFullyLeftClipArea != null)
			{
				OnWorldMsgFullyLeftClipArea();
				// Each callback is cleared after firing so it runs at most once.
				OnWorldMsgFullyLeftClipArea = null;
			}
		}

		if (transform.localPosition.x < -(_LabelLength + _ClipRange.z))
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 设置显示的信息内容
	/// </summary>
	/// <param name="msg"></param>
	public void SetMsgContent(string msg)
	{
		// clipRange.z is the clip width of the panel, the basis of every threshold in Update.
		_ClipRange = transform.parent.GetComponent<UIPanel>().clipRange;

		
		HtmlNgui.html = msg;
	    _LabelLength = 0;
		// Parks the label 5000 units to the right, so the unmeasured text stays outside the
		// visible area until UpdateLabelLength places it.
		transform.localPosition = new Vector3(transform.localPosition.x + 5000, transform.localPosition.y, transform.localPosition.z);
		// The delay gives the HTML engine time to create the child labels before they are
		// measured.
		Invoke("UpdateLabelLength",0.5f);
	}

	void UpdateLabelLength()
	{
		foreach (Transform label in transform)
		{
			UILabel tempLabel = label.GetComponent<UILabel>();
			if (tempLabel != null)
			{
				// Label width is the font's printed size times 20; children without a UILabel add
				// their x scale instead.
				_LabelLength += tempLabel.font.CalculatePrintedSize(tempLabel.text, true, UIFont.SymbolStyle.Colored).x * 20;

				tempLabel.effectStyle = UILabel.Effect.Outline;
				tempLabel.effectColor = Color.black;
				tempLabel.effectDistance = new Vector2(0.5f,0.5f);
			}
			else
			{
				_LabelLength += label.localScale.x;
			}
		}
		transform.localPosition = new Vector3(_ClipRange.z / 2, transform.localPosition.y, transform.localPosition.z);
		_IsStartRoll = true;
	}







	/// <summary>
	/// HTML代码中的链接被点击后的响应（主要是玩家名字等跳转点击/装备点击查看装备信息）
	/// </summary>
	/// <param name="senderGo">传递过来的这个NGUILink Text的go</param>
	void onLinkClicked(GameObject senderGo)
	{
		NGUILinkText link =  senderGo.GetComponent<NGUILinkText>();
		if (link != null)
		{
			//if the player name is zero, do nothing
			if (link.linkText == "0")
			{
				return;
			}

			//the player name is clicked
			if(senderGo.name == "name")
			{
				// A link on the local player's own name does nothing. int.Parse throws if linkText
				// is not numeric.
				if(Singleton<DataCenter>.Ins.mGameLoginLogicData.loginInfo.u_id == int.Parse(link.linkText))
				{
					return;
				}
				GameObject playerListObj = UiFactory.Ins.ShowUIWithoutUpdateZ(UiPrefabName.ChatContactPanel, UIEffectType.None);
				//设置父节点
				playerListObj.transform.parent = senderGo.transform.parent;
				
				playerListObj.GetComponent<ChatContactPanelLogic>().SetFriendUID(null, int.Parse(link.linkText));
				
				// 要把传过来的object放在label子节点的下一层(靠前)
				playerListObj.transform.localPosition = new Vector3(senderGo.transform.localPosition.x, senderGo.transform.localPosition.y, senderGo.transform.localPosition.z - 10);
				// Setting Transform.parent keeps the world position, so the position computed in
				// the sender's parent space survives the move up one level. z -10 puts the panel
				// just ahead of the link.
				playerListObj.transform.parent = senderGo.transform.parent.parent;
				playerListObj.transform.localScale = new Vector3(1, 1, 1);
				
				
			}
			if (senderGo.name == "equip")
			{
				AskForItemData(link.linkText);
			}

		}
	}


	public void AskForItemData(string itemDataStr)
	{
		// For equip links, linkText holds a serialized ItemData_Response, which is rebuilt here
		// and shown in a modal item info window.
		Cmd.ItemData_Response itemData = UnityUtility.StringToObject<Cmd.ItemData_Response>(itemDataStr);
		CP_FIND_ITEM_CallBack(new ItemData(itemData));
	}
	
	public void CP_FIND_ITEM_CallBack(ItemData _Item)
	{
		GameObject item_statics = UiFactory.Ins.ShowModalUI(UiPrefabName.ItemStaticsInfo,false,UIEffectType.None);
		ItemStaticInfoScript infoScript =  item_statics.GetComponent<ItemStaticInfoScript>();
		infoScript.SetItemInfo(_Item, 100);
		
	}



}
