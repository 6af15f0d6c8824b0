using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The game as the host runs it: a fresh scene with the boot object, frames run on demand, clicks
/// delivered through the UI camera, and the labels on screen.
/// </summary>
public static class TestWorld
{
    /// <summary>Empties the scene and the listeners (and, unless kept, the save file and the server's replies), and boots the game.</summary>
    public static void Boot(bool keepSave = false)
    {
        Clear(keepSave);
        new GameObject("GameStart").AddComponent<GameStart>();
        RunUntil(() => UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.StartGamePanel));
        Frames(2);
    }

    /// <summary>Boots, logs in as a guest and enters the game with the role (a plain one when none is given), after setting the other replies.</summary>
    public static void EnterGame(Cmd.Role_Reponse role = null, Action replies = null)
    {
        Boot();
        if (replies != null)
            replies();
        Cmd.Balance_Reponse balance = new Cmd.Balance_Reponse { uid = 10001 };
        balance.srvlist.Add(new Cmd.Balance_Reponse.Server { sid = 1, name = "Dusk", state = 0 });
        TestData.Reply(Net.NetProtocol.CP_LOGIN_VISITOR, balance);
        TestData.Reply(Net.NetProtocol.CP_LOGIN_SRV, role ?? new Cmd.Role_Reponse { rolename = "Aster", viplevel = 3, mclevel = 12 });
        Click("EnterGameBtn");
        RunUntil(() => !string.IsNullOrEmpty(Label("SrvName")));
        Click("StartGameBtn");
        RunUntil(() => UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.MainScene));
        Frames(1);
    }

    public static void Clear(bool keepSave = false)
    {
        TestData.Use();
        Singleton<GuideMG>.Ins.CreateMainGuide(0);
        PlayerLoop.Reset();
        Singleton<NotificationMG>.Ins.Cleanup();
        TimeMG.Instance().setServerTime(0);
        if (keepSave)
            return;
        if (Directory.Exists(Application.persistentDataPath))
            Directory.Delete(Application.persistentDataPath, true);
        foreach (string reply in Directory.GetFiles(TestData.Replies))
            File.Delete(reply);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame();
    }

    /// <summary>Runs frames, letting the network work between them, until the condition holds.</summary>
    public static void RunUntil(Func<bool> condition, int maxFrames = 400)
    {
        for (int i = 0; i < maxFrames && !condition(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(2);
        }
        if (!condition())
            throw new TimeoutException("Condition not met after " + maxFrames + " frames");
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Clicks the active object of that name; false when it takes no click.</summary>
    public static bool Click(string name)
    {
        GameObject target = Find(name);
        bool clicked = target != null && UICamera.Click(target);
        Frames(1);
        return clicked;
    }

    /// <summary>The text of every active label, by its object's name.</summary>
    public static List<string> Labels()
    {
        List<string> texts = new List<string>();
        foreach (GameObject root in PlayerLoop.Roots())
            foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
                texts.Add(label.name + ": " + label.text);
        return texts;
    }

    public static string Label(string name)
    {
        GameObject go = Find(name);
        return go == null || go.GetComponent<UILabel>() == null ? null : go.GetComponent<UILabel>().text;
    }
}
