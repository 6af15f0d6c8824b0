// Unity's part of the run: puts the boot object in the scene, runs the player loop, and reads
// typed commands, printing the screen after each:
//   click <object name>   type <object name> <text>   key <KeyCode>   frames <n>   show   quit
//   open <UiPrefabName>   (shows the panel as a menu button of the main scene would)
using System;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Host
{
    private static bool s_Quit;

    public static int Main(string[] args)
    {
        // Quitting sets s_Quit, which ends the command loop and also cuts short any Run still
        // counting frames.
        Application.quitting += () => s_Quit = true;
        new GameObject("GameStart").AddComponent<GameStart>();
        // Five frames let the boot object start up before the first screen is printed.
        Run(5);
        Console.WriteLine(Show());
        string line;
        // Prompt always returns true and sits in the condition only to write "> " before each
        // read; the loop ends on quit or at the end of input.
        while (!s_Quit && Prompt() && (line = Console.ReadLine()) != null)
        {
            // The split keeps at most three words, so the third word keeps its own spaces: "type
            // Name hello there" sets the text "hello there".
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            switch (words[0])
            {
                case "quit":
                    return 0;
                case "show":
                    break;
                case "frames":
                    int count;
                    // A missing or unreadable count runs a single frame.
                    Run(words.Length > 1 && int.TryParse(words[1], out count) ? count : 1);
                    break;
                case "click":
                    // The words after the command are joined again with single spaces, so "click
                    // Start Btn" looks for an active object named "Start Btn".
                    GameObject target = words.Length > 1 ? GameObject.Find(string.Join(" ", words, 1, words.Length - 1)) : null;
                    if (target == null)
                        Console.WriteLine("No active object " + (words.Length > 1 ? words[1] : ""));
                    else if (!UICamera.Click(target))
                        Console.WriteLine(target.name + " takes no click here");
                    // Each action runs two frames so that its effects show in the screen printed
                    // next.
                    Run(2);
                    break;
                case "type":
                    GameObject field = words.Length > 1 ? GameObject.Find(words[1]) : null;
                    UIInput input = field == null ? null : field.GetComponent<UIInput>();
                    if (input == null)
                        Console.WriteLine("No text field " + (words.Length > 1 ? words[1] : ""));
                    else
                    {
                        input.text = words.Length > 2 ? words[2] : string.Empty;
                        field.SendMessage("OnSubmit", null, SendMessageOptions.DontRequireReceiver);
                    }
                    Run(2);
                    break;
                case "open":
                    UiPrefabName panel;
                    // Enum.TryParse also takes numbers, so the range check keeps only names
                    // strictly between none and count.
                    if (words.Length > 1 && Enum.TryParse(words[1], out panel) && panel > UiPrefabName.none && panel < UiPrefabName.count)
                        UiFactory.Ins.ShowUI(panel, true, false);
                    else
                        Console.WriteLine("Unknown panel " + (words.Length > 1 ? words[1] : ""));
                    Run(2);
                    break;
                case "key":
                    KeyCode key;
                    // Key names match ignoring case, so "escape" gives KeyCode.Escape.
                    if (words.Length > 1 && Enum.TryParse(words[1], true, out key))
                        Input.PressKey(key);
                    else
                        Console.WriteLine("No key " + (words.Length > 1 ? words[1] : ""));
                    Run(2);
                    break;
                default:
                    Console.WriteLine("Commands: click <object name>, type <object name> <text>, key <KeyCode>, frames <n>, open <UiPrefabName>, show, quit");
                    // continue skips the screen print, since only the help text was written.
                    continue;
            }
            Console.WriteLine(Show());
        }
        return 0;
    }

    private static bool Prompt()
    {
        Console.Write("> ");
        return true;
    }

    /// <summary>Runs frames, giving the network a moment between them.</summary>
    private static void Run(int frames)
    {
        for (int i = 0; i < frames && !s_Quit; i++)
        {
            PlayerLoop.RunFrame();
            // The 10 ms pause after each frame gives network replies time to arrive before the
            // next frame.
            Thread.Sleep(10);
        }
    }

    /// <summary>The panels shown, then the text of every active label, with its object's path and its place on screen.</summary>
    private static string Show()
    {
        StringBuilder sb = new StringBuilder("--- screen (t=" + Time.time.ToString("0.00") + "s; panels:");
        // Only the active windows under the UI root are listed, by object name.
        foreach (Transform window in Singleton<UIMG>.Ins.UIRoot.transform)
            if (window.gameObject.activeSelf)
                sb.Append(" " + window.name);
        sb.Append(")\n");
        foreach (GameObject root in PlayerLoop.Roots())
            foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
                if (label.text.Length > 0 && label.enabled)
                    sb.AppendFormat("{0} [x={1:0}]: {2}\n", Path(label.transform), label.transform.position.x, label.text);
        foreach (string text in GUILayout.labels)
            sb.AppendFormat("GUILayout: {0}\n", text);
        return sb.Append("---").ToString();
    }

    private static string Path(Transform t)
    {
        // The path is built from the root down, as "Root/Panel/Label".
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
