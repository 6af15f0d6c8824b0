/// <summary>The menu's notices: which system's menu button a Menu_Notice_Update is for.</summary>
public enum NoticeType
{
    Log,
}
