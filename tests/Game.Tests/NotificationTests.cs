using System.Reflection;
using Xunit;

public class NotificationTests
{
    /// <summary>Runs the game's SharpUnit suite as SharpUnit does: SetUp, each [UnitTest] method, TearDown.</summary>
    [Fact]
    public void TestNotificationMGSuitePasses()
    {
        TestNotificationMG suite = new TestNotificationMG();
        int run = 0;
        foreach (MethodInfo test in typeof(TestNotificationMG).GetMethods())
        {
            if (!test.IsDefined(typeof(SharpUnit.UnitTest), false))
                continue;
            suite.SetUp();
            try { test.Invoke(suite, null); }
            finally { suite.TearDown(); }
            run++;
        }
        Assert.Equal(7, run);
    }
}
