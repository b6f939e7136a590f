/*
 * Bridges ad calls from Unity to methods on the current Android activity and routes the activity's
 * replies back to stored C# callbacks. Start renames the GameObject to a fixed name, which native
 * code must use when sending replies to SendToAndroidMovieReward or InterstitialAdCallBack. The
 * show methods optionally store a callback first and then call the native method. A stored
 * callback persists until replaced and fires on every later reply.
 */
using Welletec.Singleton;
using UnityEngine;
using System;

public class Welletec8ADS : SingletonMono<Welletec8ADS>
{
    [Serializable]
    public class Welletec8BannerData
    {
        [SerializeField]
        public string url;
        [SerializeField]
        public string title;
        [SerializeField]
        public string des;
    }

    //ADS通知消息
    public static string InterstitialDismissScreen = "welletec8interover";
    public static string VideoAdCanSendReward = "WELLETEC8SUCCESS";

    public Texture2D bannerInstall;
    private System.Action<string> rewardCallBack;
    private System.Action<string> interstitialCallBack;

    void Start()
    {
        // Renaming matters because native code addresses messages to a GameObject by its name.
        name = "welletec8androidtounityads";
    }

    public override void OnSingletonInit()
    {
        // Blocks the main thread in a busy loop until the StreamingAssets image has loaded, then
        // keeps it as bannerInstall; on Android StreamingAssets sits inside the package, so it is
        // read through WWW rather than File.
        string fileExistPath = Application.streamingAssetsPath + "/welletec8install.png";
        WWW www = new WWW(fileExistPath);
        Debug.LogError(fileExistPath);
        while (!www.isDone) { }
        bannerInstall = www.texture;
    }

    public void setRewardCallBack(System.Action<string> rewardCallBack)
    {
        this.rewardCallBack = rewardCallBack;
    }

    public void setInterstitialCallBack(System.Action<string> interstitialCallBack)
    {
        this.interstitialCallBack = interstitialCallBack;
    }

    //rewardVideoDismissScreen
    public void SendToAndroidMovieReward(string message)
    {
        // The reply string is passed on unchanged; with no callback set the reply is dropped.
        if (rewardCallBack != null)
        {
            rewardCallBack(message);
        }
    }
    //interstitialAdDismissScreen
    private void InterstitialAdCallBack(string message)
    {
        // Same pass-through as the reward reply, for interstitial replies.
        if (interstitialCallBack != null)
        {
            interstitialCallBack(message);
        }
    }

    //初始化
    public void DoPRADS()
    {
        // Each call looks up the current activity again through UnityPlayer and invokes its prads
        // method with true.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("prads", true);
    }

    public void Banner2Ready()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("bannerReady2");
    }

    public void Banner2Show()
    {
    }

    public void BannerShow(bool show)
    {
    }

    private bool bannerShow = false;
    private float y;
    private float x;
    private float w;
    private float h;
    private float record;
    private Texture2D texture;
    private string title;
    private string des;

    private void OnGUI()
    {
    }

    //the below is for Android
    public void BannerReady()
    {
    }

    public string BannerData()
    {
        return null;
    }

    //inters ad
    public bool IntersAdShow(bool show, Action<string> interstitialCallBack = null)
    {
        // A null argument keeps the previously registered callback, so an earlier handler receives
        // this ad's reply.
        if (interstitialCallBack != null)
        {
            setInterstitialCallBack(interstitialCallBack);
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Returns the boolean the activity method gives back.
        return jo.Call<bool>("intersAdShow", show);
    }

    public bool IntersAdIsReady()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("intersAdIsReady");
    }

    public void IntersAdReady()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("intersAdReady");
    }

    //reward video
    public void ReadyVideoAdReady()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("readyVideoAdReady");
    }

    /// <summary>
    /// Same registration rule as IntersAdShow: a null callback leaves the earlier reward handler in
    /// place.
    /// </summary>
    public bool ReadyVideoAdShow(bool show, System.Action<string> rewardCallBack = null)
    {
        if (rewardCallBack != null)
        {
            setRewardCallBack(rewardCallBack);
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("readyVideoAdShow", show);
    }

    public bool ReadyVideoAdIsReady()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("readyVideoAdIsReady");
    }
}
