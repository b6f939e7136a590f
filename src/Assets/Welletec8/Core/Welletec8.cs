/*
 * Holds channel and service settings and wraps the Android player activity for language, user id,
 * sharing and a first-run privacy dialog. Settings are parsed once from JSON returned by the
 * activity and cached in a static field under a lock. Language and user id are cached in
 * PlayerPrefs, so only the first call on a device reaches native code. Welletec8All runs once per
 * process and starts the ad flow only when the privacy dialog was not requested during that call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Welletec.Singleton;
using UnityEngine;

/// <summary>
/// Serializable with public fields so JsonUtility.FromJson can fill it from the activity's JSON.
/// </summary>
[Serializable]
public class Welletec8CoreModel {
    public string tapdbid;
    public string aliid;
    public string subchannel;
    public string pack;
    public string mobgikey;
    public string mobgimov;
    public string mobgiint;
    public string mobgibanner;
    public string prurl;
    public string appleid;
    public string mobgibanner2;

    public Welletec8CoreModel() {
        this.tapdbid = "YOUR_TAPDB_ID";
        this.subchannel = String.Empty;
        this.pack = "com.pujiadev.TimeMachine";
        // prurl is built from pack at construction time, so assigning pack later does not change
        // it.
        this.prurl = "https://www.gameportal.example/ads/?p=ios&b=" + this.pack;
        this.appleid = "YOUR_APPLE_APP_ID";
    }

    //init data from android native java
    protected static Welletec8CoreModel mData = null;

    /// <summary>
    /// Lazily loads settings on first access and requires the current Android activity to answer
    /// getWelletec8Info; the lock stops concurrent first reads from parsing twice, and the result
    /// is reused afterwards.
    /// </summary>
    public static Welletec8CoreModel data {
        get {
            lock (mLock) {
                if (mData == null) {
                    AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                    var str = activity.Call<string>("getWelletec8Info");
                    Debug.Log("welletec8 oninit " + str);
                    mData = JsonUtility.FromJson<Welletec8CoreModel>(str);
                }

                return mData;
            }
        }
    }
    public static bool isChinese() {
        if (Application.systemLanguage == (SystemLanguage.Chinese) || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional) return true;
            return false;
        }
        public static int getLanguage()
        {
            // -1 marks "not stored"; any stored value, including 0, is returned without calling
            // native code.
            int language = PlayerPrefs.GetInt("welletec8language", -1);
            if (language != -1) return language;
            try
            {
                AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                language = activity.Call<int>("getLanguage");
            }
            catch (Exception)
            {
                // A failed native call falls back to 0, and that 0 is saved below like any other
                // result, so later calls do not retry.
                language = 0;
            }
            PlayerPrefs.SetInt("welletec8language", language);
            return language;
        }

        /// <summary>
        /// Must be driven by StartCoroutine; it loads the image at texture through WWW, then hands
        /// the downloaded Texture2D to the other overload.
        /// </summary>
        public static IEnumerator ShareApplication(string text, string url = null, string texture = null) {
            Debug.Log("welletec8 share " + texture);
            WWW www = new WWW(texture);
            yield return www;
            ShareApplication(text, url, www.texture);
        }
        public static string getUserId() {
            //cache userid
            string pid = PlayerPrefs.GetString("welletec8id", null);
            if (pid != null && pid.Trim() != String.Empty) {
                return pid;
            }
            pid="Editor";
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            pid = activity.Call<string>("getUID");
            // When native code gives no id, one is made from the current time and two random
            // floats and hashed by GetMD5 into 32 hex characters, then saved like a native id.
            if (pid == null || pid.Trim() == String.Empty) {
                pid = System.DateTime.Now.ToLongTimeString() + UnityEngine.Random.Range(-10f, 10f) + UnityEngine.Random.Range(-10f, 10f);
                pid = Welletec8Sever.GetMD5(pid);
            }
            PlayerPrefs.SetString("welletec8id", pid);
            return pid;
        }
         static bool welletec8core=false;
        public static void Welletec8All() {
            // The static flag limits the startup sequence to one run per process.
            if(welletec8core)return;
            welletec8core=true;
            // ShowPrivacy is evaluated first and short-circuits: on a device's first run it
            // requests the dialog and returns true, so ads are not started then. ShowReview
            // returns false, so on later runs the ad call proceeds.
            if (Welletec8CoreModel.ShowPrivacy()==false && Welletec8CoreModel.ShowReview(1, false) == false) {
                //do your self
                Welletec8ADS.Instance.DoPRADS();
            }
        }
        public static void ShareApplication(string text, string url = null, Texture2D texture = null) {
            // The image travels as Base64 PNG; with no texture an empty string goes to doShare.
            string textureBase64 = string.Empty;
            if (texture != null) {
                byte[] _bytes;
                _bytes = texture.EncodeToPNG();
                textureBase64 = Convert.ToBase64String(_bytes);
            }
            if (url == null) {
                url = "https://www.gameportal.example/library/game/" + data.pack + "/";
            }

            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("doShare", text, url, textureBase64);
        }


        private static object mLock = new object();



        //show privacy
        public static bool ShowPrivacy() {
            // Writing welletec8first right after the call means the dialog is requested once until
            // PlayerPrefs are cleared.
            if (!PlayerPrefs.HasKey("welletec8first")) {
                AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("showPrivacy");
                PlayerPrefs.SetInt("welletec8first", 1);
                return true;
            }
            return false;
        }

        public static bool ShowReview(int type = 1, bool show = false) {
            return false;
        }

        public static void ClearReview() {
        }
    }
