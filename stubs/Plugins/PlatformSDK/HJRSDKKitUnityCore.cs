// Stand-in of the platform SDK's Unity bridge (sign-in and payment on Android). The SDK is not
// rebuilt: its calls answer through the callbacks the game object given to Init receives, a frame
// later, as the SDK's messages would arrive. Sign-in answers "not signed in" (after the wait of a
// user closing the login window) and payment answers "unpaid", unless a test's own call sets
// another answer (LoginAnswer, PayAnswer). Logout and quit answer success. The reports
// (OnLogin, onPay, ...) are kept in Reports.
using System.Collections.Generic;
using UnityEngine;

namespace Assets
{
    public class HJRSDKKitUnityCore
    {
        private const string Failure = "{\"status\":-1}";
        private const string Success = "{\"status\":1}";

        /// <summary>Seconds the login window stays up before it answers.</summary>
        private const float LoginWaitSeconds = 5f;

        private static HJRSDKKitUnityCore s_Instance;
        private string m_Receiver;

        public static HJRSDKKitUnityCore Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new HJRSDKKitUnityCore();
                return s_Instance;
            }
        }

        /// <summary>The JSON the next sign-in answers; null is "not signed in".</summary>
        public string LoginAnswer;

        /// <summary>The JSON the next payment answers; null is "unpaid".</summary>
        public string PayAnswer;

        /// <summary>The reports and requests the game made, in order, as "name arg1 arg2 ...".</summary>
        public readonly List<string> Reports = new List<string>();

        public void Init(AndroidJavaObject context, string gameObjectName)
        {
            m_Receiver = gameObjectName;
            Answer("InitCallBack", Success, 0f);
        }

        public void Login(AndroidJavaObject context)
        {
            Report("Login");
            string answer = LoginAnswer;
            LoginAnswer = null;
            Answer("LoginCallBack", answer ?? Failure, answer == null ? LoginWaitSeconds : 0f);
        }

        public void Logout()
        {
            Report("Logout");
            Answer("LogoutCallBack", Success, 0f);
        }

        public void UserCenter() { Report("UserCenter"); }

        public void ExitGame(AndroidJavaObject context)
        {
            Report("ExitGame");
            Answer("ExitGameCallBack", Success, 0f);
        }

        public void Pay(int price, int prodId, string prodName, int count, string orderId, string serverId, string serverName, string roleId, string roleName, string roleLevel, string userId, string userName, string prodDesc)
        {
            Report("Pay", price, prodId, prodName, count, orderId);
            string answer = PayAnswer;
            PayAnswer = null;
            Answer("PayCallBack", answer ?? Failure, 0f);
        }

        public void OnLogin(string userId, string serverId) { Report("OnLogin", userId, serverId); }

        public void onCreateRole(string userId, string roleId, string roleName, string serverId, string serverName) { Report("onCreateRole", userId, roleId, roleName, serverId); }

        public void onPay(int amount, string serverId, string serverName, string userId, string roleId, string orderNumber, string roleLevel, string productDesc, string roleName) { Report("onPay", amount, orderNumber); }

        public void onButtonClick(string desc, string userId) { Report("onButtonClick", desc); }

        public void onUpgrade(string userId, string serverId, string serverName, string roleLevel, string roleId, string roleName) { Report("onUpgrade", roleLevel); }

        public void onServerRoleInfo(string roleId, string roleName, int roleLevel, string serverId, string serverName, string partyName, string vipLevel) { Report("onServerRoleInfo", roleId, roleLevel); }

        private void Report(string name, params object[] args)
        {
            Reports.Add(args.Length == 0 ? name : name + " " + string.Join(" ", args));
        }

        /// <summary>Sends the answer to the receiver's method after the wait (at least a frame).</summary>
        private void Answer(string method, string json, float wait)
        {
            GameObject pump = new GameObject("HJRSDKKit answer");
            pump.AddComponent<SdkAnswer>().Set(m_Receiver, method, json, wait);
        }
    }

    internal class SdkAnswer : MonoBehaviour
    {
        private string m_Receiver;
        private string m_Method;
        private string m_Json;
        private float m_Due;

        public void Set(string receiver, string method, string json, float wait)
        {
            m_Receiver = receiver;
            m_Method = method;
            m_Json = json;
            m_Due = Time.time + wait;
        }

        void Update()
        {
            if (Time.time + 0.0001f < m_Due)
                return;
            GameObject receiver = m_Receiver == null ? null : GameObject.Find(m_Receiver);
            if (receiver != null)
                receiver.SendMessage(m_Method, m_Json);
            Destroy(gameObject);
        }
    }
}
