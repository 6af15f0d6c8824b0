/*
 * Boots the game through TestWorld, then exercises UiFactory's window bookkeeping. This covers the
 * cachePrefab map from prefab name to open window, the opened and destroyed notifications, mutex
 * hiding, modal click blocking, reopening and delayed JumpToUI. It then exercises the popup
 * dialogs, whose texts and buttons come from the Message table rows TestData writes, and the wait
 * spinner. Each test boots afresh, so windows and listeners do not carry over between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiTests
{
    [Fact]
    public void BootShowsTheStartScreen()
    {
        TestWorld.Boot();
        List<string> labels = TestWorld.Labels();
        Assert.Contains("BundleVersionLabel: V1.0.0", labels);
        Assert.Contains("IntoGameBtnLabel: prefabs_63_01", labels);
        Assert.Contains("EnterGamelabel: Button_Login_001", labels);
        // The Facebook bind button exists on the start panel but starts hidden.
        Assert.False(UiFactory.Ins.cachePrefab[UiPrefabName.StartGamePanel].transform.Find("BindFacebookBtn").gameObject.activeSelf);
    }

    [Fact]
    public void ShowUIOpensCachesAndAnnouncesTheWindow()
    {
        TestWorld.Boot();
        List<string> events = new List<string>();
        // Listeners are added after Boot, because the clearing step that Boot starts with wipes
        // NotificationMG.
        Singleton<NotificationMG>.Ins.AddListener<UiPrefabName, GameObject>(AllEvent.UiFactory_Displayed_Prefab, (name, go) => events.Add("shown " + name + " " + go.name));
        Singleton<NotificationMG>.Ins.AddListener<UiPrefabName>(AllEvent.UiFactory_Destroyed_Prefab, name => events.Add("closed " + name));

        GameObject panel = UiFactory.Ins.ShowModalUI(UiPrefabName.SetPanel, true, UIEffectType.PopOut);
        Assert.NotNull(panel.GetComponent<SetPanelLogic>());
        Assert.Same(panel, UiFactory.Ins.cachePrefab[UiPrefabName.SetPanel]);
        UiFactory.Ins.UnshowUI(panel);
        // The window is destroyed at the end of the frame, so a frame must run before the close
        // event and cache removal are checked.
        TestWorld.Frames(1);

        Assert.Equal(new[] { "shown SetPanel SetPanel(Clone)", "closed SetPanel" }, events);
        Assert.False(UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.SetPanel));
        // Unity's overloaded == reports a destroyed object as null, though the C# reference is not
        // null, so Assert.Null would fail here.
        Assert.True(panel == null);
    }

    [Fact]
    public void MutexWindowHidesTheOtherMutexWindowsUntilItCloses()
    {
        TestWorld.Boot();
        GameObject start = UiFactory.Ins.cachePrefab[UiPrefabName.StartGamePanel];
        // Passing true makes SetPanel a mutex window, which hides the start panel. The modeless
        // chat panel is left active.
        GameObject set = UiFactory.Ins.ShowUI(UiPrefabName.SetPanel, true, false);
        GameObject chat = UiFactory.Ins.ShowModelessUI(UiPrefabName.ChatContactPanel, false);
        Assert.False(start.activeSelf);
        Assert.True(chat.activeSelf);
        UiFactory.Ins.UnshowUI(set);
        // Closing the mutex window shows the windows it hid again.
        Assert.True(start.activeSelf);
    }

    [Fact]
    public void ModalWindowTakesTheClicksBehindIt()
    {
        TestWorld.Boot();
        TestWorld.Click("ChangeAccountBtn");
        Assert.NotNull(TestWorld.Find("AccountLoginPanel(Clone)"));
        // While the modal login window is open, Click returns false for buttons behind it.
        Assert.False(TestWorld.Click("EnterGameBtn"));
        Assert.False(TestWorld.Click("SetBtn"));

        UiFactory.Ins.UnshowUI(TestWorld.Find("AccountLoginPanel(Clone)"));
        // Both login panels must be closed before the buttons behind them take clicks again.
        UiFactory.Ins.UnshowUI(TestWorld.Find("VisitorLoginPanel(Clone)"));
        TestWorld.Frames(1);
        Assert.True(TestWorld.Click("SetBtn"));
        Assert.NotNull(TestWorld.Find("SetPanel(Clone)"));
    }

    [Fact]
    public void ReopeningAWindowCachesTheNewOneAndClosingTheOldLeavesIt()
    {
        TestWorld.Boot();
        GameObject first = UiFactory.Ins.ShowUIWithoutUpdateZ(UiPrefabName.ChatContactPanel);
        // Opening the same prefab again makes the cache point at the newest window.
        GameObject second = UiFactory.Ins.ShowUIWithoutUpdateZ(UiPrefabName.ChatContactPanel);
        Assert.Same(second, UiFactory.Ins.cachePrefab[UiPrefabName.ChatContactPanel]);
        // Closing the older window does not remove the entry that points at the newer one.
        UiFactory.Ins.UnshowUI(first);
        Assert.Same(second, UiFactory.Ins.cachePrefab[UiPrefabName.ChatContactPanel]);
        UiFactory.Ins.UnshowUI(second);
        Assert.False(UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.ChatContactPanel));
    }

    [Fact]
    public void JumpToUIReachesTheCachedWindowAfterTheDelay()
    {
        TestWorld.Boot();
        GameObject panel = UiFactory.Ins.ShowModalUI(UiPrefabName.SetPanel, false);
        List<string> errors = TestData.Errors(() =>
        {
            // After the 0.2 delay, SetPanel is open but has no JumpToUI receiver, which logs one
            // error.
            UiFactory.Ins.JumpToUI(UiPrefabName.SetPanel, 7, 0.2f);
            // MailPanel is not open, which logs a second error that names it.
            UiFactory.Ins.JumpToUI(UiPrefabName.MailPanel, 7, 0.2f);
            // Six frames are enough in this host for the delay to pass.
            TestWorld.Frames(6);
        });
        Assert.Equal(2, errors.Count);
        Assert.Contains("SendMessage JumpToUI has no receiver!", errors);
        Assert.Contains(errors, e => e.Contains("MailPanel"));
    }

    [Fact]
    public void PopupDialogRunsTheButtonsCallbackAndCloses()
    {
        TestWorld.Boot();
        int yes = 0, no = 0;
        // Message row 210000001 supplies the text and the first button's label. The two delegates
        // are the button callbacks.
        Singleton<NotificationMG>.Ins.Broadcast<int, MsgPanelBoxDelegate, MsgPanelBoxDelegate>(AllEvent.Popup_One_Message, 210000001, () => yes++, () => no++);
        TestWorld.Frames(1);
        Assert.Equal("Btn_Yes", TestWorld.Label("button1Label"));
        Assert.Equal("Msg_Quit", TestWorld.Label("textLabel"));
        Assert.Null(TestWorld.Find("button2"));

        // The click runs only the first callback and closes the dialog.
        Assert.True(TestWorld.Click("button1"));
        Assert.Equal((1, 0), (yes, no));
        Assert.Null(TestWorld.Find("PopBoxIconAndMsg(Clone)"));
    }

    [Fact]
    public void PopupTextWithArgumentIsFormattedIntoTheDialog()
    {
        TestWorld.Boot();
        bool closed = false;
        // Row 210000003's text "Msg_Name {0}" is formatted with the argument, and the second
        // delegate is the close callback.
        Singleton<NotificationMG>.Ins.Broadcast<int, string, MsgPanelBoxDelegate, MsgPanelBoxDelegate>(AllEvent.Popup_One_Message_With_Text, 210000003, "Aster", null, () => closed = true);
        TestWorld.Frames(1);
        Assert.Equal("Msg_Name Aster", TestWorld.Label("textLabel"));
        Assert.True(TestWorld.Click("button2"));
        Assert.True(closed);
        Assert.Null(TestWorld.Find("PopBoxOnlyMsg(Clone)"));
    }

    [Fact]
    public void FloatingTextLeavesByItself()
    {
        TestWorld.Boot();
        // Row 210000002 shows as floating text with no buttons, so both callbacks are null.
        Singleton<NotificationMG>.Ins.Broadcast<int, MsgPanelBoxDelegate, MsgPanelBoxDelegate>(AllEvent.Popup_One_Message, 210000002, null, null);
        TestWorld.Frames(1);
        Assert.Equal("Msg_Saved", TestWorld.Label("textlabel"));
        TestWorld.Frames(20);
        Assert.NotNull(TestWorld.Find("MsgWarningText(Clone)"));
        // The text is still on screen after 21 frames and gone after 51, so it removes itself
        // somewhere in between.
        TestWorld.Frames(30);
        Assert.Null(TestWorld.Find("MsgWarningText(Clone)"));
    }

    [Fact]
    public void SpinnerShowsOnceAndHides()
    {
        TestWorld.Boot();
        MoreMessageSpin.Ins.Show();
        // A second Show while the spinner is up does not open another one.
        MoreMessageSpin.Ins.Show();
        TestWorld.Frames(1);
        // The cache holds exactly one spinner window.
        Assert.Single(UiFactory.Ins.cachePrefab.Values, w => w != null && w.name == "WaitProBar(Clone)");
        MoreMessageSpin.Ins.Hide();
        TestWorld.Frames(1);
        Assert.Null(TestWorld.Find("WaitProBar(Clone)"));
    }
}
