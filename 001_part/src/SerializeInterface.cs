/*
 * Maps a fixed table of message and enum types to integer keys for protobuf-net, and reads and
 * writes those types by reflection over their [ProtoMember] fields. The static constructor fills
 * knownTypes with keys 0 to 282. GetKeyImpl turns a type into its key, and TypeOfKey turns a key
 * back into its type through a lazily built array. Serialize walks a message's tagged fields,
 * taken from the locked Members cache, and passes each value, or each element of a list, to
 * WriteField; WriteField writes a known message type as a nested sub-item by calling Serialize
 * again and writes anything else as a scalar. Deserialize reads field headers until its message
 * ends, skips unknown tags and calls ReadValue, which mirrors WriteField and recurses into
 * Deserialize for nested messages; enum keys carry a bare int32, and keys 212 and 262 go to the
 * typed Read overloads through their helpers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class SerializeInterface : TypeModel
{
    //定义类型字典用于存储已知类型
    private static readonly Dictionary<Type, Int32> knownTypes;

    /// <summary>
    /// Reads a Cmd.NewActivityState.STATE, the type that gets index 212 in knownTypes, so
    /// renumbering the table means changing its key in Deserialize too. A null value is read as
    /// default(STATE), the enum's zero value, so the cast on a boxed null never happens.
    /// </summary>
    internal static Object ReadActivityState(Object value, ProtoReader source) { if (value != null) return SerializeInterface.Read((Cmd.NewActivityState.STATE)value, source); else return SerializeInterface.Read(default(Cmd.NewActivityState.STATE), source); }
    /// <summary>
    /// This is the matching helper for Cmd.TeamType, which has index 262 in knownTypes. A null
    /// value falls back to default(Cmd.TeamType), just as in ReadActivityState.
    /// </summary>
    internal static Object ReadTeamType(Object value, ProtoReader source) { if (value != null) return SerializeInterface.Read((Cmd.TeamType)value, source); else return SerializeInterface.Read(default(Cmd.TeamType), source); }

    /// <summary>
    /// The tables this class reads are static, so every instance sees the same type keys and the
    /// same field cache.
    /// </summary>
    public SerializeInterface()
    {
    }

    //静态构造函数
    static SerializeInterface() 
    {
        // 预留容量, 避免字典扩张
        knownTypes = new Dictionary<Type, Int32>(283);
        // 添加已知类型
        knownTypes.Add(typeof(ChatProtocol.BillboardList), 0);
        // Each type may appear once, and the keys must cover 0 to Count-1 with no gap. TypeOfKey
        // builds an array of Count slots and stores each type at its key, so a key of 283 or more
        // throws IndexOutOfRangeException there. A duplicate type makes Add throw inside the
        // static constructor, and the class then fails to initialise.
        knownTypes.Add(typeof(ChatProtocol.Chat_RoleInfo), 1);
        knownTypes.Add(typeof(ChatProtocol.Chat_RoleInfo_List), 2);
        knownTypes.Add(typeof(ChatProtocol.ChatLocal_Request), 3);
        knownTypes.Add(typeof(ChatProtocol.ChatRecord_List), 4);
        knownTypes.Add(typeof(ChatProtocol.ChatToLocal_Request), 5);
        knownTypes.Add(typeof(ChatProtocol.ChatToLocal_Response), 6);
        knownTypes.Add(typeof(ChatProtocol.ChatToRole_Request), 7);
        knownTypes.Add(typeof(ChatProtocol.ChatToRole_Response), 8);
        knownTypes.Add(typeof(ChatProtocol.LoadTalk_Request), 9);
        knownTypes.Add(typeof(ChatProtocol.RoleUid_Request), 10);
        // The ClientProtocol block runs from 11 to 22. Putting a new type in the middle shifts
        // every later index by one, including the 212 and 262 of ReadActivityState and ReadTeamType.
        knownTypes.Add(typeof(ClientProtocol.BannerInfo), 11);
        knownTypes.Add(typeof(ClientProtocol.BannerList), 12);
        knownTypes.Add(typeof(ClientProtocol.ClientCustomData), 13);
        knownTypes.Add(typeof(ClientProtocol.DelClientCustomData_Request), 14);
        knownTypes.Add(typeof(ClientProtocol.GetClientCustomData_Request), 15);
        knownTypes.Add(typeof(ClientProtocol.GetClientCustomData_Response), 16);
        knownTypes.Add(typeof(ClientProtocol.HeartBeat_Response), 17);
        knownTypes.Add(typeof(ClientProtocol.RedPoint), 18);
        knownTypes.Add(typeof(ClientProtocol.RedPointType), 19);
        knownTypes.Add(typeof(ClientProtocol.SetClientCustomData_Request), 20);
        knownTypes.Add(typeof(ClientProtocol.UnlockHeroList), 21);
        knownTypes.Add(typeof(ClientProtocol.UnlockHeroStuct), 22);
        // The Cmd block runs from 23 to the last key, 282.
        knownTypes.Add(typeof(Cmd.Achieve_Request), 23);
        knownTypes.Add(typeof(Cmd.AchieveData), 24);
        knownTypes.Add(typeof(Cmd.AchieveDetailData), 25);
        knownTypes.Add(typeof(Cmd.AchieveList), 26);
        knownTypes.Add(typeof(Cmd.AchieveList_Request), 27);
        knownTypes.Add(typeof(Cmd.ActivationCode_Request), 28);
        knownTypes.Add(typeof(Cmd.ActiveInvitationCode_Request), 29);
        knownTypes.Add(typeof(Cmd.Activity_Request), 30);
        knownTypes.Add(typeof(Cmd.ActivityData), 31);
        knownTypes.Add(typeof(Cmd.ActivityInfo), 32);
        knownTypes.Add(typeof(Cmd.ActivityInfo_Response), 33);
        knownTypes.Add(typeof(Cmd.ActivityList), 34);
        knownTypes.Add(typeof(Cmd.ActivitySimple), 35);
        knownTypes.Add(typeof(Cmd.ActivitySimpleList), 36);
        knownTypes.Add(typeof(Cmd.AllRanking_Request), 37);
        knownTypes.Add(typeof(Cmd.AllRankingData), 38);
        knownTypes.Add(typeof(Cmd.AllRankingList), 39);
        knownTypes.Add(typeof(Cmd.ArenaAward_Response), 40);
        knownTypes.Add(typeof(Cmd.ArenaEnter_Request), 41);
        knownTypes.Add(typeof(Cmd.ArenaEnter_Response), 42);
        knownTypes.Add(typeof(Cmd.ArenaInfo), 43);
        knownTypes.Add(typeof(Cmd.ArenaPlayerData), 44);
        knownTypes.Add(typeof(Cmd.ArenaRank_Data), 45);
        knownTypes.Add(typeof(Cmd.ArenaRank_List), 46);
        knownTypes.Add(typeof(Cmd.ArenaReport_Data), 47);
        knownTypes.Add(typeof(Cmd.ArenaReport_List), 48);
        knownTypes.Add(typeof(Cmd.ArenaResult_Request), 49);
        knownTypes.Add(typeof(Cmd.ArenaResult_Response), 50);
        knownTypes.Add(typeof(Cmd.ArenaRole), 51);
        knownTypes.Add(typeof(Cmd.ArenaRole_List), 52);
        knownTypes.Add(typeof(Cmd.ArenaRule_Response), 53);
        knownTypes.Add(typeof(Cmd.AshopData), 54);
        knownTypes.Add(typeof(Cmd.AshopItem), 55);
        knownTypes.Add(typeof(Cmd.AShopType), 56);
        knownTypes.Add(typeof(Cmd.ATeamData_list), 57);
        knownTypes.Add(typeof(Cmd.Balance_Reponse), 58);
        // A nested type such as Balance_Reponse.Server gets a key of its own, exactly like a
        // top-level type.
        knownTypes.Add(typeof(Cmd.Balance_Reponse.Server), 59);
        knownTypes.Add(typeof(Cmd.Balance_Request), 60);
        knownTypes.Add(typeof(Cmd.Bcamp_Response), 61);
        knownTypes.Add(typeof(Cmd.BcampHero_Response), 62);
        knownTypes.Add(typeof(Cmd.BindingVisitor_Request), 63);
        knownTypes.Add(typeof(Cmd.Blessing), 64);
        knownTypes.Add(typeof(Cmd.Blessing_Request), 65);
        knownTypes.Add(typeof(Cmd.BlessingList), 66);
        knownTypes.Add(typeof(Cmd.BossResult_Request), 67);
        knownTypes.Add(typeof(Cmd.BossRole), 68);
        knownTypes.Add(typeof(Cmd.BossRoleList), 69);
        knownTypes.Add(typeof(Cmd.BusinessCheck_Request), 70);
        knownTypes.Add(typeof(Cmd.BusinessCheck_Response), 71);
        knownTypes.Add(typeof(Cmd.BusinessData_Response), 72);
        knownTypes.Add(typeof(Cmd.BusinessDataList), 73);
        knownTypes.Add(typeof(Cmd.BusinessOrder_Request), 74);
        knownTypes.Add(typeof(Cmd.BusinessOrder_Response), 75);
        knownTypes.Add(typeof(Cmd.BusinessPay_Request), 76);
        knownTypes.Add(typeof(Cmd.BusinessTencentPay_Request), 77);
        knownTypes.Add(typeof(Cmd.CancelGuildApply_Request), 78);
        knownTypes.Add(typeof(Cmd.Card_Item_Request), 79);
        knownTypes.Add(typeof(Cmd.Challenge_list), 80);
        knownTypes.Add(typeof(Cmd.ChallengeData), 81);
        knownTypes.Add(typeof(Cmd.ChallengeLock_Request), 82);
        knownTypes.Add(typeof(Cmd.ChallengeTeam_list), 83);
        knownTypes.Add(typeof(Cmd.ChangeAvatar_Request), 84);
        knownTypes.Add(typeof(Cmd.ConsumeItem_Request), 85);
        knownTypes.Add(typeof(Cmd.ContributionLimit), 86);
        knownTypes.Add(typeof(Cmd.Count_Request), 87);
        knownTypes.Add(typeof(Cmd.CreateGuild_Request), 88);
        knownTypes.Add(typeof(Cmd.CreateHero_Request), 89);
        knownTypes.Add(typeof(Cmd.CreateRole_Request), 90);
        knownTypes.Add(typeof(Cmd.DailyTask), 91);
        knownTypes.Add(typeof(Cmd.Dead_Request), 92);
        knownTypes.Add(typeof(Cmd.Dead_Response), 93);
        knownTypes.Add(typeof(Cmd.DonateCounter), 94);
        knownTypes.Add(typeof(Cmd.EditGuildDesc_Request), 95);
        knownTypes.Add(typeof(Cmd.Email_Response), 96);
        knownTypes.Add(typeof(Cmd.EmailIdx_Request), 97);
        knownTypes.Add(typeof(Cmd.EmailItem_Response), 98);
        knownTypes.Add(typeof(Cmd.EmailList_Response), 99);
        knownTypes.Add(typeof(Cmd.Energy_Response), 100);
        knownTypes.Add(typeof(Cmd.Eqiup_MagicValue), 101);
        knownTypes.Add(typeof(Cmd.EquipBreak_Request), 102);
        knownTypes.Add(typeof(Cmd.EquipCreate_Request), 103);
        knownTypes.Add(typeof(Cmd.EquipEvolve_Request), 104);
        knownTypes.Add(typeof(Cmd.EquipGem_Request), 105);
        knownTypes.Add(typeof(Cmd.EquipWash_Request), 106);
        knownTypes.Add(typeof(Cmd.ExpeditionTowerInfo), 107);
        knownTypes.Add(typeof(Cmd.FightHeroInfo), 108);
        knownTypes.Add(typeof(Cmd.FightResult_Request), 109);
        knownTypes.Add(typeof(Cmd.FindGuild_Request), 110);
        knownTypes.Add(typeof(Cmd.FirstRechargeData), 111);
        knownTypes.Add(typeof(Cmd.FriendEnergy_Request), 112);
        knownTypes.Add(typeof(Cmd.FriendEnergy_Response), 113);
        knownTypes.Add(typeof(Cmd.FriendEnergyData), 114);
        knownTypes.Add(typeof(Cmd.FriendGift_Request), 115);
        knownTypes.Add(typeof(Cmd.FriendGift_Response), 116);
        knownTypes.Add(typeof(Cmd.FriendGiftData), 117);
        knownTypes.Add(typeof(Cmd.FriendLog), 118);
        knownTypes.Add(typeof(Cmd.FriendLog_List), 119);
        knownTypes.Add(typeof(Cmd.FriendLog.FriendLogType), 120);
        knownTypes.Add(typeof(Cmd.FriendPraiseDropInfo), 121);
        knownTypes.Add(typeof(Cmd.FriendPraiseDropList), 122);
        knownTypes.Add(typeof(Cmd.FriendPvPEnter_Request), 123);
        knownTypes.Add(typeof(Cmd.FriendPvPResult_Request), 124);
        knownTypes.Add(typeof(Cmd.FtCap_Request), 125);
        knownTypes.Add(typeof(Cmd.GameRole_Reponse), 126);
        knownTypes.Add(typeof(Cmd.GetInviteReward), 127);
        knownTypes.Add(typeof(Cmd.GetPlatformFriendRole), 128);
        knownTypes.Add(typeof(Cmd.GetTeam_Request), 129);
        knownTypes.Add(typeof(Cmd.Guild_Response), 130);
        knownTypes.Add(typeof(Cmd.GuildApply_Request), 131);
        knownTypes.Add(typeof(Cmd.GuildApplyData), 132);
        knownTypes.Add(typeof(Cmd.GuildApplyList), 133);
        knownTypes.Add(typeof(Cmd.GuildApplyList_Request), 134);
        knownTypes.Add(typeof(Cmd.GuildBossEnter_Request), 135);
        knownTypes.Add(typeof(Cmd.GuildBossFightingPlayerInfo), 136);
        knownTypes.Add(typeof(Cmd.GuildBossInfo), 137);
        knownTypes.Add(typeof(Cmd.GuildBossResult_Request), 138);
        knownTypes.Add(typeof(Cmd.GuildBossReward_Request), 139);
        knownTypes.Add(typeof(Cmd.GuildContributionReward_Request), 140);
        knownTypes.Add(typeof(Cmd.GuildConvFB_Request), 141);
        knownTypes.Add(typeof(Cmd.GuildDonate_List), 142);
        knownTypes.Add(typeof(Cmd.GuildDonate_Request), 143);
        knownTypes.Add(typeof(Cmd.GuildList), 144);
        knownTypes.Add(typeof(Cmd.GuildList_Request), 145);
        knownTypes.Add(typeof(Cmd.GuildLog_Request), 146);
        knownTypes.Add(typeof(Cmd.GuildLog_Response), 147);
        knownTypes.Add(typeof(Cmd.GuildLog_Response.GUILDLOG_TYPE), 148);
        knownTypes.Add(typeof(Cmd.GuildLogList), 149);
        knownTypes.Add(typeof(Cmd.GuildMemberChange_Request), 150);
        knownTypes.Add(typeof(Cmd.GuildMemberData), 151);
        knownTypes.Add(typeof(Cmd.GuildMemberList), 152);
        knownTypes.Add(typeof(Cmd.GuildMemberList_Request), 153);
        knownTypes.Add(typeof(Cmd.GuildNotice_Request), 154);
        knownTypes.Add(typeof(Cmd.GuildReview_Request), 155);
        knownTypes.Add(typeof(Cmd.GuildShop_Response), 156);
        knownTypes.Add(typeof(Cmd.GuildShopData), 157);
        knownTypes.Add(typeof(Cmd.Hero_Response), 158);
        knownTypes.Add(typeof(Cmd.HeroAdvance_Request), 159);
        knownTypes.Add(typeof(Cmd.HeroChange_Request), 160);
        knownTypes.Add(typeof(Cmd.HeroFtCapData), 161);
        knownTypes.Add(typeof(Cmd.HeroFtCapList), 162);
        knownTypes.Add(typeof(Cmd.HeroHPInfo), 163);
        knownTypes.Add(typeof(Cmd.HeroIdx_Request), 164);
        knownTypes.Add(typeof(Cmd.HeroIdxList_Request), 165);
        knownTypes.Add(typeof(Cmd.HeroList_Response), 166);
        knownTypes.Add(typeof(Cmd.HeroLock_Data), 167);
        knownTypes.Add(typeof(Cmd.HeroQualAdv_Request), 168);
        knownTypes.Add(typeof(Cmd.HeroTalentUp_Request), 169);
        knownTypes.Add(typeof(Cmd.HeroTalentUp_Response), 170);
        knownTypes.Add(typeof(Cmd.ItemCombine_Request), 171);
        knownTypes.Add(typeof(Cmd.ItemData_Response), 172);
        knownTypes.Add(typeof(Cmd.ItemIdx_Request), 173);
        knownTypes.Add(typeof(Cmd.ItemList_Response), 174);
        knownTypes.Add(typeof(Cmd.KillAction), 175);
        knownTypes.Add(typeof(Cmd.KillAction_List), 176);
        knownTypes.Add(typeof(Cmd.KTeamData_list), 177);
        knownTypes.Add(typeof(Cmd.Level_Request), 178);
        knownTypes.Add(typeof(Cmd.Level_Response), 179);
        knownTypes.Add(typeof(Cmd.LobbyRole_Reponse), 180);
        knownTypes.Add(typeof(Cmd.LobbyUid_Reponse), 181);
        knownTypes.Add(typeof(Cmd.Log_Response), 182);
        knownTypes.Add(typeof(Cmd.LogIdx_Request), 183);
        knownTypes.Add(typeof(Cmd.Login_Request), 184);
        knownTypes.Add(typeof(Cmd.Login_Response), 185);
        knownTypes.Add(typeof(Cmd.LoginAC_Request), 186);
        knownTypes.Add(typeof(Cmd.LoginAC_Response), 187);
        knownTypes.Add(typeof(Cmd.LoginP_Reponse), 188);
        knownTypes.Add(typeof(Cmd.LoginP_Request), 189);
        knownTypes.Add(typeof(Cmd.LoginPlatform), 190);
        knownTypes.Add(typeof(Cmd.LoginReward_Request), 191);
        knownTypes.Add(typeof(Cmd.LoginRewardData), 192);
        knownTypes.Add(typeof(Cmd.LoginVisitor_Request), 193);
        knownTypes.Add(typeof(Cmd.LogList_Response), 194);
        knownTypes.Add(typeof(Cmd.LuckyDraw_Response), 195);
        knownTypes.Add(typeof(Cmd.MakeEquip_Request), 196);
        knownTypes.Add(typeof(Cmd.MakeGem_Request), 197);
        knownTypes.Add(typeof(Cmd.Mine_Request), 198);
        knownTypes.Add(typeof(Cmd.Mine_Response), 199);
        knownTypes.Add(typeof(Cmd.Move_Request), 200);
        knownTypes.Add(typeof(Cmd.Move_Response), 201);
        knownTypes.Add(typeof(Cmd.MshopData), 202);
        knownTypes.Add(typeof(Cmd.MshopItem), 203);
        knownTypes.Add(typeof(Cmd.MyInvitePlayer), 204);
        knownTypes.Add(typeof(Cmd.NewActivityCondition), 205);
        knownTypes.Add(typeof(Cmd.NewActivityCondition.CAL_TYPE), 206);
        knownTypes.Add(typeof(Cmd.NewActivityCondition.COMPARE_TYPE), 207);
        knownTypes.Add(typeof(Cmd.NewActivityCondition.INIT_TYPE), 208);
        knownTypes.Add(typeof(Cmd.NewActivityConf), 209);
        knownTypes.Add(typeof(Cmd.NewActivityReward), 210);
        knownTypes.Add(typeof(Cmd.NewActivityState), 211);
        // Index 212 must stay paired with the ReadActivityState helper above: Deserialize hands
        // this slot to it by its number.
        knownTypes.Add(typeof(Cmd.NewActivityState.STATE), 212);
        knownTypes.Add(typeof(Cmd.NewbieGuideData), 213);
        knownTypes.Add(typeof(Cmd.NewbieGuideList), 214);
        knownTypes.Add(typeof(Cmd.OnlineReward), 215);
        knownTypes.Add(typeof(Cmd.OnlineRewardTime), 216);
        knownTypes.Add(typeof(Cmd.OtherTower_List), 217);
        knownTypes.Add(typeof(Cmd.OtherTower_Response), 218);
        knownTypes.Add(typeof(Cmd.Positon), 219);
        knownTypes.Add(typeof(Cmd.Praise_Request), 220);
        knownTypes.Add(typeof(Cmd.ProGrd_Availablescore), 221);
        knownTypes.Add(typeof(Cmd.ProGrd_Request), 222);
        knownTypes.Add(typeof(Cmd.ProGrd_Response), 223);
        knownTypes.Add(typeof(Cmd.Ranking_Request), 224);
        knownTypes.Add(typeof(Cmd.RankingData), 225);
        knownTypes.Add(typeof(Cmd.RankingList), 226);
        knownTypes.Add(typeof(Cmd.RealSkill_Data), 227);
        knownTypes.Add(typeof(Cmd.RealSkill_List), 228);
        knownTypes.Add(typeof(Cmd.RecvActivityReward_Request), 229);
        knownTypes.Add(typeof(Cmd.RecvPraiseReward_Request), 230);
        knownTypes.Add(typeof(Cmd.Register_Request), 231);
        knownTypes.Add(typeof(Cmd.Role_Reponse), 232);
        knownTypes.Add(typeof(Cmd.RoleAvatarList), 233);
        knownTypes.Add(typeof(Cmd.RoleFriendInfo), 234);
        knownTypes.Add(typeof(Cmd.RoleGuild_Response), 235);
        knownTypes.Add(typeof(Cmd.RoleInfo_List), 236);
        knownTypes.Add(typeof(Cmd.RoleInviteInfo), 237);
        knownTypes.Add(typeof(Cmd.RoleList_Request), 238);
        knownTypes.Add(typeof(Cmd.RoleRename_Request), 239);
        knownTypes.Add(typeof(Cmd.RoleTimer), 240);
        knownTypes.Add(typeof(Cmd.RoleUid_Request), 241);
        knownTypes.Add(typeof(Cmd.Sign), 242);
        knownTypes.Add(typeof(Cmd.SignList), 243);
        knownTypes.Add(typeof(Cmd.SimpleRole), 244);
        knownTypes.Add(typeof(Cmd.SimpleRole_List), 245);
        knownTypes.Add(typeof(Cmd.SimpleRoleInfo), 246);
        knownTypes.Add(typeof(Cmd.Skill_Request), 247);
        knownTypes.Add(typeof(Cmd.Skill_Response), 248);
        knownTypes.Add(typeof(Cmd.Skill_Response.Target), 249);
        knownTypes.Add(typeof(Cmd.SkillInfo_Response), 250);
        knownTypes.Add(typeof(Cmd.StarReward), 251);
        knownTypes.Add(typeof(Cmd.StartBcamp_Request), 252);
        knownTypes.Add(typeof(Cmd.StoreItem_Request), 253);
        knownTypes.Add(typeof(Cmd.StoreItemList_Request), 254);
        knownTypes.Add(typeof(Cmd.Task), 255);
        knownTypes.Add(typeof(Cmd.TaskIdx), 256);
        knownTypes.Add(typeof(Cmd.TaskIdxList), 257);
        knownTypes.Add(typeof(Cmd.TaskList), 258);
        knownTypes.Add(typeof(Cmd.TaskState), 259);
        knownTypes.Add(typeof(Cmd.Team_Response), 260);
        knownTypes.Add(typeof(Cmd.TeamData), 261);
        // Index 262 must stay paired with the ReadTeamType helper. Cmd.TeamType is read as an enum value,
        // not as a message.
        knownTypes.Add(typeof(Cmd.TeamType), 262);
        knownTypes.Add(typeof(Cmd.TemplateIdx_Request), 263);
        knownTypes.Add(typeof(Cmd.Tower_Card_Response), 264);
        knownTypes.Add(typeof(Cmd.Tower_Expedition_Result), 265);
        knownTypes.Add(typeof(Cmd.Tower_Hero_Response), 266);
        knownTypes.Add(typeof(Cmd.Tower_Response), 267);
        knownTypes.Add(typeof(Cmd.Tower_Result_Response), 268);
        knownTypes.Add(typeof(Cmd.TowerIdx_Request), 269);
        knownTypes.Add(typeof(Cmd.TowerLevel), 270);
        knownTypes.Add(typeof(Cmd.TowerList_Response), 271);
        knownTypes.Add(typeof(Cmd.TowerOrder), 272);
        knownTypes.Add(typeof(Cmd.TowerOrder_List), 273);
        knownTypes.Add(typeof(Cmd.TowerResult_Request), 274);
        knownTypes.Add(typeof(Cmd.TowerReward), 275);
        knownTypes.Add(typeof(Cmd.UnlockAvatar_Request), 276);
        knownTypes.Add(typeof(Cmd.UnlockBcamp_Request), 277);
        knownTypes.Add(typeof(Cmd.VIPData), 278);
        knownTypes.Add(typeof(Cmd.VIPReward_Request), 279);
        knownTypes.Add(typeof(Cmd.WearItem_Request), 280);
        knownTypes.Add(typeof(Cmd.WorldBossInfo), 281);
        // The last key, 282, makes 283 entries, which matches the capacity given to the
        // dictionary, so it never has to grow while it is filled.
        knownTypes.Add(typeof(Cmd.WorldBossRole), 282);
    }

    /// <summary>The types of knownTypes by their index.</summary>
    private static Type[] typesByKey;

    /// <summary>The [ProtoMember] fields of each message type, by tag.</summary>
    private static readonly Dictionary<Type, Dictionary<int, System.Reflection.FieldInfo>> members = new Dictionary<Type, Dictionary<int, System.Reflection.FieldInfo>>();

    /// <summary>The index of the type in knownTypes, or -1 for a type the model does not know.</summary>
    protected override int GetKeyImpl(Type key)
    {
        Int32 index;
        // For example, typeof(Cmd.TeamType) gives 262 and typeof(string) gives -1. WriteField and
        // ReadValue use that -1 to choose the scalar paths instead of a nested message.
        return knownTypes.TryGetValue(key, out index) ? index : -1;
    }

    /// <summary>Writes the message (or enum value) of the type at the key.</summary>
    protected override void Serialize(int key, Object value, ProtoWriter dest)
    {
        // Keys come from GetKeyImpl, so they lie in 0..282 and index straight into the array
        // TypeOfKey builds.
        Type type = TypeOfKey(key);
        if (type.IsEnum)
        {
            // An enum has no fields, so only its number is written. Convert.ToInt32 converts a
            // boxed enum of any integral underlying type to int, and an underlying value beyond
            // int's range throws OverflowException.
            ProtoWriter.WriteInt32(Convert.ToInt32(value), dest);
            return;
        }
        // Fields are written in the Members cache's enumeration order, which is not sorted by tag.
        // Deserialize looks each incoming tag up by number, so it does not depend on that order.
        foreach (KeyValuePair<int, System.Reflection.FieldInfo> member in Members(type))
        {
            Object fieldValue = member.Value.GetValue(value);
            // A list becomes a repeated field: each element goes out under the same tag, so a list
            // of three ints under tag 4 gives three tag-4 entries. An empty list writes nothing. A
            // byte[] is also an IList, but it is excluded here so that it goes out whole as one
            // length-delimited bytes field.
            if (fieldValue is System.Collections.IList && !(fieldValue is byte[]))
            {
                foreach (Object item in (System.Collections.IList)fieldValue)
                    WriteField(member.Key, item, dest);
            }
            else
            {
                WriteField(member.Key, fieldValue, dest);
            }
        }
    }

    /// <summary>Reads the message (or enum value) of the type at the key, into value when given.</summary>
    protected override Object Deserialize(int key, Object value, ProtoReader source)
    {
        Type type = TypeOfKey(key);
        if (type.IsEnum)
        {
            // Keys 212 and 262 go to their typed helpers. Any other enum key reads an int and
            // boxes it into the enum type with Enum.ToObject, which accepts numbers that have no
            // named member.
            if (key == 212) return ReadActivityState(value, source);
            if (key == 262) return ReadTeamType(value, source);
            return Enum.ToObject(type, source.ReadInt32());
        }
        // A supplied instance is merged into rather than replaced, so fields absent from the input
        // keep their current values. A new instance is made only when nothing is supplied, and
        // Activator.CreateInstance needs a public parameterless constructor for that.
        if (value == null)
            value = Activator.CreateInstance(type);
        Dictionary<int, System.Reflection.FieldInfo> fields = Members(type);
        int tag;
        // ReadFieldHeader yields 0 once the current message, or the sub-item opened by ReadValue,
        // has no more fields, and that ends the loop. Real tags are positive, so every real field
        // passes the > 0 test.
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            System.Reflection.FieldInfo field;
            if (!fields.TryGetValue(tag, out field))
            {
                // A tag with no [ProtoMember] field on this type is skipped, so input that carries
                // extra fields still reads. Continuing without SkipField would leave the reader in
                // the middle of that field's payload.
                source.SkipField();
                continue;
            }
            // The field's current value decides the path. An existing list gains one element per
            // occurrence of the tag, so three tag-4 entries add three items.
            Object current = field.GetValue(value);
            // The element type is the first generic argument, so a repeated field is expected to
            // be a generic list that is already created. Each element is read with no prior value,
            // so every occurrence yields a fresh object. A list field that is still null is not an
            // IList here, so it falls to the else branch and is handed to ReadValue under its list
            // type, which has no wire format and throws.
            if (current is System.Collections.IList && !(current is byte[]))
                ((System.Collections.IList)current).Add(ReadValue(field.FieldType.GetGenericArguments()[0], null, source));
            else
                field.SetValue(value, ReadValue(field.FieldType, current, source));
        }
        // For a nested message this is the same object that ReadValue received as current, or the
        // new instance, now filled.
        return value;
    }

    /// <summary>
    /// The value argument only selects this overload from ReadActivityState. The result comes from
    /// the next int32 on the reader, cast to STATE with no check that the number names a member.
    /// </summary>
    internal static Cmd.NewActivityState.STATE Read(Cmd.NewActivityState.STATE value, ProtoReader source)
    {
        return (Cmd.NewActivityState.STATE)source.ReadInt32();
    }

    /// <summary>
    /// As with the STATE overload, the argument only picks the overload, and the int read is cast
    /// unchecked.
    /// </summary>
    internal static Cmd.TeamType Read(Cmd.TeamType value, ProtoReader source)
    {
        return (Cmd.TeamType)source.ReadInt32();
    }

    private static Type TypeOfKey(int key)
    {
        // The array is built on first use from knownTypes, which is complete once the static
        // constructor has run. Each type is stored at its own key, so typeof(Cmd.TeamType) lands
        // in slot 262. The local array is assigned to typesByKey only after every slot is filled,
        // and two first calls at once would each build one with the same contents.
        if (typesByKey == null)
        {
            Type[] types = new Type[knownTypes.Count];
            foreach (KeyValuePair<Type, Int32> known in knownTypes)
                types[known.Value] = known.Key;
            typesByKey = types;
        }
        // A key outside 0..282 throws IndexOutOfRangeException.
        return typesByKey[key];
    }

    private static Dictionary<int, System.Reflection.FieldInfo> Members(Type type)
    {
        // The lock guards the shared cache, because Dictionary does not allow concurrent writes.
        // The reflection below therefore runs once per type that succeeds, and later calls return
        // the stored map.
        lock (members)
        {
            Dictionary<int, System.Reflection.FieldInfo> fields;
            if (!members.TryGetValue(type, out fields))
            {
                fields = new Dictionary<int, System.Reflection.FieldInfo>();
                // GetFields() with no arguments returns public fields only, so private fields and
                // all properties never get a tag here, even when they carry [ProtoMember].
                foreach (System.Reflection.FieldInfo field in type.GetFields())
                {
                    ProtoMemberAttribute member = (ProtoMemberAttribute)Attribute.GetCustomAttribute(field, typeof(ProtoMemberAttribute));
                    // Two fields with the same tag make Add throw ArgumentException. The type is
                    // then not cached, so the next call for it reflects again and throws again.
                    if (member != null)
                        fields.Add(member.Tag, field);
                }
                members.Add(type, fields);
            }
            return fields;
        }
    }

    /// <summary>
    /// The wire type comes from the runtime type of value, not from the field's declared type. Ints
    /// and enums go out as varints: for example, 5 under tag 3 gives header (3 &lt;&lt; 3) | 0 = 24
    /// and then byte 5. A float is Fixed32 (4 bytes), a double is Fixed64 (8 bytes), and string and
    /// byte[] are length-delimited. Any other runtime type, such as short or decimal, reaches the
    /// final throw.
    /// </summary>
    private void WriteField(int tag, Object value, ProtoWriter dest)
    {
        // A null writes nothing at all, not even a header. Null fields and null list elements
        // therefore vanish from the output and read back as whatever the target already holds.
        if (value == null)
            return;
        int key = GetKeyImpl(value.GetType());
        // Known message types are tested first, so they are wrapped as sub-messages. A known enum
        // is excluded here so it takes the numeric branch below instead of being wrapped.
        if (key >= 0 && !value.GetType().IsEnum)
        {
            // The message is a length-delimited field: the header carries wire type String, and
            // StartSubItem/EndSubItem around the nested Serialize let protobuf-net fill in the
            // length. For tag 2 the header byte is (2 << 3) | 2 = 18.
            ProtoWriter.WriteFieldHeader(tag, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value, dest);
            Serialize(key, value, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        else if (value is Enum || value is int) { ProtoWriter.WriteFieldHeader(tag, WireType.Variant, dest); ProtoWriter.WriteInt32(Convert.ToInt32(value), dest); }
        else if (value is uint) { ProtoWriter.WriteFieldHeader(tag, WireType.Variant, dest); ProtoWriter.WriteUInt32((uint)value, dest); }
        else if (value is long) { ProtoWriter.WriteFieldHeader(tag, WireType.Variant, dest); ProtoWriter.WriteInt64((long)value, dest); }
        else if (value is ulong) { ProtoWriter.WriteFieldHeader(tag, WireType.Variant, dest); ProtoWriter.WriteUInt64((ulong)value, dest); }
        else if (value is bool) { ProtoWriter.WriteFieldHeader(tag, WireType.Variant, dest); ProtoWriter.WriteBoolean((bool)value, dest); }
        else if (value is float) { ProtoWriter.WriteFieldHeader(tag, WireType.Fixed32, dest); ProtoWriter.WriteSingle((float)value, dest); }
        else if (value is double) { ProtoWriter.WriteFieldHeader(tag, WireType.Fixed64, dest); ProtoWriter.WriteDouble((double)value, dest); }
        else if (value is string) { ProtoWriter.WriteFieldHeader(tag, WireType.String, dest); ProtoWriter.WriteString((string)value, dest); }
        else if (value is byte[]) { ProtoWriter.WriteFieldHeader(tag, WireType.String, dest); ProtoWriter.WriteBytes((byte[])value, dest); }
        else throw new InvalidOperationException("No wire format for " + value.GetType());
    }

    /// <summary>
    /// ReadValue chooses by the declared type, since no value exists yet, and covers the same set
    /// of types that WriteField does. current reaches only Deserialize, so scalar reads ignore it
    /// and replace the old value.
    /// </summary>
    private Object ReadValue(Type type, Object current, ProtoReader source)
    {
        int key = GetKeyImpl(type);
        if (key >= 0 && !type.IsEnum)
        {
            // StartSubItem bounds the reader to the length prefix, so the header loop in
            // Deserialize stops at the end of the nested message instead of running on into the
            // parent's fields.
            SubItemToken token = ProtoReader.StartSubItem(source);
            Object message = Deserialize(key, current, source);
            ProtoReader.EndSubItem(token, source);
            return message;
        }
        // A known enum such as STATE (212) is a bare number with no length prefix, so it goes
        // straight to Deserialize without a sub-item.
        if (key >= 0) return Deserialize(key, current, source);
        // Enums and int both read an int32. An enum result is boxed into its own type so that
        // FieldInfo.SetValue and IList.Add accept it for an enum-typed field.
        if (type.IsEnum || type == typeof(int)) return type.IsEnum ? Enum.ToObject(type, source.ReadInt32()) : (Object)source.ReadInt32();
        if (type == typeof(uint)) return source.ReadUInt32();
        if (type == typeof(long)) return source.ReadInt64();
        if (type == typeof(ulong)) return source.ReadUInt64();
        if (type == typeof(bool)) return source.ReadBoolean();
        if (type == typeof(float)) return source.ReadSingle();
        if (type == typeof(double)) return source.ReadDouble();
        if (type == typeof(string)) return source.ReadString();
        // AppendBytes with null starts a new array that holds the field's bytes.
        if (type == typeof(byte[])) return ProtoReader.AppendBytes(null, source);
        // Any other declared type, including the List<T> type of a null list field, has no mapping
        // here and throws.
        throw new InvalidOperationException("No wire format for " + type);
    }
}
