/*
 * One sub step of a guide, stored by ID in DataCenter.m_GuideData._SubGuides and driven by its
 * config row. EndControlType picks how it ends: 1 by an event logic, 0 at once, 2 on the dialog's
 * talk-finished notice, 3 on a press of the target object. While the panel equals ActiveUI, it
 * shows its dialog, message box, skip button and click hint, optionally after scrolling the main
 * scene; leaving the panel hides them. Finishing posts the ID for MainGuide, releases the widgets
 * and starts the NextSubGuide entries.
 */
using System;
using UnityEngine;

public class SubGuide
{
    /// <summary>
    /// Set by Release. CreateSubGuide re-initialises only entries that carry it, and OnChangeUI
    /// ignores panel changes once it is set.
    /// </summary>
    public bool m_bFinishMark = false;

    private SubGuideData m_GuideDataRef = new SubGuideData();
    private EventLogic m_Logic;
    private ClickData m_ClickData;
    private TutoMsg m_Msg;
    private TutoDialog m_Dialog;
    private MoveEllipse m_Arrow;
    private GameObject m_Effect;
    private TutoSkipScript m_Skip;
    private BlockInputWithPierce m_Block = null;
    private BlockInputWithPierce m_AllBlock = null;
    private bool m_LockDrag = false;
    /// <summary>
    /// Last panel seen by OnChangeUI; Default means none seen yet.
    /// </summary>
    private PanelType m_PreUIMode = PanelType.Default;

    public SubGuide() { }

    /// <summary>
    /// An entry still running is returned without a second Init. A finished one is reset, including
    /// m_PreUIMode so the current panel is not skipped as unchanged, and then run again. A new one
    /// is stored only after Init, so with EndControlType 0 it has already finished and started its
    /// successors when it is added.
    /// </summary>
    public static SubGuide CreateSubGuide(int _iID)
    {
        SubGuide subGuide;
        if (Singleton<DataCenter>.Ins.m_GuideData._SubGuides.ContainsKey(_iID))
        {
            subGuide = Singleton<DataCenter>.Ins.m_GuideData._SubGuides[_iID];
            if (subGuide.m_bFinishMark)
            {
                subGuide.m_bFinishMark = false;
                subGuide.m_PreUIMode = PanelType.Default;
                subGuide.Init(_iID);
            }
        }
        else 
        {
            subGuide = new SubGuide();
            subGuide.Init(_iID);
            Singleton<DataCenter>.Ins.m_GuideData._SubGuides.Add(_iID, subGuide);
        }
        return subGuide;
    }

    /// <summary>
    /// OnChangeUI is called with the current panel so the hints appear at once if the player is
    /// already on ActiveUI. The config must be loaded before that call.
    /// </summary>
    public void Init(int _iID)
    {
        this.SetLockClickTime();

        EventMG.SysEvent.AddFunc(SysEventType.UISys_EnableUI, new EventCenterWithFunc<SysEventType>.EventFunc(this.OnChangeUI));

        this.m_GuideDataRef._GuideConfig = Singleton<ConfigMG>.Ins.m_SubGuideTable.GetConfigByKey(_iID);

        this.OnChangeUI(Singleton<PanelJumpMG>.Ins.GetCurrentPanelType());

        if (this.m_GuideDataRef._GuideConfig.EndControlType == 1 && this.m_GuideDataRef._GuideConfig.EndEventID != 0)
        {
            this.m_Logic = Singleton<GameEventMG>.Ins.GetEventLogic(this.m_GuideDataRef._GuideConfig.EndEventID);
            this.m_Logic.Accept(0, null, null, new CallbackDelegate(this.OnFinishGuide), true);
        }
        else if (this.m_GuideDataRef._GuideConfig.EndControlType == 0)
        {
            this.OnFinishGuide();
        }
    }

    private void ResetLockClickTime()
    {
        Singleton<GuideMG>.Ins.ResetLockClickTime();
    }

    private void SetLockClickTime()
    {
        Singleton<GuideMG>.Ins.SetLockClickTime();
    }

    /// <summary>
    /// Sets the finish mark first, then destroys each widget still held and removes the click
    /// entry. It also restores scene dragging if it was locked and marks the end event logic for
    /// deletion. MainGuide.Release calls this for every sub guide too.
    /// </summary>
    public void Release()
    {
        this.m_bFinishMark = true;

        EventMG.SysEvent.DelFunc(SysEventType.UISys_EnableUI, new EventCenterWithFunc<SysEventType>.EventFunc(this.OnChangeUI));

        if (null != this.m_Msg)
        {
            UnityEngine.Object.Destroy(this.m_Msg.gameObject);
        }

        if (null != this.m_Dialog)
        {
            UnityEngine.Object.Destroy(this.m_Dialog.gameObject);
        }

        if (null != this.m_Arrow)
        {
            UnityEngine.Object.Destroy(this.m_Arrow.gameObject);
        }

        if (null != this.m_Skip)
        {
            UnityEngine.Object.Destroy(this.m_Skip.gameObject);
        }

        if (null != this.m_Effect)
        {
            UnityEngine.Object.Destroy(this.m_Effect);
        }

        if (null != this.m_Block)
        {
            UnityEngine.Object.Destroy(this.m_Block.gameObject);
        }

        if (null != this.m_AllBlock)
        {
            UnityEngine.Object.Destroy(this.m_AllBlock.gameObject);
        }

        if (this.m_Logic != null)
        {
            this.m_Logic._DeleteMark = true;
        }

        if (m_ClickData != null)
        {
            Singleton<OnClickRectMG>.Ins.Del(m_ClickData);
            m_ClickData = null;
        }

        if (this.m_LockDrag)
        {
            this.m_LockDrag = false;
            Singleton<GlobalMG>.Ins.m_MainScene.SetMainSceneBoxCanDrag(true);
        }
        if (this.m_GuideDataRef._GuideConfig.EndControlType == 2 && null != this.m_Dialog)
            Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Tuto_Fini_One_Talk, OnFinishGuide);
    }

    /// <summary>
    /// The event is posted with Immediately, before Release, so MainGuide.FinishSub runs while this
    /// guide's widgets still exist. If this is EndSubGuide, the whole main guide finishes and the
    /// next one is created within that call. The click lock is reset only after Release.
    /// </summary>
    protected void FinishGuide()
    {
        EventMG.SysEvent.PostEvent(SysEventType.GuideSys_FinishSubGuide, this.m_GuideDataRef._GuideConfig.ID, null, EventHandleType.Immediately);

		this.Release();
        ResetLockClickTime();
    }

    /// <summary>
    /// NextSubGuide is a comma-separated list of IDs: "12,13" starts sub guides 12 and then 13. An
    /// empty string or "0" means none, and each piece must parse as an integer for Convert.ToInt32.
    /// </summary>
    private void NextGuide()
    {
        string strSubGuides = this.m_GuideDataRef._GuideConfig.NextSubGuide;
        if (String.Empty == strSubGuides || "0" == strSubGuides)
        {
            return;
        }
        string[] strResults = strSubGuides.Split(new char[]{','});

        foreach (string strResult in strResults)
        {
            SubGuide.CreateSubGuide(Convert.ToInt32(strResult));
        }
    }

    /// <summary>
    /// Release runs before NextGuide, so if the list names this same ID, CreateSubGuide sees the
    /// finish mark and re-initialises this entry.
    /// </summary>
    protected void OnFinishGuide()
    {
        this.FinishGuide();
        this.NextGuide();
    }

    protected void OnFinishGuide(object _Obj)
    {
        this.FinishGuide();
        this.NextGuide();
    }

    /// <summary>
    /// _Obj carries a PanelType as an int, and Default or a repeat of the last panel is ignored.
    /// Entering ActiveUI shows the hints, either after the scene scroll ends or at once when
    /// MoveScene starts none; leaving ActiveUI hides them. m_PreUIMode is updated last so the
    /// leaving check compares against the previous panel.
    /// </summary>
    protected void OnChangeUI(object _Obj)
    {
        if (this.m_bFinishMark || (int)_Obj == (int)PanelType.Default)
            return;

        PanelType eUIType = (PanelType)(int)_Obj;
        if (eUIType == this.m_PreUIMode)
        {
            return;
        }

        if ((int)eUIType == this.m_GuideDataRef._GuideConfig.ActiveUI)
        {
			if(!MoveScene())
				OnFinishMoveScene(null);
        }
        else if ((int)this.m_PreUIMode == this.m_GuideDataRef._GuideConfig.ActiveUI)
        {
            this.ShowClickGuide(false);
            this.ShowDialog(false);
            this.ShowMsg(false);
            this.ShowSkip(false);
            this.ShowAllBlock(false);
        }

        this.m_PreUIMode = eUIType;
    }

    /// <summary>
    /// A DialogueID of 0 means no dialog. The dialog is built on first use with the talk from the
    /// event table. Hiding destroys it rather than deactivating it.
    /// </summary>
    protected void ShowDialog(bool _IsShow)
    {
        int iID = this.m_GuideDataRef._GuideConfig.DialogueID;
        if (iID == 0)
        {
            return;
        }

        if (null == this.m_Dialog)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.TutoDialogPanel, false,false,UIEffectType.None,true);
            this.m_Dialog = obj.GetComponent<TutoDialog>();
            EventTalkConfig kConfig = Singleton<ConfigMG>.Ins.m_EventBaseTable.GetConfigByKey(iID);
            this.m_Dialog.DisplayTalk(kConfig);

            // The listener is added when the dialog is created, and removed when it is hidden or
            // on Release while it still exists.
            if (this.m_GuideDataRef._GuideConfig.EndControlType == 2)
            {
                Singleton<NotificationMG>.Ins.AddListener(AllEvent.Tuto_Fini_One_Talk, OnFinishGuide);
            }
        }

        if (_IsShow)
        {
            this.m_Dialog.gameObject.SetActive(true);
        }
        else
        {
            if (null != this.m_Dialog)
            {
                UnityEngine.Object.Destroy(this.m_Dialog.gameObject);
                if (this.m_GuideDataRef._GuideConfig.EndControlType == 2)
                    Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Tuto_Fini_One_Talk, OnFinishGuide);
            }
        }
    }

    /// <summary>
    /// A MessageBoxID of 0 means no box. The box is placed at BoxCenterX/BoxCenterY in local space
    /// and angled by NPCPos; hiding destroys it.
    /// </summary>
    protected void ShowMsg(bool _IsShow)
    {
        int iID = this.m_GuideDataRef._GuideConfig.MessageBoxID;
        if (iID == 0)
        {
            return;
        }

        if (null == this.m_Msg)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.TutoMsgPanel, false, false, UIEffectType.None, true);
            this.m_Msg = obj.GetComponent<TutoMsg>();
            MessageBoxConfig kConfig = Singleton<ConfigMG>.Ins.m_MessageBoxTable.GetConfigByKey(iID);
            this.m_Msg.SetAngle(kConfig.NPCPos);
            this.m_Msg.SetText(Localization.instance.Get(kConfig.MsgID));
            Vector3 pos = obj.transform.localPosition;
            pos.x = kConfig.BoxCenterX;
            pos.y = kConfig.BoxCenterY;
            obj.transform.localPosition = pos;
        }

        if (_IsShow)
        {
            m_Msg.gameObject.SetActive(true);
        }
        else
        {
            if (null != this.m_Msg)
                UnityEngine.Object.Destroy(this.m_Msg.gameObject);
        }
    }

	/// <summary>
	/// Returns true only when it started a scroll, which needs nonzero NeedMoveScene and ScenePosX
	/// in the click hint config. A full input block then covers the scroll until OnFinishMoveScene
	/// removes it.
	/// </summary>
	protected bool MoveScene()
	{
		int iID = this.m_GuideDataRef._GuideConfig.ClickGuideID;
        if (iID == 0)
        {
            return false;
        }
		ClickGuideConfig curClickGuideConfig = Singleton<ConfigMG>.Ins.m_ClickGuideTable.GetConfigByKey(iID);
        if(curClickGuideConfig.NeedMoveScene == 0 || curClickGuideConfig.ScenePosX == 0)
        {
            return false;
        }

        Singleton<GlobalMG>.Ins.m_MainScene.SetMainSceneLocalPosition(curClickGuideConfig.ScenePosX, OnFinishMoveScene);
        ShowAllBlock(true);

        return true;
	}

    /// <summary>
    /// Tween completion callback; OnChangeUI also calls it directly with null when no scroll is
    /// needed.
    /// </summary>
    protected void OnFinishMoveScene(UITweener _Tween)
    {
        ShowAllBlock(false);
        ShowClickGuide(true);
        ShowDialog(true);
        ShowMsg(true);
        ShowSkip(true);
    }

    protected void ShowAllBlock(bool _IsShow)
    {
        if (_IsShow)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.BlockInputWithPierce,false,false,UIEffectType.None,true);
            this.m_AllBlock = obj.GetComponent<BlockInputWithPierce>();
        }
        else
        {
            if (null != this.m_AllBlock)
                UnityEngine.Object.Destroy(this.m_AllBlock.gameObject);
        }
        
    }

    /// <summary>
    /// A SkipBox of 0 means no skip button. Pressing the button ends the whole main guide through
    /// GuideMG, not just this step.
    /// </summary>
    protected void ShowSkip(bool _IsShow)
    {
        int iID = this.m_GuideDataRef._GuideConfig.SkipBox;
        if (iID == 0)
        {
            return;
        }

        if (null == this.m_Skip)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.TutoSkipPanel, false,false,UIEffectType.None,true);
            this.m_Skip = obj.GetComponent<TutoSkipScript>();
            this.m_Skip.OnClickFunc = SkipGuide;
        }

        if (_IsShow)
        {
            m_Skip.gameObject.SetActive(true);
        }
        else
        {
            if (null != this.m_Skip)
                UnityEngine.Object.Destroy(this.m_Skip.gameObject);
        }
    }

    protected void SkipGuide(object _Obj)
    {
        Singleton<GuideMG>.Ins.FinishMainGuide();
    }

    /// <summary>
    /// Hiding tears down every click-hint piece and unlocks scene drag. Showing looks up the target
    /// by the name in ClickIndex. When the target is absent, it adds only the mask, with an empty
    /// pierce rect, and only if NeedMask is set.
    /// </summary>
    protected void ShowClickGuide(bool _IsShow)
    {
        if (!_IsShow)
        {
            if (null != this.m_Effect)
                UnityEngine.Object.Destroy(this.m_Effect.gameObject);

            if (null != this.m_Arrow)
                UnityEngine.Object.Destroy(this.m_Arrow.gameObject);

            if (m_ClickData != null)
            {
                Singleton<OnClickRectMG>.Ins.Del(m_ClickData);
                m_ClickData = null;
            }

            if (this.m_LockDrag)
            {
                this.m_LockDrag = false;
                Singleton<GlobalMG>.Ins.m_MainScene.SetMainSceneBoxCanDrag(true);
            }

            if (null != this.m_Block)
                UnityEngine.Object.Destroy(this.m_Block.gameObject);
            return;
        }

        int iID = this.m_GuideDataRef._GuideConfig.ClickGuideID;
        if (iID == 0)
        {
            return;
        }

        ClickGuideConfig curClickGuideConfig = Singleton<ConfigMG>.Ins.m_ClickGuideTable.GetConfigByKey(iID);
        GameObject curClickObj = null;

        if (string.Empty != curClickGuideConfig.ClickIndex && "0" != curClickGuideConfig.ClickIndex)
        {
            curClickObj = SubGuide.FindObjByName(curClickGuideConfig.ClickIndex);
        }

        if (null == curClickObj)
        {
            if (curClickGuideConfig.NeedMask != 0 && null == this.m_Block)
            {
                GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.BlockInputWithPierce, false, false, UIEffectType.None, true);
                this.m_Block = obj.GetComponent<BlockInputWithPierce>();
                this.m_Block.m_PierceRect = new Rect(0f, 0f, 0f, 0f);
            }

            return;
        }
        
        Vector3 pos = curClickObj.transform.position;

        if (curClickGuideConfig.NeedMask != 0 && null == this.m_Block)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.BlockInputWithPierce, false, false, UIEffectType.None, true);
            this.m_Block = obj.GetComponent<BlockInputWithPierce>();

            // Pierce size is the target's world size, lossyScale times its BoxCollider size,
            // converted to the block's local units by its world-to-local diagonal. Scale 0.0025
            // and collider width 200 give 0.5 world units, and m00 of 400 makes that 200. The
            // target must carry a BoxCollider.
            Vector3 pierceSize = curClickObj.transform.lossyScale;
            BoxCollider boxCollider = curClickObj.GetComponent<BoxCollider>();
            pierceSize.x *= boxCollider.size.x;
            pierceSize.y *= boxCollider.size.y;

            Matrix4x4 worldToLocalMatrix = this.m_Block.transform.worldToLocalMatrix;
            pierceSize.x *= worldToLocalMatrix.m00;
            pierceSize.y *= worldToLocalMatrix.m11;

            // The rect origin is the target's pivot in the block's local space.
            Vector3 localPos = obj.transform.InverseTransformPoint(pos);
            this.m_Block.m_PierceRect = new Rect(localPos.x, localPos.y, pierceSize.x, pierceSize.y);
        }

        // Drag lock is accepted only with a mask on the MainLandScape panel. A config that breaks
        // this logs an error and returns here, so no effect, arrow or click-to-finish entry is set
        // up.
        if (curClickGuideConfig.LockDrag != 0)
        {
            if (curClickGuideConfig.NeedMask == 0)
            {
                DebugEx.Error("SuperError: LockDrag Config Error");
                return;
            }
            else
            {
                if (this.m_GuideDataRef._GuideConfig.ActiveUI != (int)PanelType.MainLandScape)
                {
                    DebugEx.Error("SuperError: LockDrag Config Error");
                    return;
                }
            }
            this.m_LockDrag = true;
            Singleton<GlobalMG>.Ins.m_MainScene.SetMainSceneBoxCanDrag(false);
        }

        if (curClickGuideConfig.NeedEffect != 0 && null == this.m_Effect)
        {
            // Parented to the target and placed at its world position plus EffectCenterX/Y in
            // world units. Its local z is then set 50 below the current UI z value.
            GameObject obj = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/effect_xinshouyindao") as GameObject;
            this.m_Effect = NGUITools.AddChild(curClickObj, obj, true);
            Vector3 curClickPos = pos;
            curClickPos.x += curClickGuideConfig.EffectCenterX;
            curClickPos.y += curClickGuideConfig.EffectCenterY;

            this.m_Effect.transform.position = curClickPos;
            curClickPos = this.m_Effect.transform.localPosition;
            curClickPos.z = Singleton<UIMG>.Ins.GetCurrentUIZValue() - 50f;
            this.m_Effect.transform.localPosition = curClickPos;
        }

        if (curClickGuideConfig.NeedArrow != 0 && null == this.m_Arrow)
        {
            GameObject obj = UiFactory.Ins.ShowUI(UiPrefabName.TutoArrow,false,false,UIEffectType.None,true);
            obj.transform.parent = curClickObj.transform;
            this.m_Arrow = obj.GetComponent<MoveEllipse>();

            // Takes the target's world x and y but keeps the arrow's own z. It then shifts by
            // ArrowPosX/ArrowPosY in the target's local space.
            Vector3 arrowPos = pos;
            arrowPos.z = obj.transform.position.z;
            obj.transform.position = arrowPos;
            obj.transform.localPosition += new Vector3(curClickGuideConfig.ArrowPosX, curClickGuideConfig.ArrowPosY, 0f);
            Vector3 eulerAngles = this.m_Arrow.transform.eulerAngles;
            // ArrowDir 0 keeps the default rotation and 1 turns it 180 degrees. 2 and 3 turn it
            // -90 and 90 degrees, also copy m_B into m_A and set m_B to 0.
            if (curClickGuideConfig.ArrowDir == 0)
            {
                //向下
            }
            else if (curClickGuideConfig.ArrowDir == 1)
            {
                //向上
                eulerAngles.z = 180.0f;
            }
            else if (curClickGuideConfig.ArrowDir == 2)
            {
                //左
                eulerAngles.z = -90.0f;
                this.m_Arrow.m_A = this.m_Arrow.m_B;
                this.m_Arrow.m_B = 0f;
            }
            else if (curClickGuideConfig.ArrowDir == 3)
            {
                //右
                eulerAngles.z = 90.0f;
                this.m_Arrow.m_A = this.m_Arrow.m_B;
                this.m_Arrow.m_B = 0f;
            }
            this.m_Arrow.transform.eulerAngles = eulerAngles;
        }

        // With EndControlType 3, pressing the target ends the step. The entry's rect stays empty,
        // so only the object match can fire it.
        if (this.m_GuideDataRef._GuideConfig.EndControlType == 3 && m_ClickData == null)
        {
            m_ClickData = new ClickData();
            m_ClickData._Obj = curClickObj;
            m_ClickData._CallBack = this.OnFinishGuide;
            Singleton<OnClickRectMG>.Ins.Add(m_ClickData);
        }
    }

    /// <summary>
    /// Returns the active object with that name or hierarchy path, or null.
    /// </summary>
    public static GameObject FindObjByName(string _Str)
    {
        GameObject tmpObj = GameObject.Find(_Str);
        if (null == tmpObj)
        {
            return null;
        }
        return tmpObj.transform.gameObject;
    }
}
