// The tests' helpers: start the game as the example does (same scenes, same commands), with the server stand-in.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static StandInServer server;

    public static int FreePort()
    {
        // Port 0 lets the system choose a free port. Stopping the listener frees that port for the
        // server.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // The shared server stand-in, with the talk files it ships.
    public static string Server
    {
        get
        {
            // One server is made on first use and shared by every test after it.
            if (server == null)
            {
                server = new StandInServer(FreePort(), Path.Combine(AppContext.BaseDirectory, "talk"));
                server.Start();
            }
            return server.Address;
        }
    }

    public static string NewSave() => Directory.CreateTempSubdirectory("tm").FullName;

    // A new process of the game on that save (a new one when null); returns the save's folder.
    public static string Start(string save = null, string address = null)
    {
        save ??= NewSave();
        // This static survives from one start to the next in the same process, so it is set back
        // to false before each start.
        typeof(Welletec8CoreModel).GetField("welletec8core", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The panel flags are static too, so they are cleared for the same reason.
        ADRenkeiCR.Panel_Active = ADRenkeiCR.PanelSmall_Active = false;
        Game.Start(save, address ?? Server);
        return save;
    }

    // Runs example commands; each must be possible.
    public static void Do(params string[] lines)
    {
        // Game.Run returns null only when the command could run.
        foreach (var line in lines) Assert.Null(Game.Run(line));
        // Any exception the game threw fails the test. Tests that expect one clear Host.Exceptions
        // first.
        Assert.Empty(Host.Exceptions);
    }

    public static T Get<T>(string objectName) => GameObject.Find(objectName).GetComponent<T>();

    public static DataManager Data => Get<DataManager>("GameController");

    public static GameController GC => Get<GameController>("GameController");

    // The speech bubble's text, "" when hidden.
    public static string Talk
    {
        get
        {
            var t = GC._TextFukidashi;
            return t.IsActive() ? t.text : "";
        }
    }

    // Taps until the talk is over; returns every page shown.
    public static List<string> TalkToEnd()
    {
        var pages = new List<string>();
        // The limit of 100 taps ends a talk that never finishes, and the assert after the loop
        // then fails.
        for (int i = 0; i < 100 && Talk != ""; i++)
        {
            // A page that stays the same across several taps is recorded once.
            if (pages.LastOrDefault() != Talk) pages.Add(Talk);
            Do("tap");
        }
        Assert.Equal("", Talk);
        return pages;
    }

    // The item list's buttons that can be pressed now.
    public static string[] Pickable() =>
        GC._ScrollView.GetComponent<ScrollViewController>()._ButtonItems.Where(b => b.interactable).Select(b => b.name).ToArray();

    // First launch to the end of the tutorial; returns the save's folder.
    public static string PastTutorial(string save = null)
    {
        save = Start(save);
        Do("tap", "wait 4");
        TalkToEnd();
        // The tutorial ends by sending water. Its talk starts during the wait that follows.
        Do("item water", "press ButtonSend", "wait 8");
        TalkToEnd();
        Do("wait 2");
        return save;
    }

    // Sends an item and taps through its talk.
    public static List<string> Send(ItemType item)
    {
        Do("item " + item, "press ButtonSend", "wait 8");
        var pages = TalkToEnd();
        Do("wait 2");
        return pages;
    }
}
