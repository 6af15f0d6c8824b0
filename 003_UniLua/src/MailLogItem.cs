/*
 * One log row whose button sends a friend request for the player in FrinedUid, after telling any
 * onItemSelected listener about the row.
 */
using UnityEngine;

public class MailLogItem : MonoBehaviour {

    public delegate void OnItemSelected(MailLogItem slot);
    public OnItemSelected onItemSelected;
    public UILabel messageLaber;
    public UILabel nameLaber;
    public UILabel timeLaber;
    public GameObject addFriendBtn;
    public int FrinedUid;

    public string emailidx;

    void Start()
    {
        UIEventListener.Get( addFriendBtn ).onClick = OnAddFriendBtn;
    }

    private void OnAddFriend()
    {
    
    }

    private void OnAddFriendBtn( GameObject obj )
    {
        // A zero uid sends nothing; zero is also the field's default when no log has filled it.
        if (FrinedUid == 0)
        {
            return;
        }

        if( onItemSelected != null )
        {
            onItemSelected(this);
        }
        Singleton<GlobalMG>.Ins.m_FriendController.AddNewFriend( FrinedUid, OnAddFriend );
    }
}
