/*
 * Runs one main guide from its config row. Init publishes the guide data to DataCenter, listens
 * for sub-guide completion and waits on the activation event logic. When that fires, Active either
 * starts a chain of sub guides or hands FinishMainGuide to LevelGuidLogic, and may arm a cancel
 * event. Finishing records the next guide id, sends it to the server, releases everything and has
 * GuideMG build the next guide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class MainGuide
{
	private EventLogic m_ActiveLogic;
    private EventLogic m_CancelLogic;
    private MainGuideData m_GuideDataRef;

    public MainGuide() { }

    public static MainGuide CreateMainGuide(int _iID)
    {
        MainGuide mainGuide = new MainGuide();
        mainGuide.Init(_iID);
        return mainGuide;
    }

    /// <summary>
    /// The data becomes DataCenter.m_GuideData, which SubGuide.CreateSubGuide reads, so it must be
    /// published before Active can start any sub guide.
    /// </summary>
    protected void Init(int _iID)
    {
        this.m_GuideDataRef = new MainGuideData();
        this.m_GuideDataRef._GuideID = _iID;
        this.m_GuideDataRef._GuideConfig = Singleton<ConfigMG>.Ins.m_MainGuideTable.GetConfigByKey(_iID);
        Singleton<DataCenter>.Ins.m_GuideData = this.m_GuideDataRef;

        EventMG.SysEvent.AddFunc(SysEventType.GuideSys_FinishSubGuide, new EventCenterWithFunc<SysEventType>.EventFunc(this.FinishSub));
        EventMG.ProtocolEvent.AddFunc(Net.NetProtocol.CP_SET_NEWBIES, new EventCenterWithFunc<Net.NetProtocol>.EventFunc(ResponseFinishMainGuide));

        this.m_ActiveLogic = Singleton<GameEventMG>.Ins.GetEventLogic(this.m_GuideDataRef._GuideConfig.ActivaLevel);
        this.m_ActiveLogic.Accept(0, null, null, new CallbackDelegate(this.Active), true);

    }

    /// <summary>
    /// Marks both event logics for deletion rather than removing them, then releases every sub
    /// guide. It also nulls the data, which FinishMainGuide uses as its already-finished flag.
    /// </summary>
    public void Release()
    {
        EventMG.SysEvent.DelFunc(SysEventType.GuideSys_FinishSubGuide, new EventCenterWithFunc<SysEventType>.EventFunc(FinishSub));
        EventMG.ProtocolEvent.DelFunc(Net.NetProtocol.CP_SET_NEWBIES, new EventCenterWithFunc<Net.NetProtocol>.EventFunc(ResponseFinishMainGuide));

        if (this.m_ActiveLogic != null)
        {
            this.m_ActiveLogic._DeleteMark = true;
            this.m_ActiveLogic = null;
        }

        if (this.m_CancelLogic != null)
        {
            this.m_CancelLogic._DeleteMark = true;
            this.m_CancelLogic = null;
        }

        if (this.m_GuideDataRef != null)
        {
            foreach (KeyValuePair<int, SubGuide> g in this.m_GuideDataRef._SubGuides)
            {
                g.Value.Release();
            }
            this.m_GuideDataRef._SubGuides.Clear();
            this.m_GuideDataRef = null;
        }
    }

    /// <summary>
    /// Type 1 starts the sub-guide chain at StartSubGuide. Any other type registers FinishMainGuide
    /// for the next LevelGuidLogic created. A DethLevel above 0 also lets that event finish the
    /// guide early.
    /// </summary>
    protected void Active(object _Obj)
    {
        if (this.m_GuideDataRef._GuideConfig.Type == 1)
        {
            int iGiudeID = this.m_GuideDataRef._GuideConfig.StartSubGuide;
            SubGuide.CreateSubGuide(iGiudeID);
        }
        else
        {
            LevelGuidLogic.Init(FinishMainGuide);
        }

        if (this.m_GuideDataRef._GuideConfig.DethLevel > 0)
        {
            this.m_CancelLogic = Singleton<GameEventMG>.Ins.GetEventLogic(this.m_GuideDataRef._GuideConfig.DethLevel);
            this.m_CancelLogic.Accept(0, null, null, new CallbackDelegate(FinishMainGuide), true);
        }
    }

    public void FinishMainGuide(object _Obj)
    {
        // A guide already finished (released) takes no second finish.
        if (this.m_GuideDataRef == null)
            return;
        // Read before Release, which nulls the guide data.
        int iMainGuideID = this.m_GuideDataRef._GuideConfig.NextMainGuide;
        Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies = iMainGuideID;

        Count_Request kRequest = new Count_Request();
        kRequest.num = iMainGuideID;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(Net.NetProtocol.CP_SET_NEWBIES, kRequest);

        // Release runs first, so the old sub guides are gone before the next guide's Init replaces
        // DataCenter.m_GuideData.
        Release();
        Singleton<GuideMG>.Ins.CreateMainGuide(iMainGuideID);
    }

    /// <summary>
    /// SubGuide.FinishGuide posts its config ID; only the one equal to EndSubGuide finishes the
    /// main guide.
    /// </summary>
    protected void FinishSub(object _Obj)
    {
        if (this.m_GuideDataRef._GuideConfig.EndSubGuide != (int)_Obj)
            return;

        this.FinishMainGuide(_Obj);
    }

    protected void ResponseFinishMainGuide(object _Obj)
    {
        ushort retCode = (ushort)EventData.First(_Obj);
        if (retCode != 0)
        {
            return;
        }

    }
}
