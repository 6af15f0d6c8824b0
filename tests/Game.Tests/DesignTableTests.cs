/*
 * Checks the design tables. Rows are looked up by key through ConfigMG or a new table. A missing
 * key returns null and logs an error naming the key and the table. A row with an empty ID stops
 * the load. A row that fails to parse is logged but kept. The constructor loads the test data
 * before every test.
 */
using System.Collections.Generic;
using Xunit;

public class DesignTableTests
{
    public DesignTableTests() { TestData.Use(); }

    [Fact]
    public void ConfigMGGivesEachRowByItsKey()
    {
        MineConfig mine = Singleton<ConfigMG>.Ins.m_MineTable.GetConfigByKey(1);
        // Row 1 of the mine table, read field by field in the order given.
        Assert.Equal(new[] { 1, 2, 30, 4, 500 }, new[] { mine.ID, mine.ConsumeCurrency, mine.ConsumeNum, mine.UnitNum, mine.DropItem });
        Assert.Equal(700, ConfigMG.Ins.m_MineTable.GetConfigByKey(3).DropItem);
        // The pod name table is keyed by string. The failed lookup of "bear" below shows the keys
        // are case-sensitive.
        Assert.Equal("Brown", ConfigMG.Ins.m_PodNameTable.GetConfigByKey("Bear").RandomName4);
    }

    [Fact]
    public void UnknownKeyGivesNullAndLogsAnError()
    {
        MineTable table = new MineTable();
        MineConfig config = new MineConfig();
        List<string> errors = TestData.Errors(() => config = table.GetConfigByKey(99));
        Assert.Null(config);
        Assert.Contains(errors, e => e.Contains("99") && e.Contains("Mine"));
        // Exactly one error is logged for the missing string key.
        errors = TestData.Errors(() => Assert.Null(new PodNameTable().GetConfigByKey("bear")));
        Assert.Single(errors);
    }

    [Fact]
    public void RowWithEmptyIdEndsTheLoad()
    {
        Dictionary<int, MineConfig> rows = new MineTable().GetConfig();
        // The load stops at key 3, so no row after the empty ID is read.
        Assert.Equal(new[] { 1, 2, 3 }, rows.Keys);
    }

    [Fact]
    public void UnparsableRowIsLoggedAndKept()
    {
        MineTable table = new MineTable();
        MineConfig row = null;
        List<string> errors = TestData.Errors(() => row = table.GetConfigByKey(2));
        Assert.Contains(errors, e => e.StartsWith("config load exception"));
        // Row 2 keeps its currency of 2, while ConsumeNum and DropItem stay at the default 0.
        Assert.Equal(2, row.ConsumeCurrency);
        Assert.Equal(0, row.ConsumeNum);
        Assert.Equal(0, row.DropItem);
    }
}
