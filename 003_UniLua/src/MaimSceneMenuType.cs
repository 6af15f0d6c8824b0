/// <summary>The systems of the main scene's menu, by their Mercenary row.</summary>
public enum MaimSceneMenuType
{
}
