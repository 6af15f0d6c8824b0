/*
 * Checks panel switching at the game's UI level: entering the game, config-driven jumps,
 * scroll-view layout and clicks, and two test scenes that set up paths or quit. Each test first
 * boots or clears the world through TestWorld, then runs frames so that Start and Update code
 * takes effect before it asserts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PanelTests
{
    [Fact]
    public void EnteringTheGameShowsTheMainSceneInPlaceOfTheStartScreen()
    {
        // Logs in as a guest with scripted replies, clicks through to the main scene and waits
        // until it is cached.
        TestWorld.EnterGame();
        GameObject main = UiFactory.Ins.cachePrefab[UiPrefabName.MainScene];
        Assert.True(main.activeInHierarchy);
        Assert.Same(main.GetComponent<MainSceneUiScript>(), Singleton<GlobalMG>.Ins.m_MainScene);
        // The start panel is gone from both the cache and the scene.
        Assert.False(UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.StartGamePanel));
        Assert.Null(TestWorld.Find("StartGamePanel(Clone)"));
    }

    [Fact]
    public void AJumpOpensThePanelOfItsRowsSystemAndAnUnknownRowNothing()
    {
        TestWorld.Boot();
        Singleton<PanelJumpMG>.Ins.JumpByConfigID(1, null);
        Assert.NotNull(TestWorld.Find("MainScene(Clone)"));
        int shown = UiFactory.Ins.cachePrefab.Count;
        // The JumpInterface table written by TestData has only rows 1 to 5, so 999 finds no row
        // and opens no window.
        Singleton<PanelJumpMG>.Ins.JumpByConfigID(999, null);
        Assert.Equal(shown, UiFactory.Ins.cachePrefab.Count);

        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.Friend, EventHandleType.Immediately, EventHandleType.InUpdate);
        // A frame runs before the current panel type is read.
        TestWorld.Frames(1);
        Assert.Equal(PanelType.Friend, Singleton<PanelJumpMG>.Ins.GetCurrentPanelType());
    }

    [Fact]
    public void TheScrollViewNamesItsItemsInOrderAndHandsTheirClicksOn()
    {
        TestWorld.Boot();
        UiScrollView view = new UiScrollView();
        List<string> clicked = new List<string>();
        // Records the name of each clicked item.
        view.SetDelegateItemclik(go => clicked.Add(go.name));
        for (int i = 0; i < 2; i++)
        {
            GameObject item = new GameObject("row");
            // The collider gives the UI camera something to hit when the item is clicked.
            item.AddComponent<BoxCollider>();
            view.Add(item);
        }
        view.RepositionUiGrid();
        // Both items were added as "row", so finding item0 and item1 shows that RepositionUiGrid
        // renames them by position.
        Assert.NotNull(TestWorld.Find("item0"));
        Assert.True(TestWorld.Click("item1"));
        Assert.Equal(new[] { "item1" }, clicked);
        // The second item is placed 200 units along x.
        Assert.Equal(200f, TestWorld.Find("item1").transform.localPosition.x);
    }

    [Fact]
    public void TheStoreTestSceneSetsUpThePrefabPaths()
    {
        TestWorld.Clear();
        new GameObject("Test").AddComponent<TestStoreUI>();
        // One frame lets TestStoreUI's Start run, after which the SetPanel prefab can be loaded.
        TestWorld.Frames(1);
        Assert.NotNull(UiFactory.Ins.ShowUI(UiPrefabName.SetPanel, false, false));
    }

    [Fact]
    public void TheTestSceneQuitsOnHome()
    {
        TestWorld.Clear();
        new GameObject("Test").AddComponent<Test_Sqlite_Zlib_DES>();
        TestWorld.Frames(1);
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The handler is removed before the assertion so that later tests do not inherit it.
        Application.quitting += onQuit;
        // The key press only takes effect during the next frame.
        Input.PressKey(KeyCode.Home);
        TestWorld.Frames(1);
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
