// The protocol messages of the namespace Cmd, shared by the client and the server stand-in.
// Tags are our own: the server's .proto files are not here.
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
    [ProtoContract]
    public class Achieve_Request
    {
    }

    [ProtoContract]
    public class AchieveData
    {
    }

    [ProtoContract]
    public class AchieveDetailData
    {
    }

    [ProtoContract]
    public class AchieveList
    {
    }

    [ProtoContract]
    public class AchieveList_Request
    {
    }

    [ProtoContract]
    public class ActivationCode_Request
    {
    }

    [ProtoContract]
    public class ActiveInvitationCode_Request
    {
        [ProtoMember(1)] public string code;
    }

    [ProtoContract]
    public class Activity_Request
    {
    }

    [ProtoContract]
    public class ActivityData
    {
    }

    [ProtoContract]
    public class ActivityInfo
    {
    }

    /// <summary>
    /// Protobuf-net appends decoded elements to the lists that the field initializers create, so
    /// after deserializing none of the three is null. A list with no entries on the wire stays
    /// empty rather than null.
    /// </summary>
    [ProtoContract]
    public class ActivityInfo_Response
    {
        /// <summary>
        /// Each NewActivityConf is a nested message written as its own length-delimited entry under
        /// tag 1, one entry per element, in list order.
        /// </summary>
        [ProtoMember(1)] public List<NewActivityConf> activity_conf_list = new List<NewActivityConf>();
        [ProtoMember(2)] public List<NewActivityState> activity_list = new List<NewActivityState>();
        /// <summary>
        /// This repeated int has no IsPacked setting, so protobuf-net writes one key and one varint
        /// per element. For example, [7, 9] becomes 18 07 18 09, because the key is (3 &lt;&lt; 3)
        /// | 0 = 24 = 0x18.
        /// </summary>
        [ProtoMember(3)] public List<int> history_activity_list = new List<int>();
    }

    [ProtoContract]
    public class ActivityList
    {
    }

    [ProtoContract]
    public class ActivitySimple
    {
    }

    [ProtoContract]
    public class ActivitySimpleList
    {
    }

    [ProtoContract]
    public class AllRanking_Request
    {
    }

    /// <summary>
    /// This row type is used both as an element of RankingList.data_list and as the single
    /// RankingList.myself entry, so the same three tags describe every row.
    /// </summary>
    [ProtoContract]
    public class AllRankingData
    {
        [ProtoMember(1)] public string rolename;
        [ProtoMember(2)] public int num;
        /// <summary>
        /// Zero is the default value and is not written, so a row with ranking 0 has no tag-3 field
        /// on the wire and still reads back as 0.
        /// </summary>
        [ProtoMember(3)] public int ranking;
    }

    [ProtoContract]
    public class AllRankingList
    {
        /// <summary>
        /// Each RankingList element carries its own type, data_list and myself, so one message can
        /// hold several rankings side by side.
        /// </summary>
        [ProtoMember(1)] public List<RankingList> rank_list = new List<RankingList>();
    }

    [ProtoContract]
    public class ArenaAward_Response
    {
    }

    [ProtoContract]
    public class ArenaEnter_Request
    {
    }

    [ProtoContract]
    public class ArenaEnter_Response
    {
    }

    [ProtoContract]
    public class ArenaInfo
    {
    }

    [ProtoContract]
    public class ArenaPlayerData
    {
    }

    [ProtoContract]
    public class ArenaRank_Data
    {
    }

    [ProtoContract]
    public class ArenaRank_List
    {
    }

    [ProtoContract]
    public class ArenaReport_Data
    {
    }

    [ProtoContract]
    public class ArenaReport_List
    {
    }

    [ProtoContract]
    public class ArenaResult_Request
    {
    }

    [ProtoContract]
    public class ArenaResult_Response
    {
    }

    [ProtoContract]
    public class ArenaRole
    {
    }

    [ProtoContract]
    public class ArenaRole_List
    {
    }

    [ProtoContract]
    public class ArenaRule_Response
    {
    }

    [ProtoContract]
    public class AshopData
    {
    }

    [ProtoContract]
    public class AshopItem
    {
    }

    [ProtoContract]
    public class AShopType
    {
    }

    [ProtoContract]
    public class ATeamData_list
    {
    }

    [ProtoContract]
    public class Balance_Reponse
    {
        /// <summary>
        /// This nested contract has its own tag space. Its tags 1 to 3 don't clash with the outer
        /// tags 1 and 2, because each Server is written as a separate length-delimited submessage
        /// under the outer tag 2.
        /// </summary>
        [ProtoContract]
        public class Server
        {
            [ProtoMember(1)] public int sid;
            [ProtoMember(2)] public string name;
            [ProtoMember(3)] public int state;
        }

        [ProtoMember(1)] public int uid;
        /// <summary>
        /// A reply with uid 0 and no servers serializes to zero bytes and decodes to uid 0 with an
        /// empty srvlist.
        /// </summary>
        [ProtoMember(2)] public List<Server> srvlist = new List<Server>();
    }

    [ProtoContract]
    public class Balance_Request
    {
    }

    [ProtoContract]
    public class Bcamp_Response
    {
    }

    [ProtoContract]
    public class BcampHero_Response
    {
    }

    [ProtoContract]
    public class BindingVisitor_Request
    {
    }

    [ProtoContract]
    public class Blessing
    {
    }

    [ProtoContract]
    public class Blessing_Request
    {
    }

    [ProtoContract]
    public class BlessingList
    {
    }

    [ProtoContract]
    public class BossResult_Request
    {
    }

    [ProtoContract]
    public class BossRole
    {
    }

    [ProtoContract]
    public class BossRoleList
    {
    }

    [ProtoContract]
    public class BusinessCheck_Request
    {
        /// <summary>
        /// A string under tag 1 is written as key 0x0A, then a varint length, then the UTF-8 bytes.
        /// A null order is not written at all, and an absent field leaves it null on reading.
        /// </summary>
        [ProtoMember(1)] public string order;
    }

    [ProtoContract]
    public class BusinessCheck_Response
    {
        [ProtoMember(1)] public int viplevel;
        [ProtoMember(2)] public int vipexp;
        [ProtoMember(3)] public int tokennum;
        /// <summary>
        /// This is an unpacked repeated int under tag 4, so each element is preceded by the key (4
        /// &lt;&lt; 3) | 0 = 0x20.
        /// </summary>
        [ProtoMember(4)] public List<int> product_idx_list = new List<int>();
    }

    [ProtoContract]
    public class BusinessData_Response
    {
        [ProtoMember(1)] public int buycount;
        [ProtoMember(2)] public int templateidx;
    }

    [ProtoContract]
    public class BusinessDataList
    {
        /// <summary>
        /// The element type is itself a contract, so this list is written as repeated
        /// length-delimited submessages under tag 1. The nofirstchargelist below is written as bare
        /// varints under tag 2.
        /// </summary>
        [ProtoMember(1)] public List<BusinessData_Response> businesslist = new List<BusinessData_Response>();
        [ProtoMember(2)] public List<int> nofirstchargelist = new List<int>();
    }

    [ProtoContract]
    public class BusinessOrder_Request
    {
        [ProtoMember(1)] public string formid;
        [ProtoMember(2)] public int goodsidx;
        [ProtoMember(3)] public int goodscount;
        /// <summary>
        /// productidx is a string here and in BusinessOrder_Response, while goodsidx is an int.
        /// These are different wire types (length-delimited and varint), so changing either field's
        /// C# type changes the bytes it is written as.
        /// </summary>
        [ProtoMember(4)] public string productidx;
    }

    [ProtoContract]
    public class BusinessOrder_Response
    {
        [ProtoMember(1)] public string order;
        [ProtoMember(2)] public string productidx;
        [ProtoMember(3)] public int price;
        /// <summary>
        /// goodscount keeps tag 4 here but is tag 3 in BusinessOrder_Request, so the two messages
        /// don't share a layout even though they share some field names.
        /// </summary>
        [ProtoMember(4)] public int goodscount;
    }

    [ProtoContract]
    public class BusinessPay_Request
    {
    }

    [ProtoContract]
    public class BusinessTencentPay_Request
    {
    }

    [ProtoContract]
    public class CancelGuildApply_Request
    {
        /// <summary>
        /// CancelGuildApply_Request and GuildApply_Request both hold only an int guildidx at tag 1,
        /// so their serialized bytes are identical for the same value.
        /// </summary>
        [ProtoMember(1)] public int guildidx;
    }

    [ProtoContract]
    public class Card_Item_Request
    {
    }

    [ProtoContract]
    public class Challenge_list
    {
    }

    [ProtoContract]
    public class ChallengeData
    {
    }

    [ProtoContract]
    public class ChallengeLock_Request
    {
    }

    [ProtoContract]
    public class ChallengeTeam_list
    {
    }

    [ProtoContract]
    public class ChangeAvatar_Request
    {
    }

    [ProtoContract]
    public class ConsumeItem_Request
    {
    }

    [ProtoContract]
    public class ContributionLimit
    {
    }

    [ProtoContract]
    public class Count_Request
    {
        /// <summary>
        /// Count_Request with num 5 serializes to the two bytes 08 05: the key (1 &lt;&lt; 3) | 0 =
        /// 8, then the varint 5. With num 0 it serializes to nothing.
        /// </summary>
        [ProtoMember(1)] public int num;
    }

    [ProtoContract]
    public class CreateGuild_Request
    {
        [ProtoMember(1)] public string guildname;
    }

    [ProtoContract]
    public class CreateHero_Request
    {
    }

    [ProtoContract]
    public class CreateRole_Request
    {
        /// <summary>
        /// A name of "ab" serializes as 0A 02 61 62: the key 0x0A for tag 1 length-delimited, the
        /// length 2, then the two UTF-8 bytes.
        /// </summary>
        [ProtoMember(1)] public string name;
    }

    [ProtoContract]
    public class DailyTask
    {
    }

    [ProtoContract]
    public class Dead_Request
    {
    }

    [ProtoContract]
    public class Dead_Response
    {
    }

    [ProtoContract]
    public class DonateCounter
    {
    }

    [ProtoContract]
    public class EditGuildDesc_Request
    {
    }

    [ProtoContract]
    public class Email_Response
    {
        /// <summary>
        /// emailidx is a string both here and in EmailIdx_Request, so a value taken from this field
        /// fits that request's field without conversion.
        /// </summary>
        [ProtoMember(1)] public string emailidx;
        [ProtoMember(2)] public string title;
        [ProtoMember(3)] public string sname;
        [ProtoMember(4)] public string text;
        /// <summary>
        /// This is a 32-bit int. A negative value would be written by protobuf-net as a ten-byte
        /// varint, because int32 values are sign-extended to 64 bits on the wire.
        /// </summary>
        [ProtoMember(5)] public int timestamp;
        /// <summary>
        /// Each attachment entry is a nested EmailItem_Response. An email with no entries writes
        /// nothing under tag 6 and reads back with an empty list.
        /// </summary>
        [ProtoMember(6)] public List<EmailItem_Response> list = new List<EmailItem_Response>();
    }

    [ProtoContract]
    public class EmailIdx_Request
    {
        [ProtoMember(1)] public string emailidx;
    }

    [ProtoContract]
    public class EmailItem_Response
    {
        [ProtoMember(1)] public int templateidx;
        [ProtoMember(2)] public int itemnum;
    }

    [ProtoContract]
    public class EmailList_Response
    {
        [ProtoMember(1)] public List<Email_Response> list = new List<Email_Response>();
        /// <summary>
        /// These are two independent repeated fields whose counts need not match. Protobuf-net
        /// writes fields in tag order, so all list entries precede all loglist entries.
        /// </summary>
        [ProtoMember(2)] public List<Log_Response> loglist = new List<Log_Response>();
    }

    [ProtoContract]
    public class Energy_Response
    {
    }

    [ProtoContract]
    public class Eqiup_MagicValue
    {
    }

    [ProtoContract]
    public class EquipBreak_Request
    {
    }

    [ProtoContract]
    public class EquipCreate_Request
    {
    }

    [ProtoContract]
    public class EquipEvolve_Request
    {
    }

    [ProtoContract]
    public class EquipGem_Request
    {
    }

    [ProtoContract]
    public class EquipWash_Request
    {
    }

    [ProtoContract]
    public class ExpeditionTowerInfo
    {
    }

    [ProtoContract]
    public class FightHeroInfo
    {
    }

    [ProtoContract]
    public class FightResult_Request
    {
    }

    [ProtoContract]
    public class FindGuild_Request
    {
    }

    [ProtoContract]
    public class FirstRechargeData
    {
    }

    [ProtoContract]
    public class FriendEnergy_Request
    {
        [ProtoMember(1)] public int uid;
    }

    [ProtoContract]
    public class FriendEnergy_Response
    {
        /// <summary>
        /// The request and response share tag 1 for uid. Bytes of a FriendEnergy_Request therefore
        /// decode as a FriendEnergy_Response with that uid and updatetime 0.
        /// </summary>
        [ProtoMember(1)] public int uid;
        [ProtoMember(2)] public int updatetime;
    }

    [ProtoContract]
    public class FriendEnergyData
    {
        /// <summary>
        /// Both fields are ints, not bools, so any value round-trips unchanged, and 0 is not
        /// written.
        /// </summary>
        [ProtoMember(1)] public int isaward;
        [ProtoMember(2)] public int getcount;
    }

    [ProtoContract]
    public class FriendGift_Request
    {
    }

    [ProtoContract]
    public class FriendGift_Response
    {
    }

    [ProtoContract]
    public class FriendGiftData
    {
    }

    [ProtoContract]
    public class FriendLog
    {
        /// <summary>
        /// type is a plain int, so serialization passes any number through without checking it
        /// against the nested FriendLogType.
        /// </summary>
        [ProtoMember(1)] public int type;
        /// <summary>
        /// from is legal as a field name because C# treats it as a keyword only inside query
        /// expressions.
        /// </summary>
        [ProtoMember(2)] public int from;
        [ProtoMember(3)] public string from_name;
        [ProtoMember(4)] public string to_name;
        [ProtoMember(5)] public int val;
        [ProtoMember(6)] public int time;

        public enum FriendLogType
        {
        }
    }

    [ProtoContract]
    public class FriendLog_List
    {
        [ProtoMember(1)] public List<FriendLog> log_list = new List<FriendLog>();
    }

    [ProtoContract]
    public class FriendPraiseDropInfo
    {
        [ProtoMember(1)] public int reward_idx;
        [ProtoMember(2)] public int itemid;
        [ProtoMember(3)] public int itemnum;
    }

    [ProtoContract]
    public class FriendPraiseDropList
    {
        /// <summary>
        /// Each drop entry is a nested message with reward_idx, itemid and itemnum. The same
        /// element type also appears in RoleFriendInfo.drop_list.
        /// </summary>
        [ProtoMember(1)] public List<FriendPraiseDropInfo> list = new List<FriendPraiseDropInfo>();
    }

    [ProtoContract]
    public class FriendPvPEnter_Request
    {
        [ProtoMember(1)] public int targetuid;
    }

    [ProtoContract]
    public class FriendPvPResult_Request
    {
        [ProtoMember(1)] public int result;
        [ProtoMember(2)] public int appraise;
        /// <summary>
        /// targetuid is tag 1 in FriendPvPEnter_Request but tag 3 here. Bytes of an enter request
        /// decoded as this message would put the target uid into result and leave targetuid 0.
        /// </summary>
        [ProtoMember(3)] public int targetuid;
        [ProtoMember(4)] public int costtime;
    }

    [ProtoContract]
    public class FtCap_Request
    {
    }

    [ProtoContract]
    public class GameRole_Reponse
    {
    }

    [ProtoContract]
    public class GetInviteReward
    {
        [ProtoMember(1)] public int tid;
    }

    [ProtoContract]
    public class GetPlatformFriendRole
    {
        /// <summary>
        /// Each string element gets its own tag-1 length-delimited entry, keyed 0x0A.
        /// </summary>
        [ProtoMember(1)] public List<string> platform_friends_list = new List<string>();
    }

    [ProtoContract]
    public class GetTeam_Request
    {
        [ProtoMember(1)] public int uid;
        /// <summary>
        /// Protobuf-net writes the enum's numeric value as a varint. TeamType_Normal (0) is the
        /// default and is not written, while ChuZhan (4) becomes 10 04, because the tag-2 key is (2
        /// &lt;&lt; 3) | 0 = 0x10.
        /// </summary>
        [ProtoMember(2)] public TeamType type;
    }

    /// <summary>
    /// This layout is used both as a GuildList element and as the single RoleGuild_Response.guild
    /// field, so both decode guild data the same way.
    /// </summary>
    [ProtoContract]
    public class Guild_Response
    {
        [ProtoMember(1)] public string guildname;
        [ProtoMember(2)] public int guildidx;
        [ProtoMember(3)] public int guildlv;
        [ProtoMember(4)] public int guildexp;
        [ProtoMember(5)] public string chairmanname;
        [ProtoMember(6)] public int memnum;
        [ProtoMember(7)] public int guildrank;
    }

    [ProtoContract]
    public class GuildApply_Request
    {
        [ProtoMember(1)] public int guildidx;
    }

    [ProtoContract]
    public class GuildApplyData
    {
        [ProtoMember(1)] public int uid;
        [ProtoMember(2)] public string rolename;
        [ProtoMember(3)] public int level;
        [ProtoMember(4)] public int fightpoint;
    }

    [ProtoContract]
    public class GuildApplyList
    {
        [ProtoMember(1)] public List<GuildApplyData> list = new List<GuildApplyData>();
    }

    [ProtoContract]
    public class GuildApplyList_Request
    {
    }

    [ProtoContract]
    public class GuildBossEnter_Request
    {
    }

    [ProtoContract]
    public class GuildBossFightingPlayerInfo
    {
    }

    [ProtoContract]
    public class GuildBossInfo
    {
    }

    [ProtoContract]
    public class GuildBossResult_Request
    {
    }

    [ProtoContract]
    public class GuildBossReward_Request
    {
    }

    [ProtoContract]
    public class GuildContributionReward_Request
    {
    }

    [ProtoContract]
    public class GuildConvFB_Request
    {
    }

    [ProtoContract]
    public class GuildDonate_List
    {
    }

    [ProtoContract]
    public class GuildDonate_Request
    {
    }

    [ProtoContract]
    public class GuildList
    {
        [ProtoMember(1)] public List<Guild_Response> list = new List<Guild_Response>();
    }

    [ProtoContract]
    public class GuildList_Request
    {
        /// <summary>
        /// A request with start 0 and count 0 serializes to zero bytes, since neither zero is
        /// written. A start of 20 with a count of 10 becomes 08 14 10 0A.
        /// </summary>
        [ProtoMember(1)] public int start;
        [ProtoMember(2)] public int count;
    }

    [ProtoContract]
    public class GuildLog_Request
    {
        /// <summary>
        /// GuildLog_Request has the same two int fields at the same tags as GuildList_Request, so
        /// their bytes are identical for equal values.
        /// </summary>
        [ProtoMember(1)] public int start;
        [ProtoMember(2)] public int count;
    }

    [ProtoContract]
    public class GuildLog_Response
    {
        [ProtoMember(1)] public int type;
        [ProtoMember(2)] public int time;
        [ProtoMember(3)] public string rolename;

        public enum GUILDLOG_TYPE
        {
        }
    }

    [ProtoContract]
    public class GuildLogList
    {
        [ProtoMember(1)] public List<GuildLog_Response> list = new List<GuildLog_Response>();
    }

    [ProtoContract]
    public class GuildMemberChange_Request
    {
    }

    [ProtoContract]
    public class GuildMemberData
    {
        [ProtoMember(1)] public int uid;
        [ProtoMember(2)] public string rolename;
        [ProtoMember(3)] public int guildpost;
        /// <summary>
        /// A bool under tag 4: false is the default and is not written, and true becomes 20 01.
        /// </summary>
        [ProtoMember(4)] public bool online;
        [ProtoMember(5)] public int todaycb;
    }

    [ProtoContract]
    public class GuildMemberList
    {
        [ProtoMember(1)] public List<GuildMemberData> list = new List<GuildMemberData>();
    }

    [ProtoContract]
    public class GuildMemberList_Request
    {
        [ProtoMember(1)] public int guildidx;
    }

    [ProtoContract]
    public class GuildNotice_Request
    {
    }

    [ProtoContract]
    public class GuildReview_Request
    {
        [ProtoMember(1)] public int deal;
        /// <summary>
        /// This is an unpacked repeated int under tag 2, keyed 0x10 before each element. deal is a
        /// single field written once however many uids there are.
        /// </summary>
        [ProtoMember(2)] public List<int> uids = new List<int>();
    }

    [ProtoContract]
    public class GuildShop_Response
    {
    }

    [ProtoContract]
    public class GuildShopData
    {
    }

    [ProtoContract]
    public class Hero_Response
    {
        [ProtoMember(1)] public int herotid;
        [ProtoMember(2)] public int herolv;
        [ProtoMember(3)] public int advlv;
        [ProtoMember(4)] public int quality;
        [ProtoMember(5)] public int qualexp;
        /// <summary>
        /// The four tid_n/lev_n pairs take tags 6 to 13 in order, with tid_n at tag 4 + 2n and
        /// lev_n at tag 5 + 2n. For example, tid_3 is tag 10 and lev_3 is tag 11.
        /// </summary>
        [ProtoMember(6)] public int tid_1;
        [ProtoMember(7)] public int lev_1;
        [ProtoMember(8)] public int tid_2;
        [ProtoMember(9)] public int lev_2;
        [ProtoMember(10)] public int tid_3;
        [ProtoMember(11)] public int lev_3;
        [ProtoMember(12)] public int tid_4;
        [ProtoMember(13)] public int lev_4;
    }

    [ProtoContract]
    public class HeroAdvance_Request
    {
    }

    [ProtoContract]
    public class HeroChange_Request
    {
    }

    [ProtoContract]
    public class HeroFtCapData
    {
    }

    [ProtoContract]
    public class HeroFtCapList
    {
    }

    [ProtoContract]
    public class HeroHPInfo
    {
    }

    [ProtoContract]
    public class HeroIdx_Request
    {
        [ProtoMember(1)] public int uid;
        [ProtoMember(2)] public int herotid;
    }

    [ProtoContract]
    public class HeroIdxList_Request
    {
        /// <summary>
        /// Each HeroIdx_Request is written as a nested submessage, so one message carries many
        /// uid/herotid pairs.
        /// </summary>
        [ProtoMember(1)] public List<HeroIdx_Request> list = new List<HeroIdx_Request>();
    }

    [ProtoContract]
    public class HeroList_Response
    {
        [ProtoMember(1)] public List<Hero_Response> list = new List<Hero_Response>();
    }

    [ProtoContract]
    public class HeroLock_Data
    {
    }

    [ProtoContract]
    public class HeroQualAdv_Request
    {
    }

    [ProtoContract]
    public class HeroTalentUp_Request
    {
    }

    [ProtoContract]
    public class HeroTalentUp_Response
    {
    }

    [ProtoContract]
    public class ItemCombine_Request
    {
    }

    [ProtoContract]
    public class ItemData_Response
    {
        [ProtoMember(1)] public int idx;
        [ProtoMember(2)] public int tid;
        [ProtoMember(3)] public int num;
        /// <summary>
        /// Since zero is not written, an item with herotid 0 travels with at most three fields.
        /// </summary>
        [ProtoMember(4)] public int herotid;
    }

    [ProtoContract]
    public class ItemIdx_Request
    {
    }

    [ProtoContract]
    public class ItemList_Response
    {
        [ProtoMember(1)] public List<ItemData_Response> list = new List<ItemData_Response>();
    }

    [ProtoContract]
    public class KillAction
    {
    }

    [ProtoContract]
    public class KillAction_List
    {
    }

    [ProtoContract]
    public class KTeamData_list
    {
    }

    [ProtoContract]
    public class Level_Request
    {
    }

    [ProtoContract]
    public class Level_Response
    {
    }

    [ProtoContract]
    public class LobbyRole_Reponse
    {
    }

    [ProtoContract]
    public class LobbyUid_Reponse
    {
    }

    [ProtoContract]
    public class Log_Response
    {
        [ProtoMember(1)] public int templateidx;
        [ProtoMember(2)] public int uid;
        [ProtoMember(3)] public string name;
    }

    [ProtoContract]
    public class LogIdx_Request
    {
    }

    [ProtoContract]
    public class Login_Request
    {
        [ProtoMember(1)] public int uid;
        /// <summary>
        /// With uid 0 and sid 0, the login request serializes to zero bytes.
        /// </summary>
        [ProtoMember(2)] public int sid;
    }

    [ProtoContract]
    public class Login_Response
    {
    }

    [ProtoContract]
    public class LoginAC_Request
    {
    }

    [ProtoContract]
    public class LoginAC_Response
    {
    }

    [ProtoContract]
    public class LoginP_Reponse
    {
    }

    [ProtoContract]
    public class LoginP_Request
    {
        /// <summary>
        /// The four strings sit under tags 1 to 4 with keys 0A, 12, 1A and 22. Any left null is
        /// omitted and decodes as null.
        /// </summary>
        [ProtoMember(1)] public string pid;
        [ProtoMember(2)] public string openid;
        [ProtoMember(3)] public string token;
        [ProtoMember(4)] public string deviceid;
    }

    [ProtoContract]
    public class LoginPlatform
    {
    }

    [ProtoContract]
    public class LoginReward_Request
    {
    }

    [ProtoContract]
    public class LoginRewardData
    {
    }

    [ProtoContract]
    public class LoginVisitor_Request
    {
        /// <summary>
        /// deviceid is tag 1 here but tag 4 in LoginP_Request, so the two login requests don't
        /// share a layout.
        /// </summary>
        [ProtoMember(1)] public string deviceid;
    }

    [ProtoContract]
    public class LogList_Response
    {
    }

    [ProtoContract]
    public class LuckyDraw_Response
    {
    }

    [ProtoContract]
    public class MakeEquip_Request
    {
    }

    [ProtoContract]
    public class MakeGem_Request
    {
    }

    [ProtoContract]
    public class Mine_Request
    {
    }

    [ProtoContract]
    public class Mine_Response
    {
    }

    [ProtoContract]
    public class Move_Request
    {
    }

    [ProtoContract]
    public class Move_Response
    {
    }

    [ProtoContract]
    public class MshopData
    {
    }

    [ProtoContract]
    public class MshopItem
    {
    }

    [ProtoContract]
    public class MyInvitePlayer
    {
        [ProtoMember(1)] public int mclv;
        [ProtoMember(2)] public int charge_count;
        [ProtoMember(3)] public int charge_num;
        [ProtoMember(4)] public int uid;
        [ProtoMember(5)] public string name;
        [ProtoMember(6)] public int service_id;
        /// <summary>
        /// Seven fields, each of which is omitted when it is 0 or null. A serialized MyInvitePlayer
        /// is written as a nested entry of RoleInviteInfo.my_invite_list.
        /// </summary>
        [ProtoMember(7)] public int avatar;
    }

    [ProtoContract]
    public class NewActivityCondition
    {
        /// <summary>
        /// type is a plain int, so serialization does not check it against the nested CAL_TYPE,
        /// COMPARE_TYPE or INIT_TYPE enums.
        /// </summary>
        [ProtoMember(1)] public int type;
        /// <summary>
        /// target is an unpacked repeated int under tag 2, keyed 0x10 before each element.
        /// </summary>
        [ProtoMember(2)] public List<int> target = new List<int>();
        [ProtoMember(3)] public int init_value;
        [ProtoMember(4)] public int finish_value;
        [ProtoMember(5)] public int count;

        public enum CAL_TYPE
        {
        }

        public enum COMPARE_TYPE
        {
        }

        public enum INIT_TYPE
        {
        }
    }

    [ProtoContract]
    public class NewActivityConf
    {
        [ProtoMember(1)] public int tid;
        [ProtoMember(2)] public int title_type;
        [ProtoMember(3)] public int repeat;
        [ProtoMember(4)] public int cycle;
        [ProtoMember(5)] public int show_type;
        [ProtoMember(6)] public string title;
        [ProtoMember(7)] public int begin_time;
        [ProtoMember(8)] public int end_time;
        [ProtoMember(9)] public string time_show;
        [ProtoMember(10)] public string message;
        [ProtoMember(11)] public string condition_word;
        /// <summary>
        /// NewActivityCondition is also the element type of NewActivityState.condition_list, so
        /// configuration and state carry conditions in the same layout.
        /// </summary>
        [ProtoMember(12)] public List<NewActivityCondition> condition_list = new List<NewActivityCondition>();
        [ProtoMember(13)] public int jump_ui;
        [ProtoMember(14)] public string before_text;
        [ProtoMember(15)] public string after_text;
        /// <summary>
        /// Tags 16 and above need a two-byte key. For reward_list, (16 &lt;&lt; 3) | 2 = 130 is
        /// written as the varint 82 01, whereas tags up to 15 fit in one byte.
        /// </summary>
        [ProtoMember(16)] public List<NewActivityReward> reward_list = new List<NewActivityReward>();
        /// <summary>
        /// For progress_hide, the tag-17 varint key is (17 &lt;&lt; 3) | 0 = 136, written as 88 01.
        /// </summary>
        [ProtoMember(17)] public int progress_hide;
    }

    [ProtoContract]
    public class NewActivityReward
    {
        [ProtoMember(1)] public int item_idx;
        [ProtoMember(2)] public int item_num;
    }

    [ProtoContract]
    public class NewActivityState
    {
        [ProtoMember(1)] public int tid;
        [ProtoMember(2)] public int state;
        /// <summary>
        /// time is the only long field in this namespace. Values above int.MaxValue round-trip here
        /// but would not fit the int time fields of other messages.
        /// </summary>
        [ProtoMember(3)] public long time;
        [ProtoMember(4)] public int repeat_count;
        [ProtoMember(5)] public List<NewActivityCondition> condition_list = new List<NewActivityCondition>();

        public enum STATE
        {
        }
    }

    [ProtoContract]
    public class NewbieGuideData
    {
    }

    [ProtoContract]
    public class NewbieGuideList
    {
    }

    [ProtoContract]
    public class OnlineReward
    {
    }

    [ProtoContract]
    public class OnlineRewardTime
    {
    }

    [ProtoContract]
    public class OtherTower_List
    {
    }

    [ProtoContract]
    public class OtherTower_Response
    {
    }

    [ProtoContract]
    public class Positon
    {
    }

    [ProtoContract]
    public class Praise_Request
    {
        [ProtoMember(1)] public int uid;
    }

    [ProtoContract]
    public class ProGrd_Availablescore
    {
    }

    [ProtoContract]
    public class ProGrd_Request
    {
    }

    [ProtoContract]
    public class ProGrd_Response
    {
    }

    [ProtoContract]
    public class Ranking_Request
    {
        [ProtoMember(1)] public int requesttype;
    }

    [ProtoContract]
    public class RankingData
    {
    }

    [ProtoContract]
    public class RankingList
    {
        [ProtoMember(1)] public int type;
        [ProtoMember(2)] public List<AllRankingData> data_list = new List<AllRankingData>();
        /// <summary>
        /// myself has no initializer. It stays null when absent from the bytes, and a null myself
        /// is not written, so code reading it has to handle null.
        /// </summary>
        [ProtoMember(3)] public AllRankingData myself;
    }

    [ProtoContract]
    public class RealSkill_Data
    {
    }

    [ProtoContract]
    public class RealSkill_List
    {
    }

    [ProtoContract]
    public class RecvActivityReward_Request
    {
    }

    [ProtoContract]
    public class RecvPraiseReward_Request
    {
        [ProtoMember(1)] public int reward_idx;
    }

    [ProtoContract]
    public class Register_Request
    {
    }

    /// <summary>The error code of a reply (our own numbers: the server's are not here).</summary>
    public enum RESULT : ushort
    {
        /// <summary>
        /// SUCCESS is 0, so default(RESULT) is SUCCESS. The ushort base type limits every value to
        /// the range 0 to 65535, which 4201 through 4203 fit.
        /// </summary>
        SUCCESS = 0,
        LOGIC_GUILD_NAME_INVALID = 4201,
        LOGIC_GUILD_HAVE = 4202,
        LOGIC_GUILD_HAVE_SOMEONE = 4203,
    }

    [ProtoContract]
    public class Role_Reponse
    {
        [ProtoMember(1)] public string rolename;
        [ProtoMember(2)] public int viplevel;
        [ProtoMember(3)] public int viptub;
        [ProtoMember(4)] public int mclevel;
        [ProtoMember(5)] public int mctub;
        [ProtoMember(6)] public int lasttask;
        [ProtoMember(7)] public int mopuptime;
        [ProtoMember(8)] public int newbies;
        [ProtoMember(9)] public int authcard;
        [ProtoMember(10)] public int authtime;
        [ProtoMember(11)] public int skillidx;
        [ProtoMember(12)] public int skilllv;
        [ProtoMember(13)] public int rename_count;
        [ProtoMember(14)] public int avatar;
        [ProtoMember(15)] public int gold;
        /// <summary>
        /// gold at tag 15 still uses a one-byte key, 0x78, while token at tag 16 needs the two-byte
        /// key 80 01, as do the lists at tags 17 and 18.
        /// </summary>
        [ProtoMember(16)] public int token;
        /// <summary>
        /// This uses the same Hero_Response layout as HeroList_Response.list, so hero entries
        /// decode the same in both messages.
        /// </summary>
        [ProtoMember(17)] public List<Hero_Response> herolist = new List<Hero_Response>();
        [ProtoMember(18)] public List<Team_Response> teamlist = new List<Team_Response>();
    }

    [ProtoContract]
    public class RoleAvatarList
    {
    }

    [ProtoContract]
    public class RoleFriendInfo
    {
        /// <summary>
        /// Unlike the initialized lists below, friends is a nested message without an initializer,
        /// so it is null when absent from the bytes.
        /// </summary>
        [ProtoMember(1)] public SimpleRole_List friends;
        [ProtoMember(2)] public int praise_count;
        [ProtoMember(3)] public int bepraise_count;
        [ProtoMember(4)] public List<int> praised_friend = new List<int>();
        [ProtoMember(5)] public List<FriendPraiseDropInfo> drop_list = new List<FriendPraiseDropInfo>();
        [ProtoMember(6)] public List<int> received_praise_reward_list = new List<int>();
        [ProtoMember(7)] public int friend_pvp_cdtime;
    }

    [ProtoContract]
    public class RoleGuild_Response
    {
        [ProtoMember(1)] public int guildpost;
        /// <summary>
        /// guild has no initializer and is null when tag 2 is absent, while applylist and awardlist
        /// are never null after decoding.
        /// </summary>
        [ProtoMember(2)] public Guild_Response guild;
        [ProtoMember(3)] public List<int> applylist = new List<int>();
        [ProtoMember(4)] public List<int> awardlist = new List<int>();
        [ProtoMember(5)] public int consumecb;
    }

    [ProtoContract]
    public class RoleInfo_List
    {
        [ProtoMember(1)] public List<SimpleRoleInfo> list = new List<SimpleRoleInfo>();
    }

    [ProtoContract]
    public class RoleInviteInfo
    {
        [ProtoMember(1)] public List<MyInvitePlayer> my_invite_list = new List<MyInvitePlayer>();
        [ProtoMember(2)] public List<int> recved_invite_reward = new List<int>();
        /// <summary>
        /// An inviter of 0 is not written, so a message without tag 3 reads back with inviter 0.
        /// </summary>
        [ProtoMember(3)] public int inviter;
    }

    [ProtoContract]
    public class RoleList_Request
    {
        [ProtoMember(1)] public List<int> uids = new List<int>();
    }

    [ProtoContract]
    public class RoleRename_Request
    {
    }

    [ProtoContract]
    public class RoleTimer
    {
    }

    [ProtoContract]
    public class RoleUid_Request
    {
        /// <summary>
        /// This has the same shape as ChatProtocol.RoleUid_Request, an int uid at tag 1, so bytes
        /// written from either class decode as the other.
        /// </summary>
        [ProtoMember(1)] public int uid;
    }

    [ProtoContract]
    public class Sign
    {
    }

    [ProtoContract]
    public class SignList
    {
    }

    [ProtoContract]
    public class SimpleRole
    {
        [ProtoMember(1)] public int uid;
        [ProtoMember(2)] public string rolename;
        [ProtoMember(3)] public int level;
        [ProtoMember(4)] public int getenergyts;
    }

    [ProtoContract]
    public class SimpleRole_List
    {
        [ProtoMember(1)] public List<SimpleRole> list = new List<SimpleRole>();
    }

    [ProtoContract]
    public class SimpleRoleInfo
    {
        /// <summary>
        /// rolename is a byte[] here but a string in the other role messages. Both are written as
        /// length-delimited tag-1 fields, so the wire shape matches, but this field yields raw
        /// bytes with no text decoding.
        /// </summary>
        [ProtoMember(1)] public byte[] rolename;
    }

    [ProtoContract]
    public class Skill_Request
    {
    }

    [ProtoContract]
    public class Skill_Response
    {
        public enum Target
        {
        }
    }

    [ProtoContract]
    public class SkillInfo_Response
    {
    }

    [ProtoContract]
    public class StarReward
    {
    }

    [ProtoContract]
    public class StartBcamp_Request
    {
    }

    [ProtoContract]
    public class StoreItem_Request
    {
    }

    [ProtoContract]
    public class StoreItemList_Request
    {
    }

    [ProtoContract]
    public class Task
    {
    }

    [ProtoContract]
    public class TaskIdx
    {
    }

    [ProtoContract]
    public class TaskIdxList
    {
    }

    [ProtoContract]
    public class TaskList
    {
    }

    [ProtoContract]
    public class TaskState
    {
    }

    [ProtoContract]
    public class Team_Response
    {
        [ProtoMember(1)] public int sit_1;
        [ProtoMember(2)] public int sit_2;
        [ProtoMember(3)] public int sit_3;
        [ProtoMember(4)] public int sit_4;
        /// <summary>
        /// sit_1 to sit_4 are varints under tags 1 to 4. type is written as its enum number under
        /// tag 5, keyed 0x28, and is omitted when it is TeamType_Normal.
        /// </summary>
        [ProtoMember(5)] public TeamType type;
    }

    [ProtoContract]
    public class TeamData
    {
    }

    /// <summary>
    /// The members have no explicit values, so they are numbered 0 to 6 in declaration order.
    /// Inserting or reordering a member renumbers everything after it and changes what
    /// already-serialized team types decode to.
    /// </summary>
    public enum TeamType
    {
        /// <summary>
        /// With value 0, this member is default(TeamType), which protobuf-net treats as the default
        /// and does not write.
        /// </summary>
        TeamType_Normal,
        TeamType_Fight,
        tType_FriendDefense,
        /// <summary>
        /// Normal is 3 and is a separate value from TeamType_Normal, which is 0.
        /// </summary>
        Normal,
        ChuZhan,
        Yuanzheng,
        WuJinChiJie,
    }

    [ProtoContract]
    public class TemplateIdx_Request
    {
    }

    [ProtoContract]
    public class Tower_Card_Response
    {
    }

    [ProtoContract]
    public class Tower_Expedition_Result
    {
    }

    [ProtoContract]
    public class Tower_Hero_Response
    {
    }

    [ProtoContract]
    public class Tower_Response
    {
    }

    [ProtoContract]
    public class Tower_Result_Response
    {
    }

    [ProtoContract]
    public class TowerIdx_Request
    {
        /// <summary>
        /// A toweridx of 0 is not written, so the request then serializes to zero bytes.
        /// </summary>
        [ProtoMember(1)] public int toweridx;
    }

    [ProtoContract]
    public class TowerLevel
    {
    }

    [ProtoContract]
    public class TowerList_Response
    {
    }

    [ProtoContract]
    public class TowerOrder
    {
    }

    [ProtoContract]
    public class TowerOrder_List
    {
    }

    [ProtoContract]
    public class TowerResult_Request
    {
        [ProtoMember(1)] public int num;
        [ProtoMember(2)] public int appraise;
        [ProtoMember(3)] public int passtime;
        /// <summary>
        /// list is an unpacked repeated int under tag 4. For example, num 3 with list [1, 2] and
        /// zero appraise and passtime serializes to 08 03 20 01 20 02.
        /// </summary>
        [ProtoMember(4)] public List<int> list = new List<int>();
    }

    [ProtoContract]
    public class TowerReward
    {
    }

    [ProtoContract]
    public class UnlockAvatar_Request
    {
    }

    [ProtoContract]
    public class UnlockBcamp_Request
    {
    }

    [ProtoContract]
    public class VIPData
    {
    }

    [ProtoContract]
    public class VIPReward_Request
    {
    }

    [ProtoContract]
    public class WearItem_Request
    {
    }

    [ProtoContract]
    public class WorldBossInfo
    {
    }

    [ProtoContract]
    public class WorldBossRole
    {
    }
}
