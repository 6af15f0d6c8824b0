/*
 * Animates a character's experience bar from its current level and experience to a target, then
 * stores the target. updateExp computes start and end fill fractions and the number of level-ups.
 * continueAnim chains tweens: each full fill ends in OnPlayerLeveled, which plays level-up
 * feedback and calls continueAnim again. The final partial fill ends in finishAnimation, which
 * writes the target into the role data and, a second later, reports completion and hides the bar.
 */
using UnityEngine;
using Holoville.HOTween;

public class ActorExpBarScript : MonoBehaviour {

	public UISlider actorExpSlider;
	public UISprite initExpForeground;
	public UILabel xpLabel;
	ActorData _actData;
	float _currentPercent;
	float _finalPercent;
	int _levelTimes;
	/// <summary>
	/// Static, so it is shared by every bar: only the first continueAnim call across all instances
	/// starts the looping gain sound.
	/// </summary>
	public static bool isplayed = false;
	// Use this for initialization
	public void Start () {
//------------UI界面控制------------------

		transform.localPosition = new Vector3(-50f,0f,0f);
//--------------------------------

	}
	public void updateExp(ActorData anActdata){
		_actData =anActdata;
		RoleData data = anActdata._OriginDatas;
		int currentExp = data.exptub;
		int currentLevel = data._Level;

		int initId = 110000000;
		int finalid = initId + _actData._TargetLevel ;
		int finalMaxExp = Singleton<ConfigMG>.Ins.m_ActorExpTable.GetConfigByKey(finalid).LevelExp;
		int originId = initId + currentLevel;
		int originMaxExp = Singleton<ConfigMG>.Ins.m_ActorExpTable.GetConfigByKey(originId).LevelExp;

		// Table keys are a fixed base plus a level. For example, 30 of 120 experience gives 0.25;
		// going from level 5 to 7 makes _levelTimes 2, so the bar fills twice before tweening to
		// the final fraction.
		_currentPercent = currentExp * 1.0f / originMaxExp;
		_finalPercent = _actData._TargetExp * 1.0f/ finalMaxExp;
		_levelTimes = _actData._TargetLevel - data._Level;

		startAnimation();

		xpLabel.text = "XP + " + _actData._expToAdd.ToString();
	}
	void startAnimation(){
		actorExpSlider.sliderValue = _currentPercent;
		Vector3 temp = initExpForeground.transform.localScale;
		if(_currentPercent == 0f){
			initExpForeground.gameObject.SetActive(false);
		}else{
			initExpForeground.transform.localScale = new Vector3(100 * _currentPercent, temp.y , temp.z);
		}

		continueAnim();

	}

	void continueAnim(){
		if (!isplayed)
		{
			string waveDes =  Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("WaveDirectory").Value;
			string sound = "sound_addexp";
			SoundManager.Ins.PlayAudio(waveDes+"/"+sound,true);
			isplayed = true;
		}

		if(_levelTimes > 0){
			// With SpeedBased on, the 1f is read as a speed, so a short gap finishes sooner than a
			// full bar.
			HOTween.To(actorExpSlider,1f,new TweenParms().Prop( "sliderValue",1f).SpeedBased(true).OnComplete(OnPlayerLeveled));
		}else{
			HOTween.To(actorExpSlider,1f,new TweenParms().Prop( "sliderValue",_finalPercent).SpeedBased(true).OnComplete(finishAnimation));

		}
	}
	void OnPlayerLeveled(){
		_levelTimes --;
		actorExpSlider.sliderValue = 0f;
		initExpForeground.gameObject.SetActive(false);
		ClientLogic.Ins.SendEventToLogic(CombatEvent.Actor_Action_Select,_actData._Uid);
		string waveDes = Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("WaveDirectory").Value;
		string sound = "sound_level";
		SoundManager.Ins.PlayAudio(waveDes+"/"+sound,false);

		//effect	
		Vector3 effectPos = Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[_actData._Uid]._Transform.position;
		//放在后一层；
		effectPos.z-=1;
		Object obj  = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/levelup");
		GameObject go = GameObject.Instantiate(obj,effectPos,Quaternion.identity) as GameObject;
		ActorUtility.AdjustEffectPos(go,Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[_actData._Uid]._Transform.gameObject,1);
		continueAnim();
	}

	void finishAnimation(){
		_actData._OriginDatas.exptub = _actData._TargetExp;
		_actData._OriginDatas._Level = _actData._TargetLevel;
		// Invoke looks the method up by name, so renaming _SendToSystem stops the completion
		// report from being sent.
		base.Invoke("_SendToSystem",1.0F);
	}
	void _SendToSystem(){
		ClientLogic.Ins.SendEventToLogic(CombatEvent.UI_Finish_Exp_Bar, _actData._Uid);
		gameObject.SetActive(false);
	}
}
