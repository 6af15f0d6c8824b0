/*
 * Tests of the asset bundle manager and of the network probe, plus two other test helpers. Bundle
 * tests serve zipped bundle folders from a local web server, which counts each path requested.
 * Probe tests point the probe at a local TCP listener and read the lines it logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class BundleProbeTests
{
    /// <summary>A web server on this machine: each path asked is recorded and answered with its file (404 without).</summary>
    private sealed class WebServer : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Asked = new List<string>();
        public readonly string Url;

        public WebServer()
        {
            // Binding to port 0 borrows a free port. That port is released and then handed to the
            // HTTP listener.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            // The loop ends when Dispose closes the listener and GetContext throws. Asked is
            // locked because this thread adds to it while the test counts.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = m_Listener.GetContext(); }
                    catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    lock (Asked) Asked.Add(path);
                    byte[] body;
                    if (Files.TryGetValue(path, out body)) context.Response.OutputStream.Write(body, 0, body.Length);
                    else context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
        }

        public int Count(string path) { lock (Asked) return Asked.Count(p => p == path); }

        public void Dispose() { m_Listener.Close(); }
    }

    private static SettingConfig Setting(string key) { return Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey(key); }

    /// <summary>A bundle folder holding the prefab Hero (a root with a collider under it).</summary>
    private static string HeroBundle()
    {
        // A new folder per call, so two bundles never share files. The prefab file lists the root
        // name, then a child name and its component separated by a tab.
        string folder = Path.Combine(TestData.Root, "bundles", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllLines(Path.Combine(folder, "Hero.prefab"), new[] { "Hero", "Body\tBoxCollider" });
        return folder;
    }

    [Fact]
    public void RegisteredBundleGivesItsAssetAndAnUnregisteredNameNone()
    {
        TestWorld.Clear();
        AssetBundleMG.Ins.RegisterAssetbundle("heroes", 1, "http://127.0.0.1/heroes", AssetBundle.CreateFromFile(HeroBundle()));
        string other = HeroBundle();
        File.Delete(Path.Combine(other, "Hero.prefab"));
        // A second registration of heroes, version 2 and without the prefab, does not replace the
        // first: Hero still loads and the version stays 1.
        AssetBundleMG.Ins.RegisterAssetbundle("heroes", 2, "http://127.0.0.1/other", AssetBundle.CreateFromFile(other));

        GameObject hero = AssetBundleMG.Ins.requireObject("heroes", "Hero", typeof(GameObject)) as GameObject;
        Assert.NotNull(hero);
        Assert.NotNull(hero.transform.Find("Body").GetComponent<BoxCollider>());
        Assert.Equal(1, AssetBundleMG.Ins.DicAssets["heroes"].version);
        Assert.Null(AssetBundleMG.Ins.requireObject("monsters", "Hero", typeof(GameObject)));
    }

    /// <summary>Registers the bundle "heroes" (version 3) served over HTTP by the web server, and unloads it.</summary>
    private static AssetBundleContent ServedHeroesUnloaded(WebServer web)
    {
        // The zipped folder is the served body. Unloading after registering makes any later use
        // download it from the URL.
        string folder = HeroBundle();
        MemoryStream zip = new MemoryStream();
        ZipFile.CreateFromDirectory(folder, zip);
        web.Files["/tower/heroes"] = zip.ToArray();
        AssetBundleMG.Ins.RegisterAssetbundle("heroes", 3, web.Url + "tower/heroes", AssetBundle.CreateFromFile(folder));
        AssetBundleMG.Ins.UnloadAssetbundle("heroes");
        return AssetBundleMG.Ins.DicAssets["heroes"];
    }

    [Fact]
    public void ARequestLoadsTheRegisteredBundleFromItsUrlAndHandsItToTheCallbackAndAnUnregisteredNameGetsNone()
    {
        TestWorld.Clear();
        using (WebServer web = new WebServer())
        {
            ServedHeroesUnloaded(web);
            List<AssetBundle> got = new List<AssetBundle>();
            AssetBundleMG.Ins.RequireObject("monsters", got.Add);
            AssetBundleMG.Ins.RequireObject("heroes", got.Add);
            TestWorld.RunUntil(() => got.Count > 0, 2000);
            // The extra frames give a callback for the unregistered name time to arrive, and the
            // single result shows none did. The bundle was downloaded once.
            TestWorld.Frames(5);

            Assert.Single(got);
            Assert.NotNull(got[0].Load("Hero", typeof(GameObject)));
            Assert.Equal(1, web.Count("/tower/heroes"));
        }
    }

    [Fact]
    public void AnUnloadedBundleIsPreloadedAgainFromItsUrl()
    {
        TestWorld.Clear();
        using (WebServer web = new WebServer())
        {
            AssetBundleContent content = ServedHeroesUnloaded(web);
            Assert.False(content.isLoaded);
            Assert.Null(content.bundle);

            // The preload ends once the bundle is loaded again.
            System.Collections.IEnumerator preload = AssetBundleMG.Ins.PreloadAssetBundle("heroes");
            TestWorld.RunUntil(() => !preload.MoveNext(), 2000);

            Assert.True(content.isLoaded);
            Assert.Equal(1, web.Count("/tower/heroes"));
            Assert.NotNull(AssetBundleMG.Ins.requireObject("heroes", "Hero", typeof(GameObject)));
        }
    }

    [Fact]
    public void AFailedDownloadLeavesTheBundleNotLoadedAndALaterLoadTriesAgain()
    {
        TestWorld.Clear();
        using (WebServer web = new WebServer())
        {
            AssetBundleContent content = ServedHeroesUnloaded(web);
            byte[] zip = web.Files["/tower/heroes"];
            web.Files.Remove("/tower/heroes");
            content.load();
            // With the file removed, the server answers 404. The sleep and frames let the failed
            // download be handled before checking that nothing loaded.
            TestWorld.RunUntil(() => web.Count("/tower/heroes") == 1, 2000);
            System.Threading.Thread.Sleep(200);
            TestWorld.Frames(3);
            Assert.False(content.isLoaded);

            // Once the file is served again, a preload downloads it and the prefab loads.
            web.Files["/tower/heroes"] = zip;
            System.Collections.IEnumerator preload = AssetBundleMG.Ins.PreloadAssetBundle("heroes");
            TestWorld.RunUntil(() => !preload.MoveNext(), 2000);
            Assert.NotNull(AssetBundleMG.Ins.requireObject("heroes", "Hero", typeof(GameObject)));
        }
    }

    [Fact]
    public void InitReadsTheBundleServersVersionFromItsSetting()
    {
        TestWorld.Clear();
        using (WebServer web = new WebServer())
        {
            web.Files["/tower/Android/SpriteSheet/Version.txt"] = new byte[] { (byte)'3' };
            Setting("AssetBundleUrlAndroid").Value = web.Url + "tower/Android";

            AssetBundleMG.Ins.init();
            // Init asks the server for SpriteSheet/Version.txt under the Android URL setting.
            TestWorld.RunUntil(() => web.Count("/tower/Android/SpriteSheet/Version.txt") == 1, 2000);

            Assert.False(AssetBundleMG.Ins.isChecked);
        }
    }

    /// <summary>Points the probe's login and logic servers at the port, starts the probe and gives the lines it prints.</summary>
    private static List<string> StartProbe(int port, Action<List<string>> run)
    {
        Setting("ProbeServerPort").Value = port.ToString();
        List<string> printed = new List<string>();
        // Log lines may arrive from other threads, hence the lock. The handler is removed in
        // finally, so a failing check does not leave it attached.
        Application.LogCallback log = (text, stack, type) => { lock (printed) printed.Add(text); };
        Application.logMessageReceived += log;
        try
        {
            // Adding the component starts the probe rounds.
            new GameObject("Probe").AddComponent<TestFunc>();
            run(printed);
        }
        finally { Application.logMessageReceived -= log; }
        return printed;
    }

    /// <summary>The last line printed for the key.</summary>
    private static string Line(List<string> printed, string key)
    {
        lock (printed) return printed.LastOrDefault(l => l.StartsWith(key + ": "));
    }

    private static List<string> Lines(List<string> printed)
    {
        lock (printed) return new List<string>(printed);
    }

    [Fact]
    public void ProbeRoundPrintsEachResultAndTheFailuresOnceTheServerStops()
    {
        TestWorld.Clear();
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        string[] keys = { "DNS Check", "BeginConnect Login Srv", "BeginConnect Login Srv IP", "BeginConnect Sina" };
        List<string> printed = StartProbe(((IPEndPoint)server.LocalEndpoint).Port, lines =>
        {
            // The round is complete once the lookup line and all three connect lines have printed.
            TestWorld.RunUntil(() => keys.All(k => Line(lines, k) != null));
            Assert.Contains("Totle Check: 1", Lines(lines));
            Assert.Contains(Application.internetReachability == NetworkReachability.NotReachable ? "Unity Check: DisConn 1,Data Conn 0,WIFI 0" : "Unity Check: DisConn 0,Data Conn 0,WIFI 1", Lines(lines));
            // The lookup line has its resolved address after a newline, and the address must be a
            // loopback address.
            string[] lookup = Line(lines, "DNS Check").Split("\n  IP = ");
            Assert.StartsWith("DNS Check: Succ 1,Fail 0,Delay ", lookup[0]);
            Assert.True(IPAddress.IsLoopback(IPAddress.Parse(lookup[1])));
            Assert.StartsWith("BeginConnect Login Srv: Succ 1,Fail 0,Delay ", Line(lines, "BeginConnect Login Srv"));
            Assert.StartsWith("BeginConnect Login Srv IP: Succ 1,Fail 0,Delay ", Line(lines, "BeginConnect Login Srv IP"));

            server.Stop();
            // Once the server stops, later rounds add failures to both connect lines while the
            // success count stays 1.
            TestWorld.RunUntil(() => !Line(lines, "BeginConnect Login Srv").Contains("Fail 0") && !Line(lines, "BeginConnect Login Srv IP").Contains("Fail 0"));
        });
        Assert.StartsWith("BeginConnect Login Srv: Succ 1,Fail ", Line(printed, "BeginConnect Login Srv"));
        Assert.StartsWith("BeginConnect Login Srv IP: Succ 1,Fail ", Line(printed, "BeginConnect Login Srv IP"));
    }

    [Fact]
    public void ConnectStillPendingIsNotStartedAgain()
    {
        TestWorld.Clear();
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start(1);
        int port = ((IPEndPoint)server.LocalEndpoint).Port;
        // Two connections fill the server's queue of connections not yet accepted, so the next waits.
        List<TcpClient> queued = new List<TcpClient> { new TcpClient("127.0.0.1", port), new TcpClient("127.0.0.1", port) };
        try
        {
            List<string> printed = StartProbe(port, lines =>
            {
                // Three rounds pass while the first connect is still waiting, and no connect line
                // is printed, so that connect is not started again.
                TestWorld.RunUntil(() => Line(lines, "Totle Check") == "Totle Check: 3");
                Assert.Null(Line(lines, "BeginConnect Login Srv"));

                // Accepting the two queued clients frees the queue, so the waiting connect
                // completes.
                server.AcceptTcpClient().Close();
                server.AcceptTcpClient().Close();
                TestWorld.RunUntil(() => Line(lines, "BeginConnect Login Srv") != null, 5000);
            });
            string line = Line(printed, "BeginConnect Login Srv");
            Assert.StartsWith("BeginConnect Login Srv: Succ 1,Fail 0,Delay ", line);
            // The delay is the last token of the line and exceeds 2 seconds.
            Assert.True(float.Parse(line.Substring(line.LastIndexOf(' ') + 1)) > 2f, line);
        }
        finally
        {
            queued.ForEach(c => c.Close());
            server.Stop();
        }
    }

    [Fact]
    public void PassLevelSendsEachTowersEnterAndResult()
    {
        TestWorld.Boot();
        int before = TestData.Server.Requests.Count;

        TestFunc.PassLevel();
        // Level passing sends 60 tower results, one per tower, each after an enter request.
        TestWorld.RunUntil(() => TestData.Server.Requests.Skip(before).Count(r => r.Key == (ushort)Net.NetProtocol.CP_TOWER_RESULT) == 60);

        List<KeyValuePair<ushort, byte[]>> sent = TestData.Server.Requests.Skip(before).ToList();
        // The enter requests name 60 consecutive tower indexes starting at 130002030.
        Assert.Equal(Enumerable.Range(130002030, 60), sent.Where(r => r.Key == (ushort)Net.NetProtocol.CP_ENTER_TOWER).Select(r => ProtoBuf.SerializerFunc.Deserialize<Cmd.TowerIdx_Request>(r.Value).toweridx));
        Cmd.TowerResult_Request result = ProtoBuf.SerializerFunc.Deserialize<Cmd.TowerResult_Request>(sent.Last(r => r.Key == (ushort)Net.NetProtocol.CP_TOWER_RESULT).Value);
        Assert.Equal(new[] { 10, 3, 10 }, new[] { result.num, result.appraise, result.passtime });
        Assert.Equal(new[] { 100100001, 100100002, 100100004 }, result.list);
    }

    [Fact]
    public void TestTrackMakesTheRenderElementsOfItsTwoEffects()
    {
        TestWorld.Clear();
        // After one frame the track has created both effect objects.
        new GameObject("Track").AddComponent<TestTrack>();
        TestWorld.Frames(1);

        Assert.NotNull(TestWorld.Find("SceneBlueRay"));
        Assert.NotNull(TestWorld.Find("Fire"));
    }
}
