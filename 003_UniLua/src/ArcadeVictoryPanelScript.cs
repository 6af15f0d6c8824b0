/*
 * Runs the end-of-level victory panel. Start fills the left and right stat items according to the
 * combat mode and starts their display animations, while a coroutine keeps spawning celebration
 * effects. Clicking the panel leaves the level only after the ArcadeVictory_Right_Displayed
 * notification has set _CanQuit, and a separate button opens the damage detail panel.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class ArcadeVictoryPanelScript : MonoBehaviour {


	public ArcadeVictoryItemScript leftitem;
	public ArcadeVictoryItemScript rightitem;
	public GameObject PrefabVictoryEffect;
	public UILabel ClickToContinueLabel;
	public UIButton DamageDetailBtn;
	bool _CanQuit = false;
	void Awake() {
		Singleton<NotificationMG>.Ins.AddListener(AllEvent.ArcadeVictory_Right_Displayed,_setCanQuite);
		UIEventListener.Get(DamageDetailBtn.gameObject).onClick = 
			new UIEventListener.VoidDelegate (OnDamageDetailBtnClick);
	}
	void OnDestroy() {
		Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.ArcadeVictory_Right_Displayed,_setCanQuite);
	}
	// Use this for initialization
	public void Start () {

		ClickToContinueLabel.text = Localization.Localize("prefabs_09_01");//必须直接在这里设置文字，因为setactive（false）了，unity会知道，在被显示出来的时候更新文字
		switch (Singleton<DataCenter>.Ins.m_CombatData.m_Mode){
		case LevelMode.GoblinChallenge:
		case LevelMode.GuildBoss:{
				int numMonster = Singleton<DataCenter>.Ins.m_CombatData.killed;
				// Assumes the reward list has at least one entry; the first entry's count is shown
				// as gold.
				int gold = Singleton<DataCenter>.Ins.m_CombatData.rewardItem[0].itemnum;
				leftitem.UpdateInformation(TypeArcadeIcon.MonsterKilled,numMonster);
				rightitem.UpdateInformation(TypeArcadeIcon.GoldEarned,gold);
				break;
			}
		case LevelMode.GiantChallenge:
			{
				int numMonster = Singleton<DataCenter>.Ins.m_CombatData.killed;
				int exp = Singleton<DataCenter>.Ins.m_CombatData.expBossChallange;
				leftitem.UpdateInformation(TypeArcadeIcon.MonsterKilled,numMonster);
				rightitem.UpdateInformation(TypeArcadeIcon.ExpEarned,exp);

				// Reads the combat actor entry for each chosen hero's ID and broadcasts that
				// hero's target level and experience.
				foreach(RoleData rd in Singleton<DataCenter>.Ins.m_PlayerData.choosedRole) {
					ActorData _actordata  = Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[rd.heroID];
					Singleton<NotificationMG>.Ins.Broadcast<int,int,int>(AllEvent.Role_LevelUp,rd.heroID,_actordata._TargetLevel,_actordata._TargetExp);

				}
				break;
			}
		case LevelMode.Arcade:
			{
				int numMonster =Singleton<DataCenter>.Ins.m_CombatData.killed;
				int score = Singleton<DataCenter>.Ins.m_CombatData.ScoreEarned;
				leftitem.UpdateInformation(TypeArcadeIcon.MonsterKilled,numMonster);
				rightitem.UpdateInformation(TypeArcadeIcon.ScoreEarned,score);
			break;
			}
		}
		leftitem.DisplayAnimation(); 
		rightitem.DisplayAnimation();

		StartCoroutine("_ShowEffect");
	}

	public IEnumerator _ShowEffect(){
		// Loops until the coroutine is stopped or the panel is disabled or destroyed, spawning one
		// effect per second.
		while(true){
			//坐标在500 相加，左下角为原点
			float nx = Random.Range(-400,400);
			float ny= Random.Range(-300,300);
			Vector3 vpos = new Vector3(nx,ny,-50);
			//创建对象
			GameObject go =(GameObject) GameObject.Instantiate(PrefabVictoryEffect);  //产生一个相同的预设体  
			// Assigning parent keeps the world transform, so local position and scale are set
			// afterwards to place the effect relative to this panel.
			go.transform.parent = gameObject.transform;   //设置父物体  物体是相对位置  即是子物体  
			go.transform.localPosition = vpos;  //设置位置  
			go.transform.localScale = new Vector3(1, 1, 1);  //设置大小；不知道为什么这个要设置，按理来讲smae transfrom的大小是该属性正常值
			//控制节奏
			yield return new WaitForSeconds(1.0f);
		}

	}

	void _setCanQuite(){
		_CanQuit = true;
	}
	void OnClick (){
		if(_CanQuit){
			UiFactory.Ins.UnshowUI(gameObject,UIEffectType.None);
			LevelMG.Ins.SwitchToLevelState(LevelState.FinishOneLevel,null);
		}
	}

	private void OnDamageDetailBtnClick (GameObject obj)
	{
		GameObject uiPanel = UiFactory.Ins.ShowModalUI(UiPrefabName.LevelDamagePanel, false);
		uiPanel.transform.localPosition = new Vector3 (0, 0, -1000);	
	}
}
