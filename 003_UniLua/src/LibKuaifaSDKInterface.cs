/*
 * Connects the game to a native Android account and payment SDK. Outgoing calls for init, login,
 * logout, pay, role reports and level reports go through the SDK's Unity core instance. Results
 * come back as JSON strings into the *CallBack methods, and each one is parsed with MiniJSON and
 * branched on its "status" field. Login state lives in four credential fields: LoginCallBack sets
 * them, LogoutCallBack clears them, and LoginToPlatform reuses them to skip the SDK when they are
 * already filled. Purchases are tracked in a static pending-order list: PurchaseAsyn appends to it
 * before asking the SDK to pay, and PayCallBack then reports or drops an entry. On success
 * PayCallBack also schedules CheckPayResult, which hands the order to the charge controller.
 */
using UnityEngine;
using System.Collections.Generic;

internal class LibKuaifaSDKInterface : PlatformBaseInterface
{
    /// <summary>
    /// Pending orders, oldest first. GetUncheckOrder reads index 0, while RemoveUncheckOrderOnTop
    /// removes the last entry added. Because the list is static, it is shared across instances and
    /// only emptied by initAndroidEnv.
    /// </summary>
    public static List<UncheckOrderData> ms_UncheckOrderList = new List<UncheckOrderData>();

    /// <summary>
    /// Any status other than this value, not only KF_RET_STATUS_FAIL, takes the failure branch in
    /// the callbacks.
    /// </summary>
    private const int KF_RET_STATUS_SUCCESS = 1;
    private const int KF_RET_STATUS_FAIL = -1;

    public PlateformResult m_CurrentResult;

    /// <summary>
    /// These four fields are filled by a successful LoginCallBack and emptied by a successful
    /// LogoutCallBack. A non-empty m_strSdkOpenId is what the code treats as an SDK account being
    /// signed in.
    /// </summary>
    private string m_strSdkUserId = string.Empty;
    private string m_strSdkOpenId = string.Empty;
    private string m_strSdkUserName = string.Empty;
    private string m_strSdkAuthToken = string.Empty;

    private static AndroidJavaObject actvityJo;
    /// <summary>
    /// Looks up Unity's current Android activity on first use and caches it in a static field, so
    /// later calls reuse the same Java object.
    /// </summary>
    public static AndroidJavaObject AppContext
    {
        get
        {
            if (actvityJo == null)
            {
                AndroidJavaClass actJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                actvityJo = actJc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return actvityJo;
        }
    }

    public static UncheckOrderData GetUncheckOrder()
    {
        // Returns null on an empty list, and callers check for that before using the order.
        if (ms_UncheckOrderList.Count > 0)
        {
            return ms_UncheckOrderList[0];
        }
        return null;
    }

    public static void AddToUncheckOrderList(UncheckOrderData kUncheckOrderData)
    {
        // An order already present, as judged by List.Contains, is not added a second time.
        if (!ms_UncheckOrderList.Contains(kUncheckOrderData))
        {
            ms_UncheckOrderList.Add(kUncheckOrderData);
        }
    }

    public static void RemoveFromUncheckOrderList(string strOrderId)
    {
        // Removes only the first entry whose order id matches. An id with no match leaves the list
        // unchanged.
        for (int i = 0; i < ms_UncheckOrderList.Count; i++)
        {
            if (ms_UncheckOrderList[i].strOrderId == strOrderId)
            {
                ms_UncheckOrderList.RemoveAt(i);
                break;
            }
        }
    }

    public static void RemoveUncheckOrderOnTop()
    {
        int iCount = ms_UncheckOrderList.Count;
        if (iCount > 0)
        {
            ms_UncheckOrderList.RemoveAt(iCount - 1);
        }
    }

    /// <summary>
    /// Gives the SDK the activity and this GameObject's name. It then empties the pending orders,
    /// so orders left over from before initialisation are never reported.
    /// </summary>
    private void initAndroidEnv()
    {
        Assets.HJRSDKKitUnityCore.Instance.Init(AppContext, gameObject.name);
        ms_UncheckOrderList.Clear();
        DebugEx.Info("HJRSDKKitCore#Init");
    }

    public override PlateformResult InitializePlatform()
    {
        initAndroidEnv();
        // Reads the platform string and uses it to set the login manager's PID and server address
        // at startup.
        Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.SetPidAndSrvAdressInit(PlatformMG.ReadPlatformStr());
        return m_CurrentResult;
    }

    public override PlateformResult LoginToPlatform()
    {
        // With an open id already held, it skips the SDK and logs straight into the game's
        // third-party login using the cached open id and token. Without one, it starts the SDK
        // login, whose result arrives in LoginCallBack.
        if (!string.IsNullOrEmpty(m_strSdkOpenId))
        {
            string strPID = Singleton<ConfigMG>.Ins.m_IPConfigTable.GetConfigByKey("KuaifaSDK").PID;
            EventData LoginEvent = new EventData(m_strSdkOpenId, m_strSdkAuthToken);
            Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.Login_ThirdPlatform(strPID, LoginEvent);
        }
        else
        {
            Assets.HJRSDKKitUnityCore.Instance.Login(AppContext);
        }
        return m_CurrentResult;
    }

    public override PlateformResult Logout()
    {
        Assets.HJRSDKKitUnityCore.Instance.Logout();
        return m_CurrentResult;
    }
    //切换账号
    public override void SwitchAccount()
    {
        Assets.HJRSDKKitUnityCore.Instance.UserCenter();
    }
    //退出游戏
    public override void AppliconQuit()
    {
        Assets.HJRSDKKitUnityCore.Instance.ExitGame(AppContext);
    }

    public override PlateformResult PurchaseAsyn(object data)
    {
        MoreMessageSpin.Ins.Hide();
        // The data must be a dictionary holding every key below with the exact types the casts
        // expect. ProdPrice and ProdCount must be boxed ints, and ProdID must be a string that
        // int.Parse accepts. Any missing key or wrong type throws before the SDK is called.
        Dictionary<string, object> recData = data as Dictionary<string, object>;

        int iProdPrice = (int)recData["ProdPrice"];           //充值金额
        int iProdID = int.Parse((string)recData["ProdID"]);
        string strProdName = (string)recData["ProdName"];    //商品名称
        int iProdCount = (int)recData["ProdCount"];           //商品数量
        string strOrderId = (string)recData["OrderID"];       //订单号

        string strServerId = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString();
        string strServerName = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName;

        string strRoleId = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId.ToString();
        string strRoleName = Singleton<DataCenter>.Ins.m_PlayerData.PlayerName;
        string strRoleLevel = Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel.ToString();

        string strUserId = m_strSdkUserId;
        string strUserName = m_strSdkUserName;   //可选

        string strProdDesc = string.Empty;

        // The order is recorded before Pay is called, so PayCallBack can find it when the result
        // arrives. The product name is stored as its description, while Pay itself receives an
        // empty description.
        AddToUncheckOrderList(new UncheckOrderData() { iProdPrice = iProdPrice, strOrderId = strOrderId, strProdDesc = strProdName });
        Assets.HJRSDKKitUnityCore.Instance.Pay(iProdPrice, iProdID, strProdName, iProdCount, strOrderId, strServerId, strServerName, strRoleId, strRoleName, strRoleLevel, strUserId, strUserName, strProdDesc);
        return m_CurrentResult;
    }

    public override void DownloadNewVersionApk(string strApkUrl)
    {
        DebugEx.PDebug("DownloadNewVersionApk Start");
        // Builds an explicit intent for the plugin's download activity, passing the APK address as
        // the "url" extra, and starts that activity from the current one.
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", new object[2]{
                                AppContext, new AndroidJavaClass("com.brirelor.plugin.DownloadApkActivity")
         });
        int iFlagNewTask = 0x10000000;
        intentObject.Call<AndroidJavaObject>("addFlags", iFlagNewTask);
        intentObject.Call<AndroidJavaObject>("putExtra", "url", strApkUrl);
        AppContext.Call("startActivity", intentObject);

        // A pending Java exception from these JNI calls is printed and cleared here, so it does
        // not carry into later JNI calls.
        if (AndroidJNI.ExceptionOccurred() != System.IntPtr.Zero)
        {
            AndroidJNI.ExceptionDescribe();
            AndroidJNI.ExceptionClear();
        }
    }

    //登录时调用
    public override void OnLogin()
    {
        // Reports the SDK user id with the current logical server id from DataCenter. This needs
        // both the SDK login and the server info to be in place.
        Assets.HJRSDKKitUnityCore.Instance.OnLogin(m_strSdkUserId, Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString());
    }

    //创建角色完成时调用
    public override void OnCreateRole()
    {
        string strUserId = m_strSdkUserId;
        string strServerId = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString();
        string strServerName = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName;

        string strRoleId = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId.ToString();
        string strRoleName = Singleton<DataCenter>.Ins.m_PlayerData.PlayerName;

        Assets.HJRSDKKitUnityCore.Instance.onCreateRole(strUserId, strRoleId, strRoleName, strServerId, strServerName);
    }

    //充值成功时调用
    public void OnPay(int amount, string orderNumber, string productDesc)
    {
        string strServerId = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString();
        string strServerName = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName;
        string strUserId = m_strSdkUserId;

        string strRoleId = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId.ToString();
        string strRoleName = Singleton<DataCenter>.Ins.m_PlayerData.PlayerName;
        string strRoleLevel = Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel.ToString();

        Assets.HJRSDKKitUnityCore.Instance.onPay(amount, strServerId, strServerName, strUserId, strRoleId, orderNumber, strRoleLevel, productDesc, strRoleName);
    }

    public override void OnButtonClick(string strButtonClickDesc)
    {
        Assets.HJRSDKKitUnityCore.Instance.onButtonClick(strButtonClickDesc, m_strSdkUserId);
    }

    //升级时调用
    public override void OnUpgrade()
    {
        string strUserId = m_strSdkUserId;
        string strServerId = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString();
        string strServerName = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName;

        string strRoleLevel = Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel.ToString();
        string strRoleId = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId.ToString();
        string strRoleName = Singleton<DataCenter>.Ins.m_PlayerData.PlayerName;
        Assets.HJRSDKKitUnityCore.Instance.onUpgrade(strUserId, strServerId, strServerName, strRoleLevel, strRoleId, strRoleName);
    }

    //上报角色信息的时候调用 不定时上报            
    public override void OnServerRoleInfo()
    {

        string strRoleId = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId.ToString();
        string strRoleName = Singleton<DataCenter>.Ins.m_PlayerData.PlayerName;
        int iRoleLevel = Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel;
        string strServerId = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId.ToString();
        string strServerName = Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName;
        string strVipLevel = Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel.ToString();
        string strPartyName = string.Empty;
        // The party name stays empty when the player has no guild detail info.
        if (Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo() != null)
        {
            strPartyName = Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname;
        }

        Assets.HJRSDKKitUnityCore.Instance.onServerRoleInfo(strRoleId, strRoleName, iRoleLevel, strServerId, strServerName, strPartyName, strVipLevel);
    }

    //app固定回调函数集中处
    public void InitCallBack(string CallBackJson)
    {
        Dictionary<string, object> recData = MiniJSON.Json.Deserialize(CallBackJson) as Dictionary<string, object>;
        // The status is parsed but not acted on; this callback only logs the payload.
        int status = System.Convert.ToInt32(recData["status"]);
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }

    //  设备码登录回调函数
    public void LoginCallBack(string CallBackJson)
    {
        Dictionary<string, object> recData = MiniJSON.Json.Deserialize(CallBackJson) as Dictionary<string, object>;  //Ios和Android回调的数据一样操作,直接使用字典
        int status = System.Convert.ToInt32(recData["status"]);
        if (status == KF_RET_STATUS_SUCCESS)
        {
            // An open id that is already set means an account is signed in. In that case the game
            // player is logged out first, and the new credentials then replace the old ones.
            if (!string.IsNullOrEmpty(m_strSdkOpenId))
            {
                MoreMessageSpin.Ins.Show();
                SetPanelLogic.PlayerLogOut();
            }
            MoreMessageSpin.Ins.Show();
            // user id  游戏uid
            m_strSdkUserId = (string)recData["loginUserId"];

            //快发验证token 参数
            m_strSdkOpenId = (string)recData["loginOpenId"];
            m_strSdkUserName = (string)recData["loginUserName"];
            m_strSdkAuthToken = (string)recData["loginAuthToken"];


            // The PID comes from the "KuaifaSDK" entry of the config table. This is the same path
            // LoginToPlatform takes when credentials are already cached.
            string strPID = Singleton<ConfigMG>.Ins.m_IPConfigTable.GetConfigByKey("KuaifaSDK").PID;
            EventData LoginEvent = new EventData(m_strSdkOpenId, m_strSdkAuthToken);
            Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.Login_ThirdPlatform(strPID, LoginEvent);

        }
        else
        {
            // A failure with no account yet signed in starts the SDK login again, so login is
            // retried until it succeeds. A failure while an account is held is ignored.
            if (string.IsNullOrEmpty(m_strSdkOpenId))
            {
                Assets.HJRSDKKitUnityCore.Instance.Login(AppContext);
            }
        }
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }
    //登出回调函数
    public void LogoutCallBack(string CallBackJson)
    {
        MoreMessageSpin.Ins.Hide();
        Dictionary<string, object> recData = MiniJSON.Json.Deserialize(CallBackJson) as Dictionary<string, object>;  //Ios和Android回调的数据一样操作,直接使用字典
        // A payload that is not a JSON object leaves recData null, and the indexer then throws.
        // The same holds for every callback here.
        int status = System.Convert.ToInt32(recData["status"]);
        if (status == KF_RET_STATUS_SUCCESS)
        {
            DebugEx.Info("OnLogoutSuccess !!!");

            SetPanelLogic.PlayerLogOut();

            // Emptying the credentials makes the next LoginToPlatform go through the SDK login
            // again.
            m_strSdkUserId = string.Empty;
            m_strSdkOpenId = string.Empty;
            m_strSdkUserName = string.Empty;
            m_strSdkAuthToken = string.Empty;
        }
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }

    //支付完成通知回调函数
    public void PayCallBack(string CallBackJson)
    {
        Dictionary<string, object> recData = MiniJSON.Json.Deserialize(CallBackJson) as Dictionary<string, object>;  //Ios和Android回调的数据一样操作,直接使用字典
        int status = System.Convert.ToInt32(recData["status"]);
        if (status == KF_RET_STATUS_SUCCESS)    //支付成功才上报
        {
            // On success, the oldest pending order is reported to the SDK when one exists.
            // CheckPayResult is then scheduled by name to run after 0.5 seconds.
            UncheckOrderData kUncheckOrderData = GetUncheckOrder();
            if (kUncheckOrderData != null)
            {
                OnPay(kUncheckOrderData.iProdPrice, kUncheckOrderData.strOrderId, kUncheckOrderData.strProdDesc);
            }

            Invoke("CheckPayResult", 0.5f);
        }
        else
        {
            // On failure, the most recently added pending order is dropped.
            RemoveUncheckOrderOnTop();
        }
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }
    //检查充值结果
    private void CheckPayResult()
    {
        // It reads the pending list when it runs, not when it was scheduled. If the list has been
        // emptied in the meantime, nothing is sent.
        UncheckOrderData kUncheckOrderData = GetUncheckOrder();
        if (kUncheckOrderData == null)
        {
            return;
        }

        EventData kEventData = new EventData(kUncheckOrderData.strOrderId, (double)kUncheckOrderData.iProdPrice, "CNY");   //订单编号,用于查询订单是否完成  产品价格,以元为单位  币种为CNY
        // Passes true and an EventData of order id, price as a double and "CNY" to the charge
        // controller, which takes it from there.
        Singleton<GlobalMG>.Ins.m_ChargeController.PayResultCallBack(true, kEventData);
    }
    //退出游戏回调函数
    public void ExitGameCallBack(string CallBackJson)
    {
        Dictionary<string, object> recData = MiniJSON.Json.Deserialize(CallBackJson) as Dictionary<string, object>;  //Ios和Android回调的数据一样操作,直接使用字典
        int status = System.Convert.ToInt32(recData["status"]);
        if (status == KF_RET_STATUS_SUCCESS)
        {
            // The application quits only when the SDK reports success, so a cancelled exit leaves
            // the game running.
            Application.Quit();
        }
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }
  
    //订单状态回调
    public void OrderResultCallBack(string CallBackJson)
    {
        DebugEx.Info("HJRSDKKitCore#" + CallBackJson);
    }
}
