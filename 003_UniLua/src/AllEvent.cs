/// <summary>
/// The names of the events that NotificationMG carries between the game's parts.
/// </summary>
public static class AllEvent
{
    public const string Popup_One_Message = "Popup_One_Message";
    public const string Popup_One_Message_Only_Text = "Popup_One_Message_Only_Text";
    public const string Popup_One_Message_With_CombatEventData = "Popup_One_Message_With_CombatEventData";
    public const string Popup_One_Message_With_Text = "Popup_One_Message_With_Text";
    public const string UiFactory_Destroyed_Prefab = "UiFactory_Destroyed_Prefab";
    public const string UiFactory_Displayed_Prefab = "UiFactory_Displayed_Prefab";
}
