/// <summary>
/// How a skill's effect file plays: bound to an object (SkillBindEffect table) or flying to it
/// (SkillFlyEffect table).
/// </summary>
public enum EffectStyle
{
    Play_Effect_File_Bind_Object,
    Play_Effect_File_Fly_Object,
}
