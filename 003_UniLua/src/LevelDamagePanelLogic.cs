/*
 * Builds the post-battle panel that lists each side's heroes with their combined damage and
 * healing totals. Awake wires the back button, sets the labels, collects the shop heroes the
 * player owns and picks the enemy role list by combat mode. It then fills one dictionary per side
 * from the combat actor data and finds the largest total across both sides. Start fills each
 * draggable panel with five item objects and registers a callback that maps a data index to the
 * n-th dictionary entry. Every item gets the shared MaxDamageValue as its reference, and enemy
 * items also read EnemyChoosedRole at that same index.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelDamagePanelLogic : MonoBehaviour
{
    public GameObject BackBtn;
    public UIDraggablePanelEx MyHeroDamageDragPanel;
    public UIDraggablePanelEx EnemyHeroDamageDragPanel;

    public UILabel TitleLabel;
    public UILabel MyLabel;
    public UILabel EnemyLabel;

    //定义两个队列
    private List<RoleData> EnemyChoosedRole = null;//敌人选择的英雄
    

    /// <summary>
    /// Holds only shop heroes whose ActorHeroID matches a hero the player owns; GetShopHeroDataById
    /// searches this list.
    /// </summary>
    private List<ShopHeroData> AllHeroList = new List<ShopHeroData>();//所有的英雄
    /// <summary>
    /// Keyed by combat actor key; a scene-buff actor's total is added to the entry of its deliverer
    /// instead of getting its own row.
    /// </summary>
    private Dictionary<int, DamageData> MyHeroDamageDict = new Dictionary<int, DamageData>();//我的英雄的伤害字典
    private Dictionary<int, DamageData> EnemyHeroDamageDict = new Dictionary<int, DamageData>();//敌人的英雄的伤害字典
    
    /// <summary>
    /// Largest total across both dictionaries, passed to every item; it stays 0 when both
    /// dictionaries are empty.
    /// </summary>
    private int MaxDamageValue = 0;//最大伤害值
    /// <summary>
    /// Number of item objects created in each panel before ItemMaxCount is set to the real row
    /// count.
    /// </summary>
    private int PrefabItemNums = 5;//预支生成的子组件数量

    void Awake()
    {
        UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;

        // GetDamage must finish here, before Start builds the panels, because the item callbacks
        // read both dictionaries and MaxDamageValue.
        SetText();
        SetHeroList();
        // Picks the default enemy list from the combat mode; a later call with a non-null list
        // replaces it.
        SetEnemyChoosedRole(null);
        GetDamage();
    }

    void Start()
    {
        SetMyHeroDamage();
        SetEnemyHeroDamage();
    }

    /// <summary>
    /// A non-null list is kept as is. With null, it reads choosedRole from the challenge player of
    /// the current mode. Any other mode leaves the field unchanged.
    /// </summary>
    public void SetEnemyChoosedRole(List<RoleData> _roleList)
    {
        if (_roleList != null)
        {
            EnemyChoosedRole = _roleList;
        }
        else
        {
            switch (Singleton<DataCenter>.Ins.m_CombatData.m_Mode)
            {
                case LevelMode.Challenge:
                    EnemyChoosedRole = Singleton<DataCenter>.Ins.m_ChallengeData.m_ChallengePlayer.choosedRole;
                    break;
                case LevelMode.FriendChallange:
                    EnemyChoosedRole = Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer.choosedRole;
                    break;
                case LevelMode.Yuanzheng:
                    EnemyChoosedRole = Singleton<DataCenter>.Ins.m_YuanzhengData.m_ChallengePlayer.choosedRole;
                    break;
                default: break;
            }
        }
    }

    private void SetText()
    {
        this.TitleLabel.text = Localization.instance.Get("Level_end_005");
        this.MyLabel.text = Localization.instance.Get("Level_end_006");
        this.EnemyLabel.text = Localization.instance.Get("Level_end_007");
    }

    private void SetHeroList()
    {

        // The inner break adds each shop hero at most once, even when several owned roles share
        // its heroID.
        foreach (ShopHeroData iter in Singleton<HeroShopMG>.Ins.shopHerosList)
        {
            foreach (RoleData _Role in Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.Values)
            {
                if (_Role.heroID == iter.heroShopConfig.ActorHeroID)
                {
                    AllHeroList.Add(iter);
                    break;
                }
            }
        }
    }

    private void GetDamage()
    {
        //获取士兵数据和法术数据
        foreach (KeyValuePair<int, ActorData> _Pair in Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas)
        {
            // Own-side rows come only from major actors, while enemy rows come from any actor.
            // Scene buffs on both sides only add to a row that already exists.
            if (_Pair.Value._Team == 1)//己方
            {
                if (_Pair.Value._Mark.IsMajor())
                {
                    DamageData _data = new DamageData();
                    // Signs are dropped before adding, e.g. damage -300 and healing 120 give 420.
                    _data.DamageValue = Mathf.Abs(_Pair.Value._DamageValue) + Mathf.Abs(_Pair.Value._TreatValue);//获取最终伤害值和治疗值的合值
                    _data.Role = _Pair.Value._OriginDatas;
                    MyHeroDamageDict.Add(_Pair.Key, _data);
                }
                else if (_Pair.Value._Mark.IsSceneBuff())
                {
                    int _dmgValue = Mathf.Abs(_Pair.Value._DamageValue) + Mathf.Abs(_Pair.Value._TreatValue);
                    // A scene buff counts only when its deliverer's entry was already added
                    // earlier in the enumeration; otherwise its value is not counted.
                    if (MyHeroDamageDict.ContainsKey(_Pair.Value._DelivererId))
                    {
                        MyHeroDamageDict[_Pair.Value._DelivererId].DamageValue += _dmgValue;
                    }
                }
            }
            else if (_Pair.Value._Team == 2)//敌方
            {
                // The enemy side takes every actor, not just major ones, so its rows can include
                // more than heroes.
                if (_Pair.Value._Mark.IsActor())
                {
                    DamageData _data = new DamageData();
                    _data.DamageValue = Mathf.Abs(_Pair.Value._DamageValue) + Mathf.Abs(_Pair.Value._TreatValue);//获取最终伤害值和治疗值的合值
                    _data.Role = _Pair.Value._OriginDatas;
                    EnemyHeroDamageDict.Add(_Pair.Key, _data);
                }
                else if (_Pair.Value._Mark.IsSceneBuff())
                {
                    int _dmgValue = Mathf.Abs(_Pair.Value._DamageValue) + Mathf.Abs(_Pair.Value._TreatValue);
                    if (EnemyHeroDamageDict.ContainsKey(_Pair.Value._DelivererId))
                    {
                        EnemyHeroDamageDict[_Pair.Value._DelivererId].DamageValue += _dmgValue;
                    }
                }
            }
        }

        //获取最大伤害值
        foreach (KeyValuePair<int, DamageData> _DamagePair in MyHeroDamageDict)
        {
            if (_DamagePair.Value.DamageValue > MaxDamageValue)
            {
                MaxDamageValue = _DamagePair.Value.DamageValue;
            }
        }
        foreach (KeyValuePair<int, DamageData> _DamagePair in EnemyHeroDamageDict)
        {
            if (_DamagePair.Value.DamageValue > MaxDamageValue)
            {
                MaxDamageValue = _DamagePair.Value.DamageValue;
            }
        }
    }

    private void SetMyHeroDamage()
    {
        // The same item prefab is loaded for both panels; each panel gets its own PrefabItemNums
        // copies.
        GameObject _input = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/LevelUIs/LevelVictory/DamageItem");//加载资源

        //预创建5个prefab
        for (int i = 0; i < PrefabItemNums; i++)
        {
            GameObject _prefabGo = NGUITools.AddChild(MyHeroDamageDragPanel.gameObject, _input, true);

            MyHeroDamageDragPanel.AddChildGameObject(_prefabGo);
        }

        // The callback has to be in place before UpdateMyItems asks the panel to refresh all
        // items.
        MyHeroDamageDragPanel.SetItemDataUpdate(MyScrollItemDataChange);
        UnityUtility.ResetScrollListView(MyHeroDamageDragPanel.gameObject, MyHeroDamageDragPanel.gameObject);
        UpdateMyItems();
    }

    private void SetEnemyHeroDamage()
    {
        GameObject _input = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/LevelUIs/LevelVictory/DamageItem");

        //预创建5个prefab
        for(int i=0;i<PrefabItemNums;i++)
        {
            GameObject _prefabGo = NGUITools.AddChild(EnemyHeroDamageDragPanel.gameObject, _input, true);

            EnemyHeroDamageDragPanel.AddChildGameObject(_prefabGo);
        }

        EnemyHeroDamageDragPanel.SetItemDataUpdate(EnemyScrollItemDataChange);
        UnityUtility.ResetScrollListView(EnemyHeroDamageDragPanel.gameObject, EnemyHeroDamageDragPanel.gameObject);
        UpdateEnemyItems();
    }

    /// <summary>
    /// The panel passes a data index, and the dictionary is walked in enumeration order to its n-th
    /// entry. For example, index 2 reaches the third entry. An index at or past the count sets
    /// nothing.
    /// </summary>
    private void MyScrollItemDataChange(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        int num = 0;
        foreach (KeyValuePair<int, DamageData> _DamagePair in MyHeroDamageDict)
        {
            if (num == iInDataIndex)
            {
                // This may be null when no owned shop hero matches the role's config id; it is
                // passed to setData unchanged.
                ShopHeroData _data = GetShopHeroDataById(_DamagePair.Value.Role._ConfigId);
                go.GetComponent<DamageItemLogic>().setData(_data, _DamagePair.Value.DamageValue, MaxDamageValue, true);
                break;
            }
            num++;
        }
    }

    private void EnemyScrollItemDataChange(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        // With a role list, quality and star come from EnemyChoosedRole at the same index as the
        // dictionary position. The list must therefore hold at least as many entries as
        // EnemyHeroDamageDict, or the indexer throws.
        if (EnemyChoosedRole != null)
        {
            int num = 0;
            foreach (KeyValuePair<int, DamageData> _DamagePair in EnemyHeroDamageDict)
            {
                if (num == iInDataIndex)
                {
                    go.GetComponent<DamageItemLogic>().setData(_DamagePair.Value.Role._ConfigId, _DamagePair.Value.DamageValue, MaxDamageValue, EnemyChoosedRole[iInDataIndex].GetQuality(), EnemyChoosedRole[iInDataIndex].GetEvoloveStar(), true);
                    // Enemy items are drawn reversed, unlike own items.
                    go.GetComponent<DamageItemLogic>().setReversal(true);
                    break;
                }
                num++;
            }
        }
        else
        {
            int num = 0;
            foreach (KeyValuePair<int, DamageData> _DamagePair in EnemyHeroDamageDict)
            {
                if (num == iInDataIndex)
                {
                    // Without a role list, quality and star are passed as 0 and the last flag as
                    // false.
                    go.GetComponent<DamageItemLogic>().setData(_DamagePair.Value.Role._ConfigId, _DamagePair.Value.DamageValue, MaxDamageValue,0,0,false);
                    go.GetComponent<DamageItemLogic>().setReversal(true);
                    break;
                }
                num++;
            }
        }
    }

    private void UpdateMyItems()
    {
        if (MyHeroDamageDragPanel != null)
        {
            // Matches the row count to the dictionary size; 0 leaves the panel with no rows.
            MyHeroDamageDragPanel.ItemMaxCount = MyHeroDamageDict.Count;

            MyHeroDamageDragPanel.UpdateAllItems(true);
        }
    }

    private void UpdateEnemyItems()
    {
        if (EnemyHeroDamageDragPanel != null)
        {
            EnemyHeroDamageDragPanel.ItemMaxCount = EnemyHeroDamageDict.Count;

            EnemyHeroDamageDragPanel.UpdateAllItems(true);
        }
    }
    
    /// <summary>
    /// 通过英雄id获取ShopHeroData
    /// </summary>
    ///<param name="heroId">英雄ID</param>
    private ShopHeroData GetShopHeroDataById(int heroId)
    {
        // Linear search that returns the first match, or null if no hero has that id.
        foreach (ShopHeroData _Iter in AllHeroList)
        {
            if (_Iter.heroShopConfig.ActorHeroID == heroId)
            {
                return _Iter;
            }
        }
        return null;
    }

    private void OnBackBtnClick(GameObject obj)
    {
        // Hides this panel without a transition effect.
        UiFactory.Ins.UnshowUI(gameObject, UIEffectType.None);
    }
}
