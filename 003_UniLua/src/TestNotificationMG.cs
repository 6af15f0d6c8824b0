/*
 * Unit tests for the NotificationMG broadcaster, run under SharpUnit. SetUp creates three
 * TestObject listeners on new GameObjects. Each test registers their callbacks on named events,
 * broadcasts, and then asserts how many times each callback fired and which arguments arrived.
 * TearDown calls NotificationMG's Cleanup and destroys the GameObjects.
 */
using UnityEngine;
using SharpUnit;

class TestObject : MonoBehaviour
{
    /// <summary>
    /// Static and not reset by SetUp or TearDown, so ids and GameObject names keep rising from one
    /// test to the next.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// count is incremented before it is used, so the first object gets id 1 and the GameObject
    /// name ends in 1.
    /// </summary>
    public static TestObject initialize()
    {
        ++count;
        GameObject go = new GameObject("Test Object" + count);
        TestObject to = go.AddComponent<TestObject>();
        to.id = count;

        return to;
    }

    public int id;
    /// <summary>
    /// Each callback increments this once per call; the tests assert on this count.
    /// </summary>
    public int cbCalledCount = 0;
    /// <summary>
    /// Last arguments received; a later call overwrites them, and value-type arguments arrive
    /// boxed.
    /// </summary>
    public object par1;
    public object par2;
    public object par3;
    public object par4;

    public void OnNoParameterCallBackCalled()
    {
        ++cbCalledCount;
        DyDebug.Log("OnNoParameterCallBackCalled   ID : " + id);
    }

    public void OnSingleParameterCallBackCalled(object aPar)
    {
        ++cbCalledCount;
        par1 = aPar;
        DyDebug.Log("OnSingleParameterCallBackCalled ID : " + id + "  " + aPar);
    }

    public void OnTwoParameterCallBackBalled(object aPar, object bPar)
    {
        ++cbCalledCount;
        par1 = aPar;
        par2 = bPar;
        DyDebug.Log("OnTwoParameterCallBackBalled ID : " + id);
    }

    public void OnThreeParameterCallBackBalled(object aPar, object bPar, object cPar)
    {
        ++cbCalledCount;
        par1 = aPar;
        par2 = bPar;
        par3 = cPar;
        DyDebug.Log("OnThreeParameterCallBackBalled ID : " + id);
    }

    public void OnFourParameterCallBackBalled(object aPar, object bPar, object cPar, object dPar)
    {
        ++cbCalledCount;
        par1 = aPar;
        par2 = bPar;
        par3 = cPar;
        par4 = dPar;
        DyDebug.Log("OnFourParameterCallBackBalled ID : " + id);
    }
}

public class TestNotificationMG : TestCase
{
    TestObject[] testObj;

    public override void SetUp()
    {
        // Three listeners per test; the tests index 0 to 2 and loop over all of them.
        testObj = new TestObject[3];

        for (int i = 0; i < 3;i++ )
        {
            testObj[i] = TestObject.initialize();
        }
    }


    public override void TearDown()
    {
        // NotificationMG is a shared singleton, so it is cleaned here before the next test
        // registers on the same event names.
        NotificationMG.Ins.Cleanup();

        foreach(TestObject go in testObj)
            GameObject.Destroy(go.gameObject);
    }

    [UnitTest]
    public void testAddGameState()
    {
        // Registration order differs from array order; the check below only needs each callback to
        // fire once.
        NotificationMG.Ins.AddListener("Coucou y a aucune parametre", testObj[1].OnNoParameterCallBackCalled);
        NotificationMG.Ins.AddListener("Coucou y a aucune parametre", testObj[2].OnNoParameterCallBackCalled);
        NotificationMG.Ins.AddListener("Coucou y a aucune parametre", testObj[0].OnNoParameterCallBackCalled);
        NotificationMG.Ins.Broadcast("Coucou y a aucune parametre");
        foreach(TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 1);
        }
        // A broadcast on an event name with no listeners has to leave every count unchanged.
        NotificationMG.Ins.Broadcast("Coucou");
        foreach (TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 1);
        }
    }

    [UnitTest]
    public void testOneParameter()
    {
        string str = "hash";
        NotificationMG.Ins.AddListener<object>("Coucou y a aucune parametre", testObj[0].OnSingleParameterCallBackCalled);
        NotificationMG.Ins.AddListener<object>("Coucou y a aucune parametre", testObj[1].OnSingleParameterCallBackCalled);
        NotificationMG.Ins.AddListener<object>("Coucou y a aucune parametre", testObj[2].OnSingleParameterCallBackCalled);

        NotificationMG.Ins.Broadcast<object>("Coucou y a aucune parametre", str);

        foreach (TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 1);
            Assert.Equal(test.par1, (object)str);
        }

        // The second broadcast passes a boxed float and overwrites par1, so the unboxing cast
        // below reads 2.333f and each count reaches 2.
        float Par = 2.333f;
        NotificationMG.Ins.Broadcast<object>("Coucou y a aucune parametre", Par);

        foreach (TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 2);
            Assert.Equal((float)test.par1, Par);
        }
    }

    [UnitTest]
    public void testTwoParameter()
    {
        string str = "hash";
        float Par = 2.333f;

        NotificationMG.Ins.AddListener<object, object>("Coucou y a aucune parametre", testObj[0].OnTwoParameterCallBackBalled);
        NotificationMG.Ins.AddListener<object, object>("Coucou y a aucune parametre", testObj[1].OnTwoParameterCallBackBalled);
        NotificationMG.Ins.AddListener<object, object>("Coucou y a aucune parametre", testObj[2].OnTwoParameterCallBackBalled);

        // Mixed argument types pass through object parameters; par2 holds a boxed float that is
        // unboxed for the comparison.
        NotificationMG.Ins.Broadcast<object, object>("Coucou y a aucune parametre", str, Par);

        foreach (TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 1);
            Assert.Equal(test.par1, (object)str);
            Assert.Equal((float)test.par2, Par);
        }
    }

    [UnitTest]
    public void testThreeParameter()
    {
        string str = "hash";
        float par = 2.333f;

        NotificationMG.Ins.AddListener<object, object, object>("Coucou y a aucune parametre", testObj[0].OnThreeParameterCallBackBalled);
        NotificationMG.Ins.AddListener<object, object, object>("Coucou y a aucune parametre", testObj[1].OnThreeParameterCallBackBalled);
        NotificationMG.Ins.AddListener<object, object, object>("Coucou y a aucune parametre", testObj[2].OnThreeParameterCallBackBalled);

        // The third argument is the broadcaster itself, compared as an object against what each
        // listener stored.
        NotificationMG.Ins.Broadcast<object, object, object>("Coucou y a aucune parametre", str, par, NotificationMG.Ins);

        foreach (TestObject test in testObj)
        {
            Assert.Equal(test.cbCalledCount, 1);
            Assert.Equal(test.par1, (object)str);
            Assert.Equal((float)test.par2, par);
            Assert.Equal(test.par3, (object)NotificationMG.Ins);
        }
    }

    [UnitTest]
    public void testAddedAlready()
    {
        // Seven identical registrations; if the broadcaster throws on a repeat, the exception is
        // logged and the test goes on to broadcast.
        try
        {
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener("added twice", testObj[0].OnNoParameterCallBackCalled);
        }
        catch (System.Exception e)
        {
            DyDebug.Log(e.ToString());
        }

        NotificationMG.Ins.Broadcast("added twice");


        // Passes only if the delegate is held once, so that one broadcast fires it exactly once.
        Assert.Equal(1, testObj[0].cbCalledCount);
    }

    [UnitTest]
    public void testMultiParameterWithSameEvent()
    {
        // The same object listens on one event with different argument counts; the broadcaster
        // refuses the second, and the exception is only logged.
        try
        {
            NotificationMG.Ins.AddListener("multi test", testObj[0].OnNoParameterCallBackCalled);
            NotificationMG.Ins.AddListener<object>("multi test", testObj[0].OnSingleParameterCallBackCalled);
        }
        catch (System.Exception e)
        {
            DyDebug.Log(e.ToString());
        }

        float test = 1.22f;
        NotificationMG.Ins.Broadcast("multi test");
        NotificationMG.Ins.Broadcast<object>("multi test", test);

        // Only the listener of the event's signature is called.
        Assert.Equal(1, testObj[0].cbCalledCount);
    }

    [UnitTest]
    public void testSameEventWithDifferentParam()
    {

    }
}
