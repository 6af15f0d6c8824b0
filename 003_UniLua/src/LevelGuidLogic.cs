/*
 * Drives a scripted combat tutorial for one level. The component is attached only while level
 * 130000002 is not yet passed. It starts on a UI_Show_Dialog combat event, then polls each frame
 * for the role controller UI and walks a step counter. Steps 0 and 1 show a drag hint from
 * niuTouId, then from bingNvId, onto the actor found by _getTutengId, and advance when a
 * property-change event links the two. Step 2 puts skill markers on both heroes' buttons, and each
 * of the next two AI skill-cast events advances once. Reaching step 4 invokes the callback
 * MainGuide registered through Init.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class LevelGuidLogic : iCombatLogic
{
    /// <summary>
    /// Copied from s_OnGuidFinished in Awake, which Unity runs inside AddComponent. Init must
    /// therefore run before CreateLevelGuidLogic, or this stays null and no callback is made at
    /// step 4.
    /// </summary>
    public CallbackDelegate OnGuidFinishedCallback;
    private static CallbackDelegate s_OnGuidFinished;

    /// <summary>
    /// Cached once found and re-fetched by _ShowDragFromTo. The skill marker lookups in
    /// ActorCastSkill and _CheckIfCastSkill walk its LeftNode children, so it must be set by step
    /// 2.
    /// </summary>
    private GameObject _RoleController;
    private GameObject _Tuto;
    public LevelGuidLogic()
    {

    }

    private int _actorNeedCastSkill = 0;
    private int _actorNeedCastSkillBingNv = 0;
    /// <summary>
    /// Set by the UI_Show_Dialog event. Until then Update neither looks for the role controller nor
    /// runs any step.
    /// </summary>
    private bool start = false;

    /// <summary>
    /// Returns null when IfOpenGuid rejects the level. Otherwise it reuses a scene object named
    /// "LevelGuidLogic" or creates one, and adds a new component to it.
    /// </summary>
    public static LevelGuidLogic CreateLevelGuidLogic(LevelConfig config)
    {
        if(!IfOpenGuid(config))
            return null;

        GameObject gameObject = GameObject.Find("LevelGuidLogic");
        if (gameObject == null)
        {
            gameObject = new GameObject("LevelGuidLogic");
        }
        LevelGuidLogic levelGuidLogic = gameObject.AddComponent<LevelGuidLogic>();
        return levelGuidLogic;
    }

    /// <summary>
    /// Steps 0 and 1 are the two drags, 2 and 3 the two skill casts, and 4 means done. Only
    /// FinishCurStep changes it.
    /// </summary>
    int currentStepIndex = 0;

    /// <summary>
    /// The main guide's level guide: the first level's guide made after this calls back when its
    /// last step ends.
    /// </summary>
    public static void Init(CallbackDelegate _Callback)
    {
        s_OnGuidFinished = _Callback;
    }

    void Awake()
    {
        OnGuidFinishedCallback = s_OnGuidFinished;
    }

    /// <summary>
    /// Searches for the role controller by name until found. While it is active, the current step
    /// is re-run every frame, and ProcessNextStep itself avoids creating duplicate hints.
    /// </summary>
    void Update()
    {
        if (_RoleController == null && start)
        {
            _RoleController = GameObject.Find("RoleControllerUIRoot(Clone)");
            
        }

        if (_RoleController != null && _RoleController.activeSelf && start)
        {
            this.ProcessNextStep();
        }
    }

    /// <summary>
    /// Only level ID 130000002 qualifies, and only while DataCenter marks it as not passed; the
    /// levelInfos lookup expects an entry for that ID.
    /// </summary>
    private static bool IfOpenGuid(LevelConfig config)
    {
        if (config.ID == 130000002 && !Singleton<DataCenter>.Ins.m_LevelData.levelInfos[config.ID].isPassed) 
        {
            return true;
        }
        else
			return false;
    }

    /// <summary>
    /// Filled by _getTutengId; 0 means not found yet.
    /// </summary>
    int tuTengId = 0;
    int niuTouId = 100100022;
    int bingNvId = 100100021;

    /// <summary>
    /// Scans all combat actors for config id 100000255 and stores that actor's key. If several
    /// match, the last one enumerated wins, and once the value is nonzero the scan never runs
    /// again.
    /// </summary>
    void _getTutengId()
    {
        if(tuTengId != 0)
            return;

		foreach (var item in Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas) 
		{
            if (item.Value._OriginDatas._ConfigId == 100000255)
			{
				tuTengId = item.Key;
			}
		}
    }

    /// <summary>
    /// Keeps at most one drag hint: if an object named "MoveToPosTuto(Clone)" exists, nothing
    /// happens. Otherwise the prefab is loaded and instantiated, and Unity's "(Clone)" suffix gives
    /// the name that the other lookups match. The hint is then pointed from fromUin to targetUin.
    /// </summary>
    void _ShowDragFromTo(int fromUin,int targetUin)
    {
        if (GameObject.Find("MoveToPosTuto(Clone)") == null)
        {
            _RoleController = GameObject.Find("RoleControllerUIRoot(Clone)");
            GameObject prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/Tutorial/MoveToPosTuto", typeof(UnityEngine.GameObject)) as GameObject;
            GameObject tuto = UnityEngine.Object.Instantiate(prefab) as GameObject;
            this._Tuto = tuto;
            tuto.GetComponent<MoveToPosTutoScript>().ShowDisplay(fromUin, targetUin);
        }
    }

    /// <summary>
    /// Runs for each property-change event, with the source uid taken from the event data. A step
    /// advances only when the expected hero hits the tuTengId actor; at step 0 only (niuTouId,
    /// tuTengId) matches, so a bingNvId hit is ignored. The hint is destroyed first so
    /// ProcessNextStep can show the next one.
    /// </summary>
    void _CheckIfActorTakeDamageMoveToPos(int fromUin,int targetUin)
    {
		if(currentStepIndex == 0)
		{
            if (fromUin == niuTouId && targetUin == tuTengId)
			{
                if (GameObject.Find("MoveToPosTuto(Clone)") != null)
                {
                    GameObject tuto = GameObject.Find("MoveToPosTuto(Clone)");
                    UnityEngine.Object.Destroy(tuto);
                }
				FinishCurStep();
			}
		}
        else if (currentStepIndex == 1)
		{
            if (fromUin == bingNvId && targetUin == tuTengId)
			{
                if (GameObject.Find("MoveToPosTuto(Clone)") != null)
                {
                    GameObject tuto = GameObject.Find("MoveToPosTuto(Clone)");
                    UnityEngine.Object.Destroy(tuto);
                }
				FinishCurStep();
			}
		}
    }

    /// <summary>
    /// Any AI skill cast at step 2 or 3 advances the counter, whichever actor casts, so two casts
    /// take it from 2 to 4. A cast by niuTouId or bingNvId also removes that hero's marker, found
    /// by name under its own skill button root.
    /// </summary>
    void _CheckIfCastSkill(int uid)
    {
        var skillData = Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[uid]._SkillCDList;
        if (currentStepIndex >= 2 && currentStepIndex <= 3)
        {
            // A hero whose marker is not shown has none to remove.
            if (uid == niuTouId)
            {                
                Transform needSkillBtn = _RoleController.transform.FindChild("LeftNode").FindChild("RoleControllerNode1").FindChild("SkillNode").FindChild("SkillBtnRoot").FindChild(skillGuideTutoNameOfNiuTou);
                if (needSkillBtn != null)
                    UnityEngine.Object.Destroy(needSkillBtn.gameObject);
            }
            else if (uid == bingNvId)
            {
                Transform needSkillBtn = _RoleController.transform.FindChild("LeftNode").FindChild("RoleControllerNode2").FindChild("SkillNode").FindChild("SkillBtnRoot").FindChild(skillGuideTutoNameOfBingNv);
                if (needSkillBtn != null)
                    UnityEngine.Object.Destroy(needSkillBtn.gameObject);
            }
            FinishCurStep();
        }
    }

    /// <summary>
    /// Acts only at step 2, so once the first cast moves the counter to 3 no marker is made again.
    /// The name check before creation keeps each hero to one marker while ProcessNextStep calls
    /// this every frame. It also sets the hero's target to targetId.
    /// </summary>
    void ActorCastSkill(int uid,int targetId)
    {
		var skillData = Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[uid]._SkillCDList;

		// Each branch is for its own hero: the actor passed in gets its marker once its skill is
		// ready and while the marker is missing.
		if(uid == niuTouId && currentStepIndex == 2 && skillData[0].SkillCDCount <= 0 && GameObject.Find(skillGuideTutoNameOfNiuTou) == null)
		{
			GameObject needSkillBtn = null;
			if(uid == niuTouId)
			{
                needSkillBtn = _RoleController.transform.FindChild("LeftNode").FindChild("RoleControllerNode1").FindChild("SkillNode").FindChild("SkillBtnRoot").gameObject;
			}

			GameObject prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/Tutorial/SkillCastTuto", typeof(UnityEngine.GameObject)) as GameObject;
			// Parents the marker under the hero's SkillBtnRoot; the name set next is what the
			// existence check and _CheckIfCastSkill search for.
			GameObject skillTuto = NGUITools.AddChild(needSkillBtn, prefab,true);
            skillTuto.name = skillGuideTutoNameOfNiuTou;

            skillTuto.GetComponent<SkillCastTutoScript>().ShowDisplay(new Vector3(0f,30f,-100f));
			Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[uid]._TargetUID = targetId;
		}else if(uid == bingNvId && currentStepIndex == 2 && skillData[0].SkillCDCount <= 0 && GameObject.Find(skillGuideTutoNameOfBingNv) == null)
		{
			GameObject needSkillBtn = null;
			if(uid == bingNvId)
			{
                needSkillBtn = _RoleController.transform.FindChild("LeftNode").FindChild("RoleControllerNode2").FindChild("SkillNode").FindChild("SkillBtnRoot").gameObject;
			}

			GameObject prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/Tutorial/SkillCastTuto", typeof(UnityEngine.GameObject)) as GameObject;
			GameObject skillTuto = NGUITools.AddChild(needSkillBtn, prefab,true);
            skillTuto.name = skillGuideTutoNameOfBingNv;

            skillTuto.GetComponent<SkillCastTutoScript>().ShowDisplay(new Vector3(0f,30f,-100f));
			Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[uid]._TargetUID = targetId;
		}
    }
    /// <summary>
    /// These names must match the Find lookups in ActorCastSkill and _CheckIfCastSkill.
    /// </summary>
    string skillGuideTutoNameOfNiuTou = "SkillCastTuto1";
    string skillGuideTutoNameOfBingNv = "SkillCastTuto2";

    /// <summary>
    /// Steps 0 and 1 wait until both actors exist in CombatSystem before showing the drag hint.
    /// Step 3 and later do nothing per frame, since progress then comes only from events.
    /// </summary>
    void ProcessNextStep()
    {
        switch(currentStepIndex)
        {
            case 0:
                if (CombatSystem.Ins.getInstanceFromUid(niuTouId) != null && CombatSystem.Ins.getInstanceFromUid(tuTengId) != null)
                {
                    if(GameObject.Find("MoveToPosTuto(Clone)") == null)
                    {
                        this._ShowDragFromTo(niuTouId, tuTengId);
                    }
                }
                break;
            case 1:
                if(CombatSystem.Ins.getInstanceFromUid(bingNvId) != null && CombatSystem.Ins.getInstanceFromUid(tuTengId) != null)
                {
                    if (GameObject.Find("MoveToPosTuto(Clone)") == null)
                    {
                        this._ShowDragFromTo(bingNvId, tuTengId);
                    }
                }
                break;
            case 2:
                // Both heroes are offered their skill marker in the same frame.
                this.ActorCastSkill(niuTouId,tuTengId);
                this.ActorCastSkill(bingNvId,tuTengId);
                break;
        }
    }

    /// <summary>
    /// Worked run: first drag → 1, second drag → 2, first cast → 3, second cast → 4, which fires
    /// the callback with null. _CheckIfCastSkill only acts at steps 2 and 3, so nothing advances
    /// past 4 and the callback fires at most once.
    /// </summary>
    void FinishCurStep()
    {
        currentStepIndex++;
        // The second cast (step 3) was the last step.
        if (currentStepIndex == 4 && OnGuidFinishedCallback != null)
            OnGuidFinishedCallback(null);
    }

    /// <summary>
    /// Returns false for every event. For Actor_Data_Property_Change the data must be a
    /// CombatEventData whose m_ThirdObject holds the source uid as an int, and targetid is the
    /// affected actor.
    /// </summary>
    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        switch (eventName)
        {
            case CombatEvent.Actor_Data_Property_Change:
                {
                	CombatEventData combatData = (CombatEventData)data;
					this._CheckIfActorTakeDamageMoveToPos((int)combatData.m_ThirdObject , targetid);
                }
                break;
			case CombatEvent.Actor_AI_Cast_Skill:
				{
					this._CheckIfCastSkill(targetid);
				}
				break;
            case CombatEvent.UI_Show_Dialog:
                {                    
                    // The actor lookup runs here, so tuTengId is known before Update first calls
                    // ProcessNextStep.
                    start = true;
                    _getTutengId();
                }
                break;
            default:
                break;
        }
        return false;
    }
}
