using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One temporary data folder for the whole run: a copy of the shipped Assets folder, with the config
/// DB tables that the tests write, and the game server stand-in whose address the IPConfig table
/// gives. The tables are cached by ConfigMG, so every test shares them.
/// </summary>
public static class TestData
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public static readonly string Replies = Path.Combine(Root, "replies");
    public static readonly GameServer Server = new GameServer(Replies, TextWriter.Null);

    static TestData()
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "Game.csproj")))
            repo = Path.GetDirectoryName(repo);
        Copy(Path.Combine(repo, "Assets"), Root);
        Directory.CreateDirectory(Replies);
        Application.dataPath = Root;
        Application.persistentDataPath = Path.Combine(Root, "persistent");
        int port = Server.Start(0);
        Table("IPConfig", "KuaifaSDK\t1001\t127.0.0.1\t" + port + "\thttp://127.0.0.1/fanpage\thttp://127.0.0.1/share\thttp://127.0.0.1/share.png");
        Table("Mine",
            "1\t2\t30\t4\t500",
            "2\t2\tx\t4\t600",
            "3\t1\t10\t1\t700",
            "\t\t\t\t",
            "4\t1\t10\t1\t800");
        Table("PodName", "Wolf\tGrey", "Bear\tBrown");
        Table("Message",
            "210000001\t1\t1\tMsg_Quit\tBtn_Yes\tBtn_No\tIconAtlas\tquit\t0",
            "210000002\t2\t3\tMsg_Saved\t\t\t\t\t0",
            "210000003\t1\t3\tMsg_Name {0}\tBtn_Ok\tBtn_No\t\t\t0",
            "210000047\t1\t4\tMsg_Short\tBtn_Ok\t\t\t\t0",
            "210000149\t1\t4\tMsg_210000149\tBtn_Ok\t\t\t\t0",
            "210100003\t2\t3\tMsg_KeepOneHero\t\t\t\t\t0",
            "210100013\t2\t3\tMsg_TeamFull\t\t\t\t\t0",
            "210100070\t2\t3\tMsg_HeroInTeam\t\t\t\t\t0",
            "210100111\t2\t3\tMsg_LevelLocked\t\t\t\t\t0",
            "210100160\t2\t3\tMsg_SystemClosed\t\t\t\t\t0",
            "210100015\t2\t3\tMsg_Added\t\t\t\t\t0",
            "210100060\t2\t3\tMsg_FriendsFull\t\t\t\t\t0",
            "210100078\t2\t3\tMsg_BannedWord\t\t\t\t\t0",
            "210100099\t2\t3\tMsg_EnergyDone\t\t\t\t\t0",
            "210100125\t2\t3\tMsg_NoPraise\t\t\t\t\t0",
            "210100131\t2\t3\tMsg_210100131\t\t\t\t\t0",
            "210100141\t2\t3\tMsg_210100141\t\t\t\t\t0",
            "210100142\t2\t3\tMsg_210100142\t\t\t\t\t0",
            "210100148\t2\t3\tMsg_OwnCode\t\t\t\t\t0");
        Table("Vip", "320000000\t5\t2\t10", "320000003\t8\t5\t500", "320000004\t8\t5\t1000");
        Table("Item",
            "100001\tIconAtlas\titem_gold\t2\t0\t0\t0\t0\tItem_Gold\t210200000\t0",
            "100002\tIconAtlas\titem_energy\t2\t0\t0\t0\t0\tItem_Energy\t210200000\t0",
            "100003\tIconAtlas\titem_token\t2\t0\t0\t0\t0\tItem_Token\t210200000\t0",
            "40001\tIconAtlas\titem_key\t2\t0\t0\t0\t0\tItem_Key\t210200000\t0",
            "40002\tIconAtlas\titem_scroll\t2\t0\t4\t0\t0\tItem_Scroll\t210200001,210200003\t7",
            "40003\tIconAtlas\titem_ore\t2\t0\t1\t0\t0\tItem_Ore\t210200002\t0",
            "50001\tIconAtlas\tsword\t1\t2\t3\t1\t120\tItem_Sword\t210200000\t0",
            "50002\tIconAtlas\tbanner\t1\t7\t3\t0\t0\tItem_Banner\t210200000\t0",
            "50003\tIconAtlas\tshield\t1\t1\t2\t2\t80\tItem_Shield\t210200000\t0",
            "60001\tIconAtlas\tzs_skin\t1\t8\t4\t0\t0\tItem_Skin\t210200000\t0");
        // The ways to get an item: none, the friend panel, a level, and one of a closed system (Mercenary 2) from level 30.
        Table("ItemJump",
            "210200000\tIconAtlas\tway_none\tWay_None\t0\t0\t0",
            "210200001\tIconAtlas\tway_friend\tWay_Friend\t2\t1\t1",
            "210200002\tIconAtlas\tway_level\tWay_Level\t5\t1\t1",
            "210200003\tIconAtlas\tway_guild\tWay_Guild\t2\t30\t2");
        Table("JumpInterface", "1\t2\t0", "2\t3\t0", "3\t4\t0", "4\t5\t0", "5\t1\t100001");
        // The levels: the friend duel's (3 s), one of seven monsters, and a guild battle's.
        Table("Level", "130021001\t3\t", "100001\t90\t201,202,203,204,205,206,207", "130050001\t0\t", "130000002\t0\t");
        Table("ActorCommon",
            "1\tHero_ZS_Name\tHero_ZS_Describe\tHeroAtlas\tzs\tInsetAtlas\tzs_inset\t0\t\t0\t0",
            "2\tHero_FS_Name\tHero_FS_Describe\tHeroAtlas\tfs\tInsetAtlas\tfs_inset\t0\t\t0\t0",
            "3\tHero_GJS_Name\tHero_GJS_Describe\tHeroAtlas\tgjs\tInsetAtlas\tgjs_inset\t0\t\t0\t0",
            "4\tHero_MS_Name\tHero_MS_Describe\tHeroAtlas\tms\tInsetAtlas\tms_inset\t0\t\t0\t0",
            "201\tGoblin\t\t\t\t\t\t301\tbirth\t401\t501",
            "202\tGoblin\t\t\t\t\t\t302\tbirth\t0\t0",
            "203\tGoblin\t\t\t\t\t\t303\tbirth\t0\t0",
            "204\tGoblin\t\t\t\t\t\t304\tbirth\t0\t0",
            "205\tGoblin\t\t\t\t\t\t305\tbirth\t0\t0",
            "206\tGoblin\t\t\t\t\t\t306\tbirth\t0\t0",
            "207\tGoblin\t\t\t\t\t\t307\tbirth\t0\t0");
        Table("ActorAdvanced", "1002\t1\t2\t311", "2002\t2\t2\t312", "3000\t3\t0\t313");
        Table("AvatarEquipment", "301\tm1\tatlas_m", "302\tm2\tatlas_m", "303\tm3\tatlas_m", "304\tm4\tatlas_m",
            "305\tm5\tatlas_m", "306\tm6\tatlas_m", "307\tm7\tatlas_m", "311\tzs\tatlas_zs", "312\tfs\tatlas_fs", "313\tgjs\tatlas_gjs", "60001\tzs_skin\tatlas_zs_skin");
        Table("SkillMain", "401\t1\t451\tSkill_Slash", "402\t3\t452\tSkill_Fireball", "403\t20\t0\tSkill_Rain");
        Table("NormalAttack", "451\t1\t0\t0\t2\t0\t0\t0\t0\t\t0");
        Table("ActiveSkill", "452\t1,3\t0\t2");
        Table("ActorSkill", "501\t402\t403\t0\t0\t0\t0\t0\t0\t0\t0\t0");
        Table("SkillPreLoad", "403\t3\t0\t0\t2\t4");
        Table("SkillBindEffect", "1\tstart", "3\tburn");
        Table("SkillFlyEffect", "2\tarrow", "4\tspear");
        Table("GameEvent", "900001\t" + (int)GameEventType.UpgradeHero + "\t0\t2", "900002\t" + (int)GameEventType.UseGuildContribution + "\t0\t100",
            "1\t" + (int)GameEventType.WonLevelStar + "\t0\t0", "900003\t" + (int)GameEventType.UpgradeEquip + "\t0\t1");
        // The guides: 1 is the shipped one (a click on ActivityBtn, then a talk); 2 waits for two
        // hero upgrades, ends a step on an equipment upgrade and the next at once, then starts 1;
        // 3 is the first level's guide; 4 (its one step skippable) starts 1; 5, the level's guide,
        // ends early on an equipment upgrade and starts 1; 6 locks the drag for a step ended by a talk.
        Table("MainGuide", "1\t1\t1\t0\t101\t102\t0", "2\t1\t900001\t0\t201\t202\t1", "3\t2\t1\t0\t0\t0\t0",
            "4\t1\t1\t0\t401\t401\t1", "5\t2\t1\t900003\t0\t0\t1", "6\t1\t1\t0\t601\t602\t0");
        Table("SubGuide",
            "101\t2\t3\t0\t102\t101\t101\t101\t1",
            "102\t2\t2\t0\t0\t0\t102\t0\t1",
            "201\t2\t1\t900003\t202\t0\t0\t101\t0",
            "202\t2\t0\t0\t0\t0\t0\t0\t0",
            "401\t2\t1\t900003\t0\t0\t0\t101\t1",
            "601\t2\t2\t0\t602\t102\t101\t0\t0",
            "602\t2\t2\t0\t0\t0\t102\t0\t0");
        Table("ClickGuide", "101\tActivityBtn\t1\t-200\t1\t1\t1\t0\t0\t1\t0\t60\t0", "102\tActivityBtn\t0\t0\t1\t1\t0\t0\t0\t0\t0\t0\t0");
        Table("MessageBox", "101\t0\tTuto_Msg_1\t0\t-200");
        Table("EventBase", "101\t16777215\tTuto_Talk_1", "102\t16777215\tTuto_Talk_2");
        Table("Quest", "1\t0", "2\t900001", "3\t900001");
        Table("Mercenary", "1\t0", "2\t900002");
    }

    /// <summary>Makes sure the data folder is in place.</summary>
    public static void Use() { }

    public static void Table(string name, params string[] rows)
    {
        File.WriteAllLines(Path.Combine(Root, "StreamingAssets", "ConfigDB", name + ".txt"), rows);
    }

    /// <summary>The server's reply to the code: a message (null for none) and an error code.</summary>
    public static void Reply(Net.NetProtocol code, object message, ushort error = 0)
    {
        string body = Path.Combine(Replies, (int)code + ".bin");
        string errorFile = Path.Combine(Replies, (int)code + ".error");
        if (message == null) File.Delete(body);
        else Write(body, (byte[])typeof(ProtoBuf.SerializerFunc).GetMethod("Serialize").MakeGenericMethod(message.GetType()).Invoke(null, new[] { message }));
        if (error == 0) File.Delete(errorFile);
        else Write(errorFile, System.Text.Encoding.ASCII.GetBytes(error.ToString()));
    }

    /// <summary>Replaces the file whole, so the server never reads it half written.</summary>
    private static void Write(string path, byte[] bytes)
    {
        File.WriteAllBytes(path + ".tmp", bytes);
        File.Move(path + ".tmp", path, true);
    }

    /// <summary>The errors logged while the action runs.</summary>
    public static List<string> Errors(Action action)
    {
        List<string> errors = new List<string>();
        Application.LogCallback callback = (text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
        Application.logMessageReceived += callback;
        try { action(); }
        finally { Application.logMessageReceived -= callback; }
        return errors;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }
}
