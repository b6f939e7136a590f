// Stand-in for the game's Android activity (the Welletec8 Java side: ads, store, share), not the real one:
// written from the calls the game scripts make through AndroidJavaObject. Its answers go back "by UnitySendMessage":
// queued, and delivered by the frame loop at the next frame (Host.Frame).
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public class UnityPlayerActivity
    {
        public static UnityPlayerActivity Current = new UnityPlayerActivity();

        public readonly List<string> Asked = new List<string>();   // each call noted, e.g. "showPrivacy", "prads(True)"
        public string SharedText, SharedUrl, SharedPng;              // the last doShare's arguments (PNG as base64)
        public string LastPurchaseAnswer;                            // JSON the store last sent back
        internal bool AnswerPaid;                                    // false: the store answers unpaid

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly string uid = Guid.NewGuid().ToString("N");
        bool intersLoaded, videoLoaded;

        static void UnitySendMessage(string gameObjectName, string methodName, string message) =>
            Host.androidMessages.Enqueue((gameObjectName, methodName, message));

        public string getWelletec8Info() => JsonSerializer.Serialize(new Dictionary<string, string>
        {
            ["tapdbid"] = "standin-tapdb", ["aliid"] = "standin-ali", ["subchannel"] = "standin",
            ["pack"] = "com.pujiadev.TimeMachine",
            ["mobgikey"] = "standin-mobgi", ["mobgimov"] = "standin-movie", ["mobgiint"] = "standin-interstitial",
            ["mobgibanner"] = "standin-banner", ["mobgibanner2"] = "standin-banner2",
            ["prurl"] = "https://www.gameportal.example/ads/?p=android&b=com.pujiadev.TimeMachine",
            ["appleid"] = "",
        });

        // 0: Chinese, 1: another language
        public int getLanguage() =>
            Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional ? 0 : 1;

        public string getUID() => uid;

        public void showPrivacy() { }
        public void prads(bool b) { }
        public void bannerReady2() { }
        public void intersAdReady() => intersLoaded = true;
        public void readyVideoAdReady() => videoLoaded = true;
        public bool intersAdIsReady() => intersLoaded;
        public bool readyVideoAdIsReady() => videoLoaded;

        public bool intersAdShow(bool b)
        {
            UnitySendMessage("welletec8androidtounityads", "InterstitialAdCallBack", "welletec8interover");
            return true;
        }

        public bool readyVideoAdShow(bool b)
        {
            UnitySendMessage("welletec8androidtounityads", "SendToAndroidMovieReward", "WELLETEC8SUCCESS");
            return true;
        }

        public void doPurchase(string productJson)
        {
            string id;
            using (var doc = JsonDocument.Parse(productJson))
                id = doc.RootElement.GetProperty("purchaseID").GetString();
            LastPurchaseAnswer = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["success"] = AnswerPaid ? "SUCCESS" : "FAIL",
                ["message"] = AnswerPaid ? "paid" : "not paid",
                ["produceid"] = id,
            }, Json);
            UnitySendMessage("welletec8androidtounitypay", "SendToAndroidBuyMessage", LastPurchaseAnswer);
        }

        public void getPriceTable(string pack)
        {
            var table = new[]
            {
                Product(pack + ".banner", "去除广告", "删除所有广告", "￥6.00"),
                Product(pack + ".energyspeed", "能量加速", "能量恢复速度加快", "￥12.00"),
                Product(pack + ".energy", "能量", "补充能量", "￥6.00"),
                Product(pack + ".color", "颜色", "改变颜色", "￥6.00"),
            };
            var answer = new Dictionary<string, object> { ["success"] = true, ["value"] = JsonSerializer.Serialize(table, Json) };
            UnitySendMessage("welletec8androidtounitypay", "SendToAndroidPriceMessage", JsonSerializer.Serialize(answer, Json));
        }

        static Dictionary<string, string> Product(string key, string title, string desc, string price) =>
            new Dictionary<string, string> { ["key"] = key, ["title"] = title, ["desc"] = desc, ["price"] = price };

        public void getRestoreTable(string pack) =>
            UnitySendMessage("welletec8androidtounitypay", "SendToAndroidRestoreMessage", null);

        public void doShare(string text, string url, string png)
        {
            SharedText = text;
            SharedUrl = url;
            SharedPng = png;
        }
    }
}
