/*
 * Runs repeating network probes from a persistent MonoBehaviour and prints running success and
 * failure counts. Every _Time seconds Update calls Test, which tallies Unity's reachability state
 * and starts a DNS lookup plus three asynchronous TCP connects to hosts read from the config
 * table. Each probe's delay field is also its in-flight flag: it is set non-zero when the probe
 * starts, grown each frame by AddTime, and reset to zero by the probe's callback. Callbacks run
 * off the main thread, so they write report lines into m_Dic under its lock, and Update prints and
 * clears those lines on the main thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestFunc : MonoBehaviour
{
    /// <summary>
    /// Seconds between probe rounds; Update resets the countdown to this after each round.
    /// </summary>
    public float _Time = 1f;
    /// <summary>
    /// Countdown to the next round; starting at zero makes the first Update run Test at once.
    /// </summary>
    private float m_Interval = 0f;
    

    /// <summary>
    /// Rounds run so far; the next three fields count how often each reachability state was seen at
    /// the start of a round.
    /// </summary>
    private int m_iTotleCount = 0;
    private int m_iDicConnCount = 0;
    private int m_iWiFICount = 0;
    private int m_iDataCount = 0;

    //Test DNS
    private float m_DNSDelay = 0f;
    private int m_DNSSuccCount = 0;
    private int m_DNSFailCount = 0;

    //Test Connect Login Srv
    private TcpClient m_LoginNetSrv = null;
    /// <summary>
    /// Zero means no login connect is in flight; otherwise it holds roughly the seconds since the
    /// connect began.
    /// </summary>
    private float m_ConnLoginServerDelay = 0f;
    private int m_ConnLoginSuccCount = 0;
    private int m_ConnLoginFailCount = 0;

    //Test Connect Logic Srv
    private TcpClient m_LogicNetSrv = null;
    private float m_ConnLogicServerDelay = 0f;
    private int m_ConnLogicSuccCount = 0;
    private int m_ConnLogicFailCount = 0;

    //Test Connect Sina Srv
    private TcpClient m_NetSina = null;
    private float m_ConnSinaDelay = 0f;
    private int m_ConnSinaSuccCount = 0;
    private int m_ConnSinaFailCount = 0;

    //Test UnityConnect Login Srv
    private int m_UnityConnSrvSuccCount = 0;
    private int m_UnityConnSrvFailCount = 0;
    /// <summary>
    /// True when no Network.Connect coroutine is running; UnityConnectSrv refuses to start another
    /// while this is false.
    /// </summary>
    private bool m_FinishUnityConnectSrv = true;

    //Test UnityConnect Sina Srv
    private WWW m_WWW = null;
    private int m_UnityConnSinaSuccCount = 0;
    private int m_UnityConnSinaFailCount = 0;
    private bool m_FinishWWWConnectSina = true;


    /// <summary>
    /// Report lines keyed by probe name, filled by callbacks and drained by Update, and also the
    /// lock object guarding the delay fields. A newer result for the same key overwrites an earlier
    /// one not yet printed.
    /// </summary>
    Dictionary<string, string> m_Dic = new Dictionary<string, string>();

	// Use this for initialization
	void Start () 
    {
	    // Keeps the probe object, and its counters, alive across scene loads.
	    DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Example: with _Time 1 and frames of 0.25 s, the first frame goes from 0 to -0.25 and
        // runs Test, then Test runs again every fourth frame after that.
        m_Interval -= Time.deltaTime;
        if (m_Interval <= 0)
        {
            Test();
            m_Interval = _Time;
        }
        // Runs after Test in the same frame, so a probe started now already counts two frames'
        // time by the end of this frame, and reported delays include that extra frame.
        AddTime();

        // Prints the callback results, then clears them so each is printed once. The lock keeps
        // the callbacks from writing meanwhile.
        lock (m_Dic)
        {
            foreach (KeyValuePair<string, string> content in m_Dic)
            {
                DebugEx.PrintInfo(content.Key, content.Value);
            }
            m_Dic.Clear();
        }

	}

    void Test()
    {
        ++m_iTotleCount;
        DebugEx.PrintInfo("Totle Check", "" + m_iTotleCount);

        // Each round adds to at most one of the three tallies.
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable :
                ++m_iDicConnCount;
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                ++m_iDataCount;
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                ++m_iWiFICount;
                break;
            default:
                break;
        }
        DebugEx.PrintInfo("Unity Check", "DisConn " + m_iDicConnCount + ",Data Conn " + m_iDataCount + ",WIFI " + m_iWiFICount);

        // The three connect probes return at once while their previous attempt is still pending;
        // the DNS probe waits at most 20 seconds.
        GetHost();
        ConnectLoginSrv();
        ConnectLogicSrv();
        ConnectSina();
       
    }

    void AddTime()
    {
        // Under the callbacks' lock, so a reset to zero is not written over.
        lock (m_Dic)
        {
            // Only in-flight probes (delay above zero) accumulate time; idle ones stay at zero,
            // which is what lets their guards start a new attempt.
            if (m_DNSDelay > 0f)
            {
                m_DNSDelay += Time.deltaTime;
            }
            if (m_ConnLogicServerDelay > 0f)
            {
                m_ConnLogicServerDelay += Time.deltaTime;
            }
            if (m_ConnLoginServerDelay > 0f)
            {
                m_ConnLoginServerDelay += Time.deltaTime;
            }
            if (m_ConnSinaDelay > 0f)
            {
                m_ConnSinaDelay += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// The address of a probe's target, a setting of the config DB.
    /// </summary>
    static string Setting(string key)
    {
        // Reads Value straight from the lookup result, so any exception from the lookup lands in
        // the calling probe's catch block.
        return Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey(key).Value;
    }

    //TestBegin GetHost
    void GetHost()
    {
        // Unlike the connect probes, a lookup pending for 20 seconds or more is abandoned and a
        // new one begins; if the old callback arrives later, it reports and zeroes the shared
        // delay.
        if (m_DNSDelay != 0f)
        {
            //Delay Small 20s
            if (m_DNSDelay < 20f)
                return;
        }
        
        try
        {
            // Set before the call so the field is already non-zero if the callback fires on
            // another thread before BeginGetHostEntry returns.
            m_DNSDelay = Time.deltaTime;
            Dns.BeginGetHostEntry(Setting("ProbeLoginHost"), new AsyncCallback(GetHostEntryCallback), null);
        }
        catch (Exception e)
        {
            // The lookup never started, so no callback will reset the delay; clearing it here lets
            // the next round retry.
            m_DNSDelay = 0f;
            ++m_DNSFailCount;
            DebugEx.PrintInfo("DNS Check", "Succ " + m_DNSSuccCount + ",Fail " + m_DNSFailCount + ",Delay " + 0);
            DebugEx.Error("Fail Begin GetHost " + e.Message);
        }
    }

    void GetHostEntryCallback(IAsyncResult _Ar)
    {
        string sIP = string.Empty;
        try
        {
            // EndGetHostEntry rethrows any lookup error, which is counted as a failure; an empty
            // address list also throws here and counts as a failure, and only the first address is
            // reported.
            IPHostEntry host = Dns.EndGetHostEntry(_Ar);
            sIP = "\n  IP = " + host.AddressList[0].ToString();
            ++m_DNSSuccCount;
        }
        catch (Exception e)
        {
            ++m_DNSFailCount;
            Debug.Log(e.Message);
        }
        finally
        {
            // Runs on the callback's thread; taking the lock makes the report write and the delay
            // reset one step with respect to AddTime and Update.
            lock (m_Dic)
            {
                m_Dic["DNS Check"] = "Succ " + m_DNSSuccCount + ",Fail " + m_DNSFailCount + ",Delay " + m_DNSDelay + sIP;
                m_DNSDelay = 0f;
            }
        }
    }
    //TestEnd GetHost

    //TestBegin ConnectLogicSrv
    void ConnectLogicSrv()
    {
        // This probe waits for its callback however long it takes; there is no 20-second cutoff as
        // in the DNS probe.
        if (m_ConnLogicServerDelay != 0f)
            return;

        try
        {
            // Set first so a callback running before BeginConnect returns still sees a non-zero
            // delay to report.
            m_ConnLogicServerDelay = Time.deltaTime;
            m_LogicNetSrv = new TcpClient();
            // Host and port both come from settings and the port text goes through int.Parse, so a
            // missing or malformed setting throws into the catch below.
            m_LogicNetSrv.BeginConnect(Setting("ProbeLogicHost"), int.Parse(Setting("ProbeServerPort")), new AsyncCallback(ConnectLogicSrvCallback), null);
        }
        catch (Exception e)
        {
            // The client has been created by the time Setting or int.Parse can throw, so it is
            // closed here along with clearing the delay for the next round.
            m_LogicNetSrv.Close();
            m_ConnLogicServerDelay = 0f;
            ++m_ConnLogicFailCount;
            DebugEx.PrintInfo("BeginConnect Login Srv IP", "Succ " + m_ConnLogicSuccCount + ",Fail " + m_ConnLogicFailCount + ",Delay " + 0);
            Debug.Log("Fail Begin Connect Logic" + e.Message);
        }
    }

    void ConnectLogicSrvCallback(IAsyncResult _Ar)
    {
        try
        {
            // EndConnect throws if the connection failed, which turns the attempt into a failure
            // count; on success nothing is sent, since the probe only measures whether a
            // connection can be made.
            m_LogicNetSrv.EndConnect(_Ar);
            ++m_ConnLogicSuccCount;
        }
        catch (Exception e)
        {
            ++m_ConnLogicFailCount;
            Debug.Log(e.Message);
        }
        finally
        {
            // Closed in both outcomes, before the report, so each round starts with a new client.
            m_LogicNetSrv.Close();
            lock (m_Dic)
            {
                m_Dic["BeginConnect Login Srv IP"] = "Succ " + m_ConnLogicSuccCount + ",Fail " + m_ConnLogicFailCount + ",Delay " + m_ConnLogicServerDelay;
                m_ConnLogicServerDelay = 0f;
            }
        }
    }
    //TestEnd ConnectLogicSrv

    //TestBegin ConnectLoginSrv
    void ConnectLoginSrv()
    {
        // Same in-flight guard and reporting pattern as the logic probe, aimed at the login host
        // on the shared probe port.
        if (m_ConnLoginServerDelay != 0f)
            return;

        try
        {
            m_ConnLoginServerDelay = Time.deltaTime;
            m_LoginNetSrv = new TcpClient();
            m_LoginNetSrv.BeginConnect(Setting("ProbeLoginHost"), int.Parse(Setting("ProbeServerPort")), new AsyncCallback(ConnectLoginSrvCallback), null);
        }
        catch (Exception e)
        {
            m_LoginNetSrv.Close();
            m_ConnLoginServerDelay = 0f;
            ++m_ConnLoginFailCount;
            DebugEx.PrintInfo("BeginConnect Login Srv", "Succ " + m_ConnLoginSuccCount + ",Fail " + m_ConnLoginFailCount + ",Delay " + 0);
            DebugEx.Error("Fail Begin Connect Login" + e.Message);
        }
    }

    void ConnectLoginSrvCallback(IAsyncResult _Ar)
    {
        try
        {
            // A refused or timed-out connect surfaces here as an exception and is counted as a
            // failure.
            m_LoginNetSrv.EndConnect(_Ar);
            ++m_ConnLoginSuccCount;
        }
        catch (Exception e)
        {
            ++m_ConnLoginFailCount;
            Debug.Log(e.Message);
        }
        finally
        {
            m_LoginNetSrv.Close();
            lock (m_Dic)
            {
                m_Dic["BeginConnect Login Srv"] = "Succ " + m_ConnLoginSuccCount + ",Fail " + m_ConnLoginFailCount + ",Delay " + m_ConnLoginServerDelay;
                m_ConnLoginServerDelay = 0f;
            }
        }
    }
    //TestEnd ConnectLoginSrv

    //TestBegin ConnectSina
    void ConnectSina()
    {
        if (m_ConnSinaDelay != 0f)
            return;

        try
        {
            m_ConnSinaDelay = Time.deltaTime;
            m_NetSina = new TcpClient();
            // Port 80 is fixed here rather than read from the settings.
            m_NetSina.BeginConnect(Setting("ProbeOutsideHost"), 80, new AsyncCallback(ConnectSinaCallback), null);
        }
        catch (Exception e)
        {
            m_ConnSinaDelay = 0f;
            ++m_ConnSinaFailCount;
            m_NetSina.Close();
            DebugEx.PrintInfo("BeginConnect Sina", "Succ " + m_ConnSinaSuccCount + ",Fail " + m_ConnSinaFailCount + ",Delay " + 0);
            Debug.Log("Fail Begin Connect Sina " + e.Message);
        }
    }

    void ConnectSinaCallback(IAsyncResult _Ar)
    {
        try
        {
            m_NetSina.EndConnect(_Ar);
            ++m_ConnSinaSuccCount;
        }
        catch (Exception e)
        {
            ++m_ConnSinaFailCount;
            Debug.Log(e.Message);
        }
        finally
        {
            // The socket is closed whether or not the connect succeeded, and the delay is zeroed
            // under the lock so the next round can start a new attempt.
            m_NetSina.Close();
            lock (m_Dic)
            {
                m_Dic["BeginConnect Sina"] = "Succ " + m_ConnSinaSuccCount + ",Fail " + m_ConnSinaFailCount + ",Delay " + m_ConnSinaDelay;
                m_ConnSinaDelay = 0f;
            }
        }
    }
    //TestEnd ConnectSina

    //TestBegin UnityConnectSrv
    void UnityConnectSrv()
    {
        // The finish flag keeps at most one of these coroutines running; only the coroutine itself
        // sets it back to true.
        if (false == m_FinishUnityConnectSrv)
            return;

        m_FinishUnityConnectSrv = false;
        // Started by name, so this string has to match the coroutine method's name exactly.
        StartCoroutine("UnityConnectSrvAsynFunc");
        
    }

    IEnumerator UnityConnectSrvAsynFunc()
    {
        float fTime = Time.realtimeSinceStartup;
        // Network.Connect returns its result code immediately; yielding that value in a Unity
        // coroutine just waits one frame, so fTime spans the call plus about one frame.
        NetworkConnectionError _Error = Network.Connect(Setting("ProbeLoginHost"), int.Parse(Setting("ProbeServerPort")));
        yield return _Error;
        m_FinishUnityConnectSrv = true;
        fTime = Time.realtimeSinceStartup - fTime;
        if (NetworkConnectionError.NoError == _Error)
        {
            ++m_UnityConnSrvSuccCount;
        }
        else
        {
            ++m_UnityConnSrvFailCount;

            DebugEx.Error("Unity NetWork Conn Srv Error " + _Error);
        }
        DebugEx.PrintInfo("Unity Conn Srv", "Succ " + m_UnityConnSrvSuccCount + ",Fail " + m_UnityConnSrvFailCount + ",Delay " + fTime);
        yield return null;
    }
    //TestEnd UnityConnectSrv

    //TestBegin UnityConnectSina
    void UnityConnectSina()
    {
        // Same one-at-a-time guard as UnityConnectSrv, here for the WWW request.
        if (false == m_FinishWWWConnectSina)
            return;

        m_FinishWWWConnectSina = false;
        StartCoroutine("UnityConnectSinaAsynFunc");
    }

    IEnumerator UnityConnectSinaAsynFunc()
    {
        float fTime = Time.realtimeSinceStartup;
        // The whole setting value is used as the request URL.
        m_WWW = new WWW(Setting("ProbeOutsideHost"));
        // Polled once per frame until the request completes, so fTime is real time rounded up to
        // whole frames.
        while (!m_WWW.isDone) //请求完毕没有
        {
            yield return null;
        }

        //请求完毕
        m_FinishWWWConnectSina = true;
        fTime = Time.realtimeSinceStartup - fTime;
        // Success means the error string is null or empty.
        if (string.Empty == m_WWW.error || null == m_WWW.error)
        {
            ++m_UnityConnSinaSuccCount;
        }
        else
        {
            ++m_UnityConnSinaFailCount;
            DebugEx.Error("Unity WWW Conn Sina Error " + m_WWW.error);
        }
        // Disposed and the field cleared, so a later run creates a fresh request.
        m_WWW.Dispose();
        m_WWW = null;
        DebugEx.PrintInfo("Unity WWW Conn Sina", "Succ " + m_UnityConnSinaSuccCount + ",Fail " + m_UnityConnSinaFailCount + ",Delay " + fTime);
        yield return null;
    }
    //TestEnd UnityConnectSina

    public static void PassLevel()
    {
        
        // Registers a handler for enter-tower replies before the loop and removes it after the
        // loop.
        EventMG.ProtocolEvent.AddFunc(Net.NetProtocol.CP_ENTER_TOWER, CP_ENTER_TOWER_CallBack);
        
        // Sends 60 tower indices, each as an enter request followed at once by a result request
        // with fixed values and the same three list entries.
        for (int i = 130002030; i < 130002090;i++ )
        {
            Cmd.TowerIdx_Request request = new Cmd.TowerIdx_Request();
            request.toweridx = i;
            NetMG.Ins.SendToMainSrv(Net.NetProtocol.CP_ENTER_TOWER, request);
             
            Cmd.TowerResult_Request result = new Cmd.TowerResult_Request();
            result.num = 10;
            result.appraise = 3;
            result.passtime = 10;
            result.list.Add(100100001);
            result.list.Add(100100002);
            result.list.Add(100100004);
            NetMG.Ins.SendToMainSrv(Net.NetProtocol.CP_TOWER_RESULT,result);
        }


        EventMG.ProtocolEvent.DelFunc(Net.NetProtocol.CP_ENTER_TOWER, CP_ENTER_TOWER_CallBack);
        
    }
     /// <summary>
     /// Receives the enter-tower reply data and does nothing with it.
     /// </summary>
     public static void CP_ENTER_TOWER_CallBack(object _Data)
    {
        ;
    }
}
