/*
 * Drives the recharge shop through a test world that fakes the game server and the payment SDK.
 * OpenShop enters the game with a canned role, queues replies for the purchase-data load and the
 * platform order, then opens the charge panel and waits for the purchase list. Each test clicks
 * the month card's buy button. It then checks the requests the fake server captured, the reports
 * the SDK core recorded, the stored unchecked order, the player data and the panel labels. Replies
 * queued with TestData.Reply before the click decide whether the order is refused, the payment
 * confirmed or the check left unanswered.
 */
using System.Linq;
using Cmd;
using UnityEngine;
using Xunit;

public class ChargeTests
{
    /// <summary>
    /// Tests compare this count before and after an action, because OpenShop already sends requests
    /// of its own.
    /// </summary>
    private static int Requests(Net.NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// The spinner counts as up while the wait-bar prefab is cached in the UI factory.
    /// </summary>
    private static bool Spinning() { return UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.WaitProBar); }

    /// <summary>
    /// Enters the game as a VIP 3 role (120 exp, 5000 gold, 100 tokens), opens the shop and waits for
    /// the purchases made (the 60 tokens once); the order reply is the month card's.
    /// </summary>
    private static ChargeTokenLogic OpenShop()
    {
        BusinessDataList bought = new BusinessDataList();
        // This gives template 2 a buy count of 1, and OpenShop waits for key 2 to show up.
        bought.businesslist.Add(new BusinessData_Response { templateidx = 2, buycount = 1 });
        TestWorld.EnterGame(new Role_Reponse { rolename = "Aster", viplevel = 3, viptub = 120, gold = 5000, token = 100 }, () =>
        {
            TestData.Reply(Net.NetProtocol.CP_LOAD_PFMDATA, bought);
            TestData.Reply(Net.NetProtocol.CP_PLATFORM_ORDER, new BusinessOrder_Response { order = "O-7", productidx = "1", price = 25, goodscount = 1 });
        });
        // Emptying the list first means the wait below can end only once the panel's own load has
        // filled key 2 again, not because of entries left over from entering the game.
        Singleton<DataCenter>.Ins.m_BusinessDataList.Clear();
        UiFactory.Ins.ShowUI(UiPrefabName.ChargePanel, true, false);
        TestWorld.RunUntil(() => Singleton<DataCenter>.Ins.m_BusinessDataList.ContainsKey(2));
        TestWorld.Frames(2);
        return TestWorld.Find("ChargePanel(Clone)").GetComponent<ChargeTokenLogic>();
    }

    /// <summary>Clicks the buy button of the first slot, the month card.</summary>
    private static void BuyMonthCard()
    {
        Assert.True(TestWorld.Click("Button"));
    }

    [Fact]
    public void TheShopShowsASlotAnItemTheCurrenciesAndTheVipBar()
    {
        ChargeTokenLogic shop = OpenShop();

        // Substring(15) drops the 13-letter label name plus a two-character separator, and
        // Substring(12) does the same for the 10-letter "MoneyLabel", leaving only the shown text.
        Assert.Equal(new[] { "Recharge_MonthCard_250_Tokens", "Recharge_60_Tokens", "Recharge_300_Tokens" }, TestWorld.Labels().Where(l => l.StartsWith("ItemNameLabel")).Select(l => l.Substring(15)));
        Assert.Equal(new[] { "25 CNY", "6 CNY", "30 CNY" }, TestWorld.Labels().Where(l => l.StartsWith("MoneyLabel")).Select(l => l.Substring(12)));
        Assert.Equal(("5000", "100", "VIP3", "120/500"), (TestWorld.Label("GoldLaber"), TestWorld.Label("TokenLaber"), TestWorld.Label("CurrentVipLv"), TestWorld.Label("sliderLaber")));
        // 120 exp out of 500 gives 0.24, compared to three decimal places.
        Assert.Equal(0.24f, shop.ProgressBar.sliderValue, 3);
    }

    [Fact]
    public void AnUnpaidPurchaseSendsTheOrderAndLeavesThePlayerAsHeWas()
    {
        OpenShop();
        int checks = Requests(Net.NetProtocol.CP_PLATFORM_CHECK);
        // Clearing the reports makes index 0 this purchase's report.
        Assets.HJRSDKKitUnityCore.Instance.Reports.Clear();
        BuyMonthCard();
        TestWorld.RunUntil(() => Assets.HJRSDKKitUnityCore.Instance.Reports.Count > 0);
        // The extra 30 frames give any late check request time to appear before the count is
        // compared.
        TestWorld.Frames(30);

        BusinessOrder_Request order = ProtoBuf.SerializerFunc.Deserialize<BusinessOrder_Request>(TestData.Server.Requests.Last(r => r.Key == (ushort)Net.NetProtocol.CP_PLATFORM_ORDER).Value);
        Assert.Equal(("1001", 1, 1, "1"), (order.formid, order.goodsidx, order.goodscount, order.productidx));
        // The price 25, count 1, product "1" and order "O-7" come from the order reply queued in
        // OpenShop.
        Assert.Equal("Pay 25 1 Recharge_MonthCard_250_Tokens 1 O-7", Assets.HJRSDKKitUnityCore.Instance.Reports[0]);
        Assert.False(Spinning());
        Assert.Null(LibKuaifaSDKInterface.GetUncheckOrder());
        // With no PayAnswer set, the payment never completes, so no check is sent and no order is
        // kept for later.
        Assert.Equal(checks, Requests(Net.NetProtocol.CP_PLATFORM_CHECK));
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        Assert.Equal((3, 120, 5000, 100, 0), (player.VIPLevel, player.VIPexp, player.gold, player.token, player.m_authcard));
        Assert.Equal(("100", "VIP3", "120/500"), (TestWorld.Label("TokenLaber"), TestWorld.Label("CurrentVipLv"), TestWorld.Label("sliderLaber")));
    }

    [Fact]
    public void APaidMonthCardIsCheckedAndRaisesTheVipLevelTheTokensAndThePanel()
    {
        ChargeTokenLogic shop = OpenShop();
        // The check reply confirms product 1 and sets VIP 4 with 620 exp, crediting 250 tokens.
        BusinessCheck_Response check = new BusinessCheck_Response { viplevel = 4, vipexp = 620, tokennum = 250 };
        check.product_idx_list.Add(1);
        TestData.Reply(Net.NetProtocol.CP_PLATFORM_CHECK, check);
        int today = Singleton<DataCenter>.Ins.RechargeTokenTodayNums;
        // Status 1 makes the SDK stub answer the payment as made, which starts the check.
        Assets.HJRSDKKitUnityCore.Instance.PayAnswer = "{\"status\":1}";
        BuyMonthCard();
        TestWorld.RunUntil(() => TestWorld.Label("CurrentVipLv") == "VIP4");

        BusinessCheck_Request sent = ProtoBuf.SerializerFunc.Deserialize<BusinessCheck_Request>(TestData.Server.Requests.Last(r => r.Key == (ushort)Net.NetProtocol.CP_PLATFORM_CHECK).Value);
        Assert.Equal("O-7", sent.order);
        // Tokens go from 100 to 350 (100 + 250), and the bar reads 620 against VIP 4's threshold
        // of 1000, so the slider shows 0.62.
        Assert.Equal(("350", "620/1000"), (TestWorld.Label("TokenLaber"), TestWorld.Label("sliderLaber")));
        Assert.Equal(0.62f, shop.ProgressBar.sliderValue, 3);
        Assert.Equal((4, 620, 350, 1024), (Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel, Singleton<DataCenter>.Ins.m_PlayerData.VIPexp, Singleton<DataCenter>.Ins.m_PlayerData.token, Singleton<DataCenter>.Ins.m_PlayerData.m_authcard));
        Assert.Equal(1, Singleton<DataCenter>.Ins.m_BusinessDataList[1].buycount);
        // The day's recharge tally rises by the same 250 tokens the check credited.
        Assert.Equal(today + 250, Singleton<DataCenter>.Ins.RechargeTokenTodayNums);
        Assert.Null(LibKuaifaSDKInterface.GetUncheckOrder());
        Assert.False(Spinning());
    }

    [Fact]
    public void AnUnconfirmedPaymentIsCheckedAgainEveryIntervalUpToTheSetNumber()
    {
        OpenShop();
        // Every check gets a null reply with code 5, so no payment is ever confirmed.
        TestData.Reply(Net.NetProtocol.CP_PLATFORM_CHECK, null, 5);
        int checks = Requests(Net.NetProtocol.CP_PLATFORM_CHECK);
        Assets.HJRSDKKitUnityCore.Instance.PayAnswer = "{\"status\":1}";
        BuyMonthCard();
        TestWorld.RunUntil(() => Requests(Net.NetProtocol.CP_PLATFORM_CHECK) == checks + 1);
        TestWorld.Frames(95);
        // 95 frames after the first check still fall inside the retry interval, so no second check
        // has been sent yet.
        Assert.Equal(checks + 1, Requests(Net.NetProtocol.CP_PLATFORM_CHECK));
        TestWorld.RunUntil(() => Requests(Net.NetProtocol.CP_PLATFORM_CHECK) == checks + 4, 400);
        TestWorld.Frames(250);
        // The real sleep also gives work that runs outside the frame loop time to send any extra
        // check before the final count.
        System.Threading.Thread.Sleep(100);

        // RechargeRequestTime 5 s, RechargeRequestNum 3: the first check and three more, then none.
        Assert.Equal(checks + 4, Requests(Net.NetProtocol.CP_PLATFORM_CHECK));
        Assert.Equal(3, Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel);
        // The unconfirmed order stays stored, and the VIP level and tokens are left as they were.
        Assert.NotNull(LibKuaifaSDKInterface.GetUncheckOrder());
        Assert.Equal("100", TestWorld.Label("TokenLaber"));
    }

    [Fact]
    public void AnOrderRefusedByTheServerTakesTheSpinnerDownAndPaysNothing()
    {
        OpenShop();
        // The order reply is null with code 17, so no order comes back.
        TestData.Reply(Net.NetProtocol.CP_PLATFORM_ORDER, null, 17);
        Assets.HJRSDKKitUnityCore.Instance.Reports.Clear();
        int orders = Requests(Net.NetProtocol.CP_PLATFORM_ORDER);
        BuyMonthCard();
        TestWorld.RunUntil(() => !Spinning());
        TestWorld.Frames(10);

        Assert.Equal(orders + 1, Requests(Net.NetProtocol.CP_PLATFORM_ORDER));
        // No pay report was made, so the SDK was never asked to charge.
        Assert.Empty(Assets.HJRSDKKitUnityCore.Instance.Reports);
    }
}
