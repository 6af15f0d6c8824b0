/*
 * Drives the purchase flow. Initialize creates a persistent GameObject holding the controller,
 * subscribes to the success and in-process notifications, reads the retry interval and loads the
 * charge list into DataCenter. ChargeSelectItem remembers the chosen slot, shows the spinner and
 * sends an order request, and the platform's pay callback sends a check request with the order id.
 * When a check reply reports an error, ChargeCheckAgain schedules PayResultCallBackAgain after
 * CheckInterval seconds, which re-sends the check for the SDK's unchecked order and counts the
 * attempt until the configured limit is reached.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using Net;
using Object = UnityEngine.Object;

public class ChargeController : MonoBehaviour, IChargeController
{
	private ChargeItemSlot currentSlot;
    /// <summary>
    /// Re-checks made so far; reset when no unchecked order remains or the retry limit is hit.
    /// </summary>
    private int CheckAgainCount;
    /// <summary>
    /// Delay in seconds between re-checks, read from RechargeRequestTime in init and passed to
    /// Invoke.
    /// </summary>
    private int CheckInterval;

	private static GameObject _Obj;
	public static ChargeController Initialize()
	{
		_Obj = new GameObject();
		ChargeController controller = _Obj.AddComponent<ChargeController>();
		// Keeps the controller across scene loads, so the listeners added in init stay registered.
		Object.DontDestroyOnLoad(controller);
		_Obj.name = "ChargeController";
        controller.init();
        controller.SetChargeList();

		return controller;
	}

	public static void Release()
	{
		Object.DestroyObject(_Obj);
	}

    void init()
    {
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Charge_Token_Success,ChargeTokenSucc);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Charge_Token_In_Processed, ChargeCheckAgain);
        // int.Parse throws if the setting's value is not an integer.
        this.CheckInterval = int.Parse(Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("RechargeRequestTime").Value);
    }

    public void setChargeFirstInfo(List<int> _noFirstChargeIdList)
    {

    }

	/// <summary>
	/// A null list rebuilds the charge list from the JSON charge tables; a given list replaces it
	/// as is.
	/// </summary>
	public void SetChargeList(List<ChargeData> list = null)
	{
		if ( list ==null )
		{
			List<ChargeData> retList = new List<ChargeData>();
			retList.Clear();
			List<ChargeFirstData> _chargeFirstData = new List<ChargeFirstData>();
			_chargeFirstData.Clear();
			List<int> firstChargePrice = new List<int>();
		
		
			Dictionary<string, object> chargeData = Singleton<JsonConfigReader>.Ins.GetConfigDict(JsonConfigReader.JsonConfigFile.ChargeConfigTable);
			Dictionary<string, object> chargeFirstData = Singleton<JsonConfigReader>.Ins.GetConfigDict(JsonConfigReader.JsonConfigFile.ChargeFirstConfigTable);
			
			// Collects the first-charge prices; a charge item counts as a first charge when its
			// RMBPrice equals one of them.
			foreach (KeyValuePair<string,object> data in chargeFirstData)
			{
				Dictionary<string, object> dict = data.Value as Dictionary<string, object>;
				ChargeFirstData firData = new ChargeFirstData();
				firData.ID = int.Parse(data.Key.ToString());
				firData.Price = dict["Price"].ToString();
				firData.GoldNumber = dict["GoldNumber"].ToString();
				_chargeFirstData.Add(firData);
				firstChargePrice.Add(int.Parse(firData.Price));
				
			}
		
			Singleton<DataCenter>.Ins.m_ChargeFirstList = _chargeFirstData;
			foreach(KeyValuePair<string,object> data in chargeData)
			{
				Dictionary<string,object> dict = data.Value as Dictionary<string,object>;
				ChargeData item = new ChargeData();
				item.ID = int.Parse(data.Key.ToString());
				item.RechargeDesc = dict["RechargeDesc"].ToString();
				item.RechargeIconAtlas = dict["RechargeIconAtlas"].ToString();
				item.RechargeIconName = dict["RechargeIconName"].ToString();
				item.RechargeName = dict["RechargeName"].ToString();
				item.ShowPrice = dict["ShowPrice"].ToString();
				item.RMBPrice = int.Parse(dict["RMBPrice"].ToString());
				item.TokenNum = int.Parse(dict["TokenNum"].ToString());
                item.IDString = dict["IDString"].ToString();
				item.CurrencyAtlas = dict["CurrencyAtlas"].ToString();
				item.CurrencyIcon = dict["CurrencyIcon"].ToString();
				item.PurchaseTimes = int.Parse(dict["PurchaseTimes"].ToString());
				item.GoldNumber = int.Parse(dict["GoldNumber"].ToString());
				item.MonthCardDay = int.Parse(dict["MonthCardDay"].ToString());
				// e.g. with first-charge prices 6 and 30, an item priced 30 keeps true and one
				// priced 68 is set to false. A missing key in a table entry throws.
				item.IsFirstCharge = true;
				retList.Add(item);
				if (!firstChargePrice.Contains(item.RMBPrice))
				{
					item.IsFirstCharge = false;
				}
			}

			Singleton<DataCenter>.Ins.m_ChargeList = retList;
		}
		else
		{
			Singleton<DataCenter>.Ins.m_ChargeList = list;
		}
	}

    /// <summary>
    /// Linear search by ID that returns the first match's month-card days, or 0 when no item
    /// matches.
    /// </summary>
    public int GetMonthCardDayNum(int iProductID)
    {
        int iMonthCardDayNum = 0;
        foreach(ChargeData cdatitem in Singleton<DataCenter>.Ins.m_ChargeList)
        {
            if(iProductID == cdatitem.ID)
            {
                return cdatitem.MonthCardDay;
            }
        }

        return iMonthCardDayNum;
    }

    public void ChargeSelectItem(ChargeItemSlot slot)
	{
		currentSlot = slot;
        MoreMessageSpin.Ins.Show();
        BusinessOrder_Request data = new BusinessOrder_Request();
        data.formid = Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentPid();
        data.goodsidx = currentSlot.mChargeData.ID;
        // Each order buys exactly one unit of the selected item.
        data.goodscount = 1;
        data.productidx = currentSlot.mChargeData.IDString;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<BusinessOrder_Request>(NetProtocol.CP_PLATFORM_ORDER, data);
	}
	
	public ChargeItemSlot GetCurrentChargeItemSlot()
	{
		return currentSlot;
	}

    // 充值回调函数，SDK会通过此回调函数告诉游戏支付是否成功
    public void PayResultCallBack(bool ifSuccess, object data)
	{
        if (ifSuccess)
        {
            BusinessCheck_Request smsg = new BusinessCheck_Request();

            // The cast throws if data is not an EventData; its first object is the order id sent
            // in the check.
            EventData ed = (EventData)data;
            smsg.order = (string)ed.m_FirstObject;

            // The analytics call needs the order id, price and currency all set, but the check
            // request is sent either way.
            if (ed.m_FirstObject != null && ed.m_SecondObject != null && ed.m_ThirdObject != null)
            {
                DataEyeMG.DCVirtualCurrencyPaymentSuccess((string)ed.m_FirstObject, (double)ed.m_SecondObject, (string)ed.m_ThirdObject, string.Empty);
            }
            BaseMonoMG<NetMG>.Ins.SendToMainSrv<BusinessCheck_Request>(NetProtocol.CP_PLATFORM_CHECK, smsg);
        }
        else
        {
            // A failed payment sends no check, so only the spinner is closed.
            MoreMessageSpin.Ins.Hide();
        }
	}

    private void ChargeCheckAgain()
    {
        int chargeRequestCount;
        // Read on every call, so the retry limit follows the current setting.
        chargeRequestCount = int.Parse(Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("RechargeRequestNum").Value);

        // e.g. with a limit of 3, error replies at counts 0, 1 and 2 schedule retries; the fourth
        // error reply hides the spinner and resets the count.
        if (CheckAgainCount < chargeRequestCount)
        {
            // Invoke finds the method by name and waits CheckInterval seconds.
            base.Invoke("PayResultCallBackAgain", CheckInterval);
        }
        else
        {
            MoreMessageSpin.Ins.Hide();
            CheckAgainCount = 0;
        }
    }

    private void ChargeTokenSucc()
    {
        // A success resets the count only once the SDK reports no unchecked order left.
        UncheckOrderData ifBusinessOrderReturn = LibKuaifaSDKInterface.GetUncheckOrder();

        if (ifBusinessOrderReturn == null)
        {
            CheckAgainCount = 0;
        }
    }

    private void PayResultCallBackAgain()
    {
        UncheckOrderData ifBusinessOrderReturn = LibKuaifaSDKInterface.GetUncheckOrder();

        if (ifBusinessOrderReturn != null)
        {
            // Builds the same shape the SDK callback passes: order id, price as double and the
            // currency code "CNY".
            EventData ed = new EventData(ifBusinessOrderReturn.strOrderId, (double)ifBusinessOrderReturn.iProdPrice, "CNY");
            PayResultCallBack(true, ed);

            // Counted after the request goes out; its reply decides whether ChargeCheckAgain runs
            // again.
            CheckAgainCount++;
        }
        else
        {
            CheckAgainCount = 0;
        }
    }
}
