using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The roles found by a search or recommended, a row each (FriendAddItem: name, level and an add
/// button); a role added leaves the list. The close button closes the panel.
/// </summary>
public class FriendAddPanelLogic : MonoBehaviour
{
    public UIGrid Grid;
    public GameObject CloseBtn;

    private readonly Dictionary<GameObject, Cmd.SimpleRole> m_Roles = new Dictionary<GameObject, Cmd.SimpleRole>();

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
    }

    public void SetFriendData(Cmd.SimpleRole_List roles)
    {
        GameObject prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/FriendPanel/FriendAddItem", typeof(GameObject)) as GameObject;
        foreach (Cmd.SimpleRole role in roles.list)
        {
            GameObject item = NGUITools.AddChild(Grid.gameObject, prefab);
            UnityUtility.SetChildObjectValue(item, "NameLabel", role.rolename);
            UnityUtility.SetChildObjectValue(item, "LevelLabel", role.level.ToString());
            GameObject addBtn = item.transform.Find("AddBtn").gameObject;
            m_Roles[addBtn] = role;
            UIEventListener.Get(addBtn).onClick = OnAddBtnClick;
        }
        Grid.Reposition();
    }

    void OnAddBtnClick(GameObject addBtn)
    {
        GameObject item = addBtn.transform.parent.gameObject;
        Singleton<GlobalMG>.Ins.m_FriendController.AddNewFriend(m_Roles[addBtn], delegate()
        {
            item.SetActive(false);
            Destroy(item);
            Grid.Reposition();
        });
    }

    void OnCloseBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }
}
