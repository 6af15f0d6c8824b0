/// <summary>
/// The names of the events that NotificationMG carries between the game's parts.
/// </summary>
public static class AllEvent
{
    public const string Achievement_Data_Store_Recharge_Token = "Achievement_Data_Store_Recharge_Token";
    public const string Apply_Guild_Success = "Apply_Guild_Success";
    public const string Cancel_Apply_Guild = "Cancel_Apply_Guild";
    public const string Charge_Token_In_Processed = "Charge_Token_In_Processed";
    public const string Charge_Token_Success = "Charge_Token_Success";
    public const string Chat_Recieve_Broadcast_MSG = "Chat_Recieve_Broadcast_MSG";
    public const string Check_Guild_Success = "Check_Guild_Success";
    public const string Check_Guild_Wrong = "Check_Guild_Wrong";
    public const string Create_Guild_Response = "Create_Guild_Response";
    public const string Dismiss_Guild_Member_Success = "Dismiss_Guild_Member_Success";
    public const string Elevate_Guild_Member_Success = "Elevate_Guild_Member_Success";
    public const string Exit_Guild_Success = "Exit_Guild_Success";
    public const string Confirm_Invitation_Code = "Confirm_Invitation_Code";
    public const string Friend_Add_Success = "Friend_Add_Success";
    public const string Friend_Challange_Prepare = "Friend_Challange_Prepare";
    public const string Friend_Challange_Start = "Friend_Challange_Start";
    public const string Friend_Del_Success = "Friend_Del_Success";
    public const string Friend_Get_Challange_Team = "Friend_Get_Challange_Team";
    public const string Friend_Get_Praised_Reward_Success = "Friend_Get_Praised_Reward_Success";
    public const string Friend_Load_Log_Success = "Friend_Load_Log_Success";
    public const string Friend_Praise_Point_Item = "Friend_Praise_Point_Item";
    public const string Friend_Praise_Success = "Friend_Praise_Success";
    public const string Friend_Recieve_Friend_Get_Energy_data = "Friend_Recieve_Friend_Get_Energy_data";
    public const string Friend_Recieve_Friend_List = "Friend_Recieve_Friend_List";
    public const string Friend_Recieve_Friend_Team_List = "Friend_Recieve_Friend_Team_List";
    public const string Friend_Recieve_Get_Friend_Energy_Success = "Friend_Recieve_Get_Friend_Energy_Success";
    public const string Friend_Recieve_New_Friend = "Friend_Recieve_New_Friend";
    public const string Friend_Recieve_Recommend_Friend = "Friend_Recieve_Recommend_Friend";
    public const string Friend_Refresh_Friend_List = "Friend_Refresh_Friend_List";
    public const string Friend_Refresh_Friend_List_Success = "Friend_Refresh_Friend_List_Success";
    public const string Friend_Refresh_Praised_Reward_Success = "Friend_Refresh_Praised_Reward_Success";
    public const string Get_Can_Invite_FaceBook_Friends_List = "Get_Can_Invite_FaceBook_Friends_List";
    public const string Get_Contribution_Reward_Success = "Get_Contribution_Reward_Success";
    public const string Get_FaceBook_Friend_Head_Texture = "Get_FaceBook_Friend_Head_Texture";
    public const string Get_Has_Authorize_FBGame_Friends_List = "Get_Has_Authorize_FBGame_Friends_List";
    public const string Get_Has_Authorize_FaceBook_Friends_List = "Get_Has_Authorize_FaceBook_Friends_List";
    public const string Get_Invite_Reward_Success = "Get_Invite_Reward_Success";
    public const string Get_My_Invite_Info = "Get_My_Invite_Info";
    public const string Get_New_Activity_Award_Success = "Get_New_Activity_Award_Success";
    public const string Guild_Contribution_Update = "Guild_Contribution_Update";
    public const string Guild_Notify = "Guild_Notify";
    public const string Invite_FaceBook_Success = "Invite_FaceBook_Success";
    public const string Load_Guild_Check_Success = "Load_Guild_Check_Success";
    public const string Load_Guild_Member_List_Success = "Load_Guild_Member_List_Success";
    public const string Load_Guild_Success = "Load_Guild_Success";
    public const string Load_Log_Success = "Load_Log_Success";
    public const string Mail_Item_Update = "Mail_Item_Update";
    public const string Menu_Notice_Update = "Menu_Notice_Update";
    public const string Player_Buy_Product_Success = "Player_Buy_Product_Success";
    public const string Player_Energy_Change = "Player_Energy_Change";
    public const string Player_Gold_Change = "Player_Gold_Change";
    public const string Player_Token_Change = "Player_Token_Change";
    public const string Popup_One_Message = "Popup_One_Message";
    public const string Popup_One_Message_Only_Text = "Popup_One_Message_Only_Text";
    public const string Popup_One_Message_With_CombatEventData = "Popup_One_Message_With_CombatEventData";
    public const string Popup_One_Message_With_Text = "Popup_One_Message_With_Text";
    public const string Refresh_CurrentSrv = "Refresh_CurrentSrv";
    public const string Relegate_Guild_Member_Success = "Relegate_Guild_Member_Success";
    public const string Role_Out_Fight_Refresh = "Role_Out_Fight_Refresh";
    public const string Select_Invite_Friend = "Select_Invite_Friend";
    public const string UiFactory_Destroyed_Prefab = "UiFactory_Destroyed_Prefab";
    public const string UiFactory_Displayed_Prefab = "UiFactory_Displayed_Prefab";
}
