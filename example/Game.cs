// The host's part: starts the game as the player does, runs the typed commands and tells what the screen shows.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    static int askedSeen, urlsSeen;
    static string sharedSeen, purchaseSeen;
    static (Animator, int) awaySeen;   // the time-away text's animator and its appearances reported

    // True after `quit`.
    public static bool Ended { get; private set; }

    // The repository's root: the folder holding TimeMachine.slnx, upward from the current folder or the program's.
    public static string RepoRoot()
    {
        foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "TimeMachine.slnx"))) return dir.FullName;
        throw new DirectoryNotFoundException("TimeMachine.slnx not found above " + Directory.GetCurrentDirectory());
    }

    // A new process of the game: the save (PlayerPrefs) in saveDir; serverAddress the server stand-in's
    // (e.g. "http://127.0.0.1:8765"), null to keep the scripts' addresses. Then MainScene starts.
    public static void Start(string saveDir, string serverAddress)
    {
        saveDir = Path.GetFullPath(saveDir);
        Directory.CreateDirectory(Path.Combine(saveDir, "cache"));
        if (serverAddress != null)
        {
            serverAddress = serverAddress.TrimEnd('/');
            TalkDataController.url = serverAddress + "/game/timemachine/talk";
            ADRenkeiCR.url = serverAddress + "/adrenkei/list";
            Welletec8Sever.url = serverAddress + "/game/sharehouse";
        }
        Host.Reset(saveDir);
        Application.dataPath = Path.Combine(RepoRoot(), "src", "Assets");
        Application.streamingAssetsPath = Application.dataPath + "/StreamingAssets";
        Application.temporaryCachePath = Path.Combine(saveDir, "cache");
        askedSeen = urlsSeen = 0;
        sharedSeen = purchaseSeen = null;
        Ended = false;
        Host.SceneBuilder = Scenes.Build;
        Host.StartScene("MainScene");
        Settle();
    }

    // Runs one command line; returns a note when it could not be done, else null.
    public static string Run(string line)
    {
        var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return null;
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0].ToLowerInvariant())
        {
            case "tap": Host.Tap(); break;
            case "wait":
                if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds))
                    return "wait needs seconds, e.g. wait 5";
                Host.Wait(seconds);
                return null;
            case "press":
                // NAME, or NAME N for the Nth button of that name (the other games' apps, in the panel's order)
                var m = Regex.Match(arg, "^(.*?)(?: +([0-9]+))?$");
                int nth = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) - 1 : 0;
                var button = Buttons().Where(b => Name(b.gameObject) == m.Groups[1].Value).ElementAtOrDefault(nth);
                if (button == null) return "no button " + arg + " to press";
                button.onClick.Invoke();
                break;
            case "item":
                string wanted = ItemName(arg);
                var item = Enumerable.Range(0, (int)ItemType.I_Count).Select(i => (ItemType)i).FirstOrDefault(t => ItemName(t.ToString()) == wanted, ItemType.I_Count);
                if (item == ItemType.I_Count) return "no item " + arg;
                return Run("press Item_" + item) == null ? null : item + " can't be picked now";
            case "pause": Host.Pause(true); return null;
            case "resume": Host.Pause(false); break;
            case "quit": Host.Quit(); Ended = true; return null;
            default: return "unknown command " + parts[0] + " (tap, wait S, press NAME [N], item NAME, pause, resume, quit)";
        }
        Settle();
        return null;
    }

    // Frames until the talk has settled: a second, then on while its text still changes.
    static void Settle()
    {
        Host.Wait(1f);
        for (int i = 0; i < 120; i++)
        {
            string before = Talk();
            Host.Wait(0.25f);
            if (Talk() == before) break;
        }
    }

    // What the screen shows now, and what the Android side was asked since the last report.
    public static string Report()
    {
        var sb = new StringBuilder("== " + Host.ActiveScene + "\n");
        void Line(string label, string value) { if (!string.IsNullOrEmpty(value)) sb.Append(label + ": " + Regex.Replace(value.Trim(), "\\s*\n\\s*", " / ") + "\n"); }

        Line("talk", Talk());
        // the time-away text shows from each appear animation on, in the report after it
        var away = Shown<Text>().FirstOrDefault(t => t.name == "TextTimePassed")?.GetComponent<Animator>();
        bool awayShown = away != null && away.Triggers.Count > (awaySeen.Item1 == away ? awaySeen.Item2 : 0);
        awaySeen = (away, away?.Triggers.Count ?? 0);
        Line("title", string.Join(" | ", Shown<Text>().Where(t => IsTitle(t) || (awayShown && t.gameObject == away.gameObject)).Select(t => t.text).Where(s => !string.IsNullOrEmpty(s))));
        var data = Shown<GameController>().FirstOrDefault()?.GetComponent<DataManager>();
        if (data != null) Line("status", "money ￥" + data.GetMoney() + "  HP " + data.GetHP() + "  EN " + data.GetEN() + "  EXP " + data.GetEXP());
        Line("result", string.Join(" | ", Shown<ResultTextCR>().Select(r => r._TextResult.text)));
        Line("panels", string.Join(", ", Host.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith("Panel") && OnCanvas(o)).Select(Panel)));
        Line("processing", Shown<Text>().FirstOrDefault(t => t.name == "TextProcessing")?.text);
        Line("buttons", string.Join(" ", Buttons().Where(b => !b.name.StartsWith("Item_")).Select(b => Name(b.gameObject)).Distinct()));
        Line("items", string.Join(" ", Buttons().Where(b => b.name.StartsWith("Item_")).Select(b => b.name.Substring(7))));

        var android = UnityPlayerActivity.Current;
        Line("android asked", string.Join(", ", android.Asked.Skip(askedSeen).Select(a => a.Length > 120 ? a.Substring(0, 120) + "…" : a)));
        askedSeen = android.Asked.Count;
        if (android.SharedUrl != sharedSeen) Line("shared", (sharedSeen = android.SharedUrl) + " text \"" + android.SharedText + "\" png " + (android.SharedPng?.Length ?? 0) + " chars");
        if (android.LastPurchaseAnswer != purchaseSeen) Line("store answered", purchaseSeen = android.LastPurchaseAnswer);
        Line("opened URL", string.Join(", ", Application.OpenedURLs.Skip(urlsSeen)));
        urlsSeen = Application.OpenedURLs.Count;
        return sb.ToString();
    }

    // The speech bubble's text: the main scene's, the ending's or the colour scene's.
    static string Talk()
    {
        var texts = new[] {
            Shown<TextController>(true).FirstOrDefault()?.uiText,
            Shown<EndingSceneController>().FirstOrDefault()?._TextMain,
            Shown<ColorChangeSceneCOntroller>().FirstOrDefault()?._TextFukidashi };
        return texts.FirstOrDefault(t => t != null && t.IsActive() && !string.IsNullOrEmpty(t.text))?.text ?? "";
    }

    static readonly string[] Titles = { "TextTapToStart", "TextLoops", "TextEndless", "TextColor", "TextPoint" };

    static bool IsTitle(Text t) =>
        Titles.Contains(t.name) || t.name.StartsWith("TextEnding_")
        || (t.name == "TextTitle" && t.GetComponent<Animator>().Triggers.Contains("VisibleTrigger"));   // the ending's title shows at its end

    static string Panel(GameObject panel)
    {
        var texts = panel.transform.GetComponentsInChildren<Text>().Select(t => t.text).Where(s => !string.IsNullOrEmpty(s)).ToArray();
        return texts.Length == 0 ? Name(panel) : Name(panel) + " [" + string.Join(" | ", texts) + "]";
    }

    // Buttons that can be pressed: shown on a canvas, interactable and enabled. The reward button and the item list
    // show by their animations.
    static IEnumerable<Button> Buttons() =>
        Shown<Button>().Where(b => b.interactable && b.enabled && OnCanvas(b.gameObject)
            && (b.name != "ButtonRewardAD" || b.GetComponent<Animator>().Triggers.LastOrDefault(n => n == "AppearTrigger" || n == "DisappearTrigger") == "AppearTrigger")
            && (!b.name.StartsWith("Item_") || b.transform.parent.parent.GetComponent<Animator>().GetBool("Show")));

    // UI shows only under a Canvas.
    static bool OnCanvas(GameObject o)
    {
        for (var t = o.transform; t != null; t = t.parent)
            if (t.GetComponent<Canvas>() != null) return true;
        return false;
    }

    static string Name(GameObject o) => o.name.Replace("(Clone)", "");

    // Components on active objects (or on any live object).
    static IEnumerable<T> Shown<T>(bool inactiveToo = false) =>
        Host.Objects.Where(o => inactiveToo || o.activeInHierarchy).SelectMany(o => o.GetComponents<T>());

    static string ItemName(string name)
    {
        name = name.Trim().ToLowerInvariant();
        return name.StartsWith("i_") ? name.Substring(2) : name;
    }
}
