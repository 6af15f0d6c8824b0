/*
 * Handles the server's reply to a payment check. On success it removes the checked order from the
 * SDK's unchecked list, stores the new VIP level and experience, and adds the token count to
 * today's recharge total. It then broadcasts the token, purchase and success notifications and
 * hides the spinner. On a nonzero error code it only broadcasts Charge_Token_In_Processed, which
 * ChargeController answers by scheduling another check.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using ProtoBuf;

public class CP_PLATFORM_CHECK_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode == 0)
        {
            if (_MsgBuffer == null)
            {
                return;
            }

            BusinessCheck_Request requestSendBuffer = null;
            if (_MsgSend != null)
            {
                // _MsgSend is the request that was sent, so its order id is the one this reply
                // confirms.
                requestSendBuffer = SerializerFunc.Deserialize<BusinessCheck_Request>(_MsgSend);

                LibKuaifaSDKInterface.RemoveFromUncheckOrderList(requestSendBuffer.order);
            }

            // A null _MsgBuffer returned early above, so the reply is decoded only when it is
            // present.
            var receivedBuffer = SerializerFunc.Deserialize<BusinessCheck_Response>(_MsgBuffer);

            Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel = receivedBuffer.viplevel;
            Singleton<DataCenter>.Ins.m_PlayerData.VIPexp = receivedBuffer.vipexp;
            Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Player_Token_Change, receivedBuffer.tokennum);
            Singleton<NotificationMG>.Ins.Broadcast<List<int>>(AllEvent.Player_Buy_Product_Success, receivedBuffer.product_idx_list);
            Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Achievement_Data_Store_Recharge_Token, receivedBuffer.tokennum);

            // 充值钻石数量及当日充值钻石数量
            EventMG.GameEvent.PostEvent(GameEventType.RechargeToken, null, null, EventHandleType.InUpdate);
            // The daily total is raised between the two posted events; e.g. a day total of 100 and
            // a reply with 60 tokens gives 160.
            Singleton<DataCenter>.Ins.RechargeTokenTodayNums += receivedBuffer.tokennum;
            EventMG.GameEvent.PostEvent(GameEventType.RechargeRokenToady, null, null, EventHandleType.InUpdate);


            Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Charge_Token_Success);

            // Closes the waiting spinner that ChargeSelectItem showed when the order was placed.
            MoreMessageSpin.Ins.Hide();
        }
        else
        {
            Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Charge_Token_In_Processed);
        }
    }
}
