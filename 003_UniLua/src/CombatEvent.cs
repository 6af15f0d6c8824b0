/// <summary>
/// The events that CombatSystem carries between a level's logics and its combat objects.
/// </summary>
public enum CombatEvent
{
    Player_Enter_Room,
    Leave_Level,
    Level_Failed,
    Level_Last_Monster_Die,
    Level_Arena_Start_Next_Combat,
    Network_Received_Level_result,
    Actor_Action_Die,
    Actor_Action_Select,
    Actor_AI_Cast_Skill,
    Actor_Data_Property_Change,
    Role_Controller_Disable,
    UI_Hide_AllUI,
    UI_Show_Win_Panel,
    UI_Show_Dialog,
    UI_Finish_Exp_Bar,
}
