/*
 * Handles the server's reply to an order request. It decodes the order and looks up the slot that
 * ChargeController.ChargeSelectItem stored. From the order and the slot's charge data it builds
 * named purchase fields, then starts the PlatformMG coroutine "PurchaseAsyn" with them. A nonzero
 * error code only logs and hides the spinner.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using ProtoBuf;

public class CP_PLATFORM_ORDER_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode == 0)
        {
            if (_MsgBuffer == null)
            {
                return;
            }

            var table = SerializerFunc.Deserialize<BusinessOrder_Response>(_MsgBuffer);

            // Relies on ChargeSelectItem having stored the slot before the order request was sent.
            ChargeItemSlot slot = Singleton<GlobalMG>.Ins.m_ChargeController.GetCurrentChargeItemSlot();

            string chargeItemName = Localization.instance.Get(slot.mChargeData.RechargeName);
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Clear();
            data.Add("OrderID", table.order);                       //服务器端订单号
            data.Add("ProdID", table.productidx);                   //产品ID
            DebugEx.PDebug(" CP_PLATFORM_ORDER_Handler ProdID = " + table.productidx);
            data.Add("ProdName", chargeItemName);                   //购买物品的名称
            data.Add("ProdPrice", table.price);                     //实际的价格
            // The reply carries a single price, so it fills both the current and the original
            // price.
            data.Add("ProdOriginPrice", table.price);               //打折前的价格，没有就传原价
            data.Add("ProdCount", table.goodscount);                //本次购买物品的总数量
            data.Add("IDString", slot.mChargeData.IDString);        //业务ID
            data.Add("PayDescription", chargeItemName);             //支付描述
            DebugEx.PDebug(" CP_PLATFORM_ORDER_Handler OrderID = " + table.order);
            // The coroutine is started by method name, so renaming PurchaseAsyn is not caught at
            // compile time.
            PlatformMG.Ins.StartCoroutine("PurchaseAsyn", data);
        }
        else
        {
            DebugEx.Error(" CP_PLATFORM_ORDER error" + _usErrorcode);
            MoreMessageSpin.Ins.Hide();
        }
    }
}
