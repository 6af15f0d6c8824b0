/// <summary>
/// Holder of the design tables, one field a table; each table loads its rows on first use.
/// </summary>
public class ConfigMG : Singleton<ConfigMG>
{
    public ActiveSkillTable m_ActiveSkillTable = new ActiveSkillTable();
    public AdvancedNewTable m_AdvancedNewTable = new AdvancedNewTable();
    public ActorAdvancedTable m_ActorAdvancedTable = new ActorAdvancedTable();
    public ActorCommonTable m_ActorCommonTable = new ActorCommonTable();
    public ActorExpTable m_ActorExpTable = new ActorExpTable();
    public ActorSkillTable m_ActorSkillTable = new ActorSkillTable();
    public AvatarEquipmentTable m_AvatarEquipmentTable = new AvatarEquipmentTable();
    public FriendPraiseTable m_FriendPraiseTable = new FriendPraiseTable();
    public GameEventTable m_GameEventTable = new GameEventTable();
    public HeroShopTable m_HeroShopTable = new HeroShopTable();
    public IPConfigTable m_IPConfigTable = new IPConfigTable();
    public InviteFriendTable m_InviteFriendTable = new InviteFriendTable();
    public ItemTable m_ItemTable = new ItemTable();
    public ItemJumpTable m_ItemJumpTable = new ItemJumpTable();
    public JumpInterfaceTable m_JumpInterfaceTable = new JumpInterfaceTable();
    public KeyWordTable m_KeyWordTable = new KeyWordTable();
    public LevelTable m_LevelTable = new LevelTable();
    public MercenaryTable m_MercenaryTable = new MercenaryTable();
    public MailTable m_MailTable = new MailTable();
    public MercenaryHeadTable m_MercenaryHeadTable = new MercenaryHeadTable();
    public MessageTable m_MessageTable = new MessageTable();
    public MineTable m_MineTable = new MineTable();
    public MonomerBuffTable m_MonomerBuffTable = new MonomerBuffTable();
    public MonsterAiTable m_MonsterAiTable = new MonsterAiTable();
    public MonsterDropTable m_MonsterDropTable = new MonsterDropTable();
    public MonsterKillTable m_MonsterKillTable = new MonsterKillTable();
    public MysteryShopListTable m_MysteryShopListTable = new MysteryShopListTable();
    public MysteryShopTable m_MysteryShopTable = new MysteryShopTable();
    public NewActivityTable m_NewActivityTable = new NewActivityTable();
    public NewActivity_ChinaTable m_NewActivity_ChinaTable = new NewActivity_ChinaTable();
    public NewActivity_ChinaTestTable m_NewActivity_ChinaTestTable = new NewActivity_ChinaTestTable();
    public NewActivity_FengLeiSDKTable m_NewActivity_FengLeiSDKTable = new NewActivity_FengLeiSDKTable();
    public NewActivity_HuaweiTable m_NewActivity_HuaweiTable = new NewActivity_HuaweiTable();
    public NewActivity_IndonesiaTable m_NewActivity_IndonesiaTable = new NewActivity_IndonesiaTable();
    public NewActivity_MiddleEastTable m_NewActivity_MiddleEastTable = new NewActivity_MiddleEastTable();
    public NewActivity_NorthAmericaTable m_NewActivity_NorthAmericaTable = new NewActivity_NorthAmericaTable();
    public NewActivity_RussiaTable m_NewActivity_RussiaTable = new NewActivity_RussiaTable();
    public NewActivity_TestTable m_NewActivity_TestTable = new NewActivity_TestTable();
    public NormalAttackTable m_NormalAttackTable = new NormalAttackTable();
    public OnlineRewardsTable m_OnlineRewardsTable = new OnlineRewardsTable();
    public PassiveSkillTable m_PassiveSkillTable = new PassiveSkillTable();
    public PodNameTable m_PodNameTable = new PodNameTable();
    public PowerTable m_PowerTable = new PowerTable();
    public PreTable m_PreTable = new PreTable();
    public QidaoAllTable m_QidaoAllTable = new QidaoAllTable();
    public QidaoSub2Table m_QidaoSub2Table = new QidaoSub2Table();
    public QidaoSubTable m_QidaoSubTable = new QidaoSubTable();
    public QuestTable m_QuestTable = new QuestTable();
    public SettingTable m_SettingTable = new SettingTable();
    public Setting1Table m_Setting1Table = new Setting1Table();
    public SkillBindEffectTable m_SkillBindEffectTable = new SkillBindEffectTable();
    public SkillFlyEffectTable m_SkillFlyEffectTable = new SkillFlyEffectTable();
    public SkillMainTable m_SkillMainTable = new SkillMainTable();
    public SkillPreLoadTable m_SkillPreLoadTable = new SkillPreLoadTable();
    public SoundTable m_SoundTable = new SoundTable();
    public StoryEffectTable m_StoryEffectTable = new StoryEffectTable();
    public UnionMainTable m_UnionMainTable = new UnionMainTable();
    public VipTable m_VipTable = new VipTable();
}
