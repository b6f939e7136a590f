// Stand-in for the game's servers, written from the scripts' calls: the talk-data server (TalkDataController),
// the other-games list and its icons (ADRenkeiCR) and the user save API (Welletec8Sever). Listens on 127.0.0.1 only.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Text;

public class StandInServer
{
    // a blank (white) 8x8 PNG, the icon of every app
    static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAYAAADED76LAAAAD0lEQVR42mP4TwAwjAwFAIS1/wHNOWXHAAAAAElFTkSuQmCC");

    // the other-games list: AppName, icon file, Description, Description_Long, iOSURL, AndroidURL, ShowOrder
    static readonly string[][] Apps =
    {
        new[] { "TimeMachine", "timemachine.png", "给未来的子孙送去物资吧", "通过时间机器，把水和食物送给在末日未来挣扎求生的子孙。",
            "https://itunes.apple.com/jp/app/timemachine-taimutoraberu/id1203577748?l=ja&ls=1&mt=8",
            "https://play.google.com/store/apps/details?id=com.zalrotor.TimeMachine", "4" },
        new[] { "MyLove.", "mylove.png", "和她的恋爱故事", "每天和她聊一聊，慢慢走近她的心。",
            "https://apps.apple.com/jp/app/mylove/id0000000002",
            "https://play.google.com/store/apps/details?id=com.zalrotor.MyLove", "2" },
        new[] { "DropPoint", "droppoint.png", "简单的落物游戏", "看准时机放下方块，挑战最高分。",
            "https://apps.apple.com/jp/app/droppoint/id0000000001",
            "https://play.google.com/store/apps/details?id=com.zalrotor.DropPoint", "1" },
        new[] { "ポストアポカリプスベーカリー", "postapocalypsebakery.png", "末日后的面包店", "在文明毁灭后的世界里开一家面包店。",
            "https://apps.apple.com/jp/app/postapocalypsebakery/id0000000003",
            "https://play.google.com/store/apps/details?id=com.zalrotor.PostApocalypseBakery", "3" },
    };

    readonly HttpListener listener = new HttpListener();
    readonly string talkFolder;
    readonly ConcurrentDictionary<string, string> saves = new ConcurrentDictionary<string, string>();

    public string Address { get; }

    public StandInServer(int port, string talkFolder)
    {
        this.talkFolder = talkFolder;
        Address = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Address + "/");
    }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        });
    }

    public void Stop()
    {
        listener.Stop();
        listener.Close();
    }

    void Answer(HttpListenerContext context)
    {
        HttpListenerResponse response = context.Response;
        string path = context.Request.Url.AbsolutePath;
        string self = context.Request.Url.GetLeftPart(UriPartial.Authority);
        byte[] body;
        string type = "text/plain; charset=utf-8";
        if (path == "/game/timemachine/talk/list")
        {
            // the talk files modified (UTC, to the second as `since` is) after ?since=yyyyMMddHHmmss (UTC), one name a line
            string since = context.Request.QueryString["since"];
            DateTime sinceUtc = since == null ? DateTime.MinValue
                : DateTime.ParseExact(since, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            var names = Directory.GetFiles(talkFolder).Where(f => File.GetLastWriteTimeUtc(f).Ticks / TimeSpan.TicksPerSecond > sinceUtc.Ticks / TimeSpan.TicksPerSecond).Select(Path.GetFileName).Order();
            body = Encoding.UTF8.GetBytes(string.Join("\n", names));
        }
        else if (path.StartsWith("/game/timemachine/talk/files/"))
        {
            string file = Path.Combine(talkFolder, Path.GetFileName(Uri.UnescapeDataString(path.Substring("/game/timemachine/talk/files/".Length))));
            body = File.Exists(file) ? File.ReadAllBytes(file) : null;
        }
        else if (path == "/adrenkei/list")
        {
            // tab-separated, first row the column names ADRenkeiCR's Key_* fields name; icons on this server's own address
            var rows = new List<string> { "ImageIconURL\tAppName\tDescription\tiOSURL\tAndroidURL\tShowOrder\tDescription_Long" };
            foreach (string[] a in Apps)
            {
                rows.Add(string.Join("\t", self + "/adrenkei/icons/" + a[1], a[0], a[2], a[4], a[5], a[6], a[3]));
            }
            body = Encoding.UTF8.GetBytes(string.Join("\n", rows));
        }
        else if (path.StartsWith("/adrenkei/icons/") && Apps.Any(a => path == "/adrenkei/icons/" + a[1]))
        {
            body = BlankPng;
            type = "image/png";
        }
        else if (path.EndsWith("/apis/userSave/") || path.EndsWith("/apis/userLoad/") || path.EndsWith("/apis/userLoadpres/") || path.EndsWith("/apis/userDel/"))
        {
            // the user save API: form fields uid, token, json (base64 of the json, as Welletec8Sever sends it), pres
            string form;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                form = reader.ReadToEnd();
            }
            var fields = System.Web.HttpUtility.ParseQueryString(form);
            string uid = fields["uid"] ?? string.Empty;
            string answer = "success";
            if (path.EndsWith("/apis/userSave/"))
            {
                saves[uid] = Encoding.UTF8.GetString(Convert.FromBase64String(fields["json"] ?? string.Empty));
            }
            else if (path.EndsWith("/apis/userDel/"))
            {
                saves.TryRemove(uid, out _);
            }
            else
            {
                answer = saves.TryGetValue(uid, out string json) ? json : string.Empty;
            }
            body = Encoding.UTF8.GetBytes(answer);
        }
        else
        {
            body = null;
        }
        if (body == null)
        {
            response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("not found");
        }
        response.ContentType = type;
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }
}
