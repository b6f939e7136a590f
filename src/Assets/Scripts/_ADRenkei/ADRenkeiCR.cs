/*
 * Downloads a tab-separated list of other apps, loads each app's icon from a temporary-cache file
 * or the network, and builds two promo panels from the result: a full list and a small panel
 * showing one random app other than this one. Start runs GetList once; it parses rows into
 * ListInfo, records ItemCount and starts one GetImage coroutine per row. Each GetImage stores a
 * sprite in DicIconSprite under its icon URL. CheckEndLoading compares the sprite count with
 * ItemCount, and panels are only instantiated after it passes, either by GetImage or lazily
 * through the Panel and PanelSmall getters. Other code drives display through the static flags and
 * Parent, which Update reads every frame to reparent, show or hide the panels, and only one
 * instance survives across scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;

public class ADRenkeiCR : MonoBehaviour
{

    #region Const
    public enum Apps
    {
        TimeMachine,
        DropPoint,
        MyLove,
        PAB,
    }

    /// <summary>
    /// Maps each Apps value to the AppName text used in the downloaded list; CreatePanelSmall
    /// compares against the entry for MySelf, so each string must match the list exactly, including
    /// any trailing punctuation.
    /// </summary>
    private Dictionary<Apps, string> dicApps = new Dictionary<Apps, string>()
    {
        { Apps.TimeMachine, "TimeMachine"},
        { Apps.DropPoint,   "DropPoint" },
        { Apps.MyLove,      "MyLove."},
        { Apps.PAB,         "ポストアポカリプスベーカリー"},
    };
    #endregion

    #region Fields
    [SerializeField] private PanelADRenkeiCR PrefabPanelADRenkeiCR;
    [SerializeField] private PanelADRenkei_SmallCR PrefabPanelADRenkeiCR_Small;
    /// <summary>
    /// Identifies the running app so the small panel never shows it; set in the inspector, default
    /// TimeMachine.
    /// </summary>
    [SerializeField] private Apps MySelf = Apps.TimeMachine;
    /// <summary>
    /// Column names expected in the header row; GetList looks each one up by name, so the columns
    /// may come in any order.
    /// </summary>
    private readonly string Key_ImageIconURL = "ImageIconURL";
    private readonly string Key_AppName = "AppName";
    private readonly string Key_Description = "Description";
    private readonly string Key_iOSURL = "iOSURL";
    private readonly string Key_AndroidURL = "AndroidURL";
    private readonly string Key_ShowOrder = "ShowOrder";
    private readonly string Key_Description_Long = "Description_Long";

    /// <summary>
    /// Parsed rows; CreatePanel passes this same list to SetInfo, which sorts it in place by
    /// ShowOrder.
    /// </summary>
    private List<ADRenkeiInfo> ListInfo = new List<ADRenkeiInfo>();
    /// <summary>
    /// Icon sprites keyed by icon URL, not by cache file name.
    /// </summary>
    private Dictionary<string, Sprite> DicIconSprite = new Dictionary<string, Sprite>();
    /// <summary>
    /// Row count recorded after parsing; CheckEndLoading waits until the sprite count reaches it.
    /// </summary>
    private int ItemCount = 0;
    //アプリ一覧のアドレス
    public static string url = "https://d.gameportal.example/game/adrenkei/list";
    #endregion

    #region Properties
    /// <summary>
    /// Transform that Update attaches both panels under; while it is null neither panel is shown.
    /// </summary>
    public Transform Parent { get; set; }
    /// <summary>
    /// Static request flags set by other code; Update reads them every frame, showing a panel while
    /// its flag is true and hiding it while false.
    /// </summary>
    public static bool Panel_Active { get; set; }
    public static bool PanelSmall_Active { get; set; }
    /// <summary>
    /// Sibling placement is applied only when a panel moves under a new Parent; if First and Last
    /// are both set, Last wins because it runs second.
    /// </summary>
    public static bool Panel_SetFirst { get; set; }
    public static bool Panel_SetLast { get; set; }
    public static bool PanelSmall_SetFirst { get; set; }
    public static bool PanelSmall_SetLast { get; set; }
    /// <summary>
    /// Returns the existing instance, or creates a new GameObject carrying this component and keeps
    /// it across scene loads.
    /// </summary>
    public static ADRenkeiCR instance
    {
        get
        {
            if (MyInstance != null)
            {
                return MyInstance;
            }

            GameObject singleton = new GameObject("ADRenkeiCR");
            MyInstance = singleton.AddComponent<ADRenkeiCR>();
            DontDestroyOnLoad(MyInstance.gameObject);

            return MyInstance;
        }
    }
    #endregion

    #region PropertyInternal
    /// <summary>
    /// Builds the full panel the first time it is read after loading completes and returns null
    /// before that, so callers must null-check.
    /// </summary>
    private PanelADRenkeiCR Panel
    {
        get
        {
            if (_Panel != null)
            {
                return _Panel;
            }
            if (CheckEndLoading())
            {
                _Panel = CreatePanel(ListInfo, DicIconSprite);
                return _Panel;
            }

            return null;
        }
    }
    /// <summary>
    /// Same lazy pattern as Panel; the random app is picked once, when the small panel is first
    /// built.
    /// </summary>
    private PanelADRenkei_SmallCR PanelSmall
    {
        get
        {
            if (_PanelSmall != null)
            {
                return _PanelSmall;
            }
            if (CheckEndLoading())
            {
                _PanelSmall = CreatePanelSmall(ListInfo, DicIconSprite);
                return _PanelSmall;
            }

            return null;
        }
    }
    /// <summary>
    /// Only inspects the cached field, unlike Panel, so polling it never triggers panel creation.
    /// </summary>
    public bool PanelIsReady
    {
        get
        {
            if (_Panel != null)
            {
                return true;
            }

            return false;
        }
    }
    public bool PanelSmallIsReady
    {
        get
        {
            if (_PanelSmall != null)
            {
                return true;
            }

            return false;
        }
    }
    #endregion

    #region Variables
    // Singleton Instance.
    private static ADRenkeiCR MyInstance = null;
    private PanelADRenkeiCR _Panel = null;
    private PanelADRenkei_SmallCR _PanelSmall = null;
    #endregion

    #region UnityMethod
    /// <summary>
    /// Keeps the first instance, whether placed in a scene or created by the instance getter; any
    /// later copy destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (MyInstance == null)
        {
            MyInstance = this;
            DontDestroyOnLoad(MyInstance.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        Debug.Log(Application.temporaryCachePath);
        if (ListInfo == null)
        {
            ListInfo = new List<ADRenkeiInfo>();
        }

        if (ListInfo.Count > 0)
        {
            //すでに取得済み
            return;
        }
        StartCoroutine(GetList());
    }

    /// <summary>
    /// Polls the static flags instead of reacting to events, so setting Panel_Active takes effect
    /// on the next frame once Parent is set and loading is done.
    /// </summary>
    void Update()
    {
        //Panel
        if (Panel_Active)
        {
            // Reading Panel here can instantiate it, so the panel appears on the first frame after
            // every icon has loaded.
            if (Parent != null && Panel != null)
            {
                if (Panel.transform.parent != Parent)
                {
                    // Deactivates before reparenting so the move and sibling reordering happen
                    // while hidden; SetParent with false keeps the panel's local layout values
                    // rather than its world position.
                    Panel.gameObject.SetActive(false);
                    Panel.transform.SetParent(Parent, false);
                    if (Panel_SetFirst)
                    {
                        Panel.transform.SetAsFirstSibling();
                    }
                    if (Panel_SetLast)
                    {
                        Panel.transform.SetAsLastSibling();
                    }
                }
                // Runs every frame while the flag is set, so a panel deactivated elsewhere is
                // switched back on the next frame.
                Panel.gameObject.SetActive(true);
            }
        }
        else
        {
            // Hide only clears the Animator's Show flag, so the object stays active and Hide is
            // called again each frame until something such as SetActiveFalse_Self deactivates it.
            if (Panel != null && Panel.gameObject.activeSelf == true)
            {
                Panel.Hide();
            }

        }

        //Small
        if (PanelSmall_Active)
        {
            // Mirrors the Panel block for the small panel, with its own flags but the same Parent.
            if (Parent != null && PanelSmall != null)
            {
                if (PanelSmall.transform.parent != Parent)
                {
                    PanelSmall.gameObject.SetActive(false);
                    PanelSmall.transform.SetParent(Parent, false);
                    if (PanelSmall_SetFirst)
                    {
                        PanelSmall.transform.SetAsFirstSibling();
                    }
                    if (PanelSmall_SetLast)
                    {
                        PanelSmall.transform.SetAsLastSibling();
                    }
                }
                PanelSmall.gameObject.SetActive(true);
            }
        }
        else
        {
            if (PanelSmall != null && PanelSmall.gameObject.activeSelf == true)
            {
                PanelSmall.Hide();
            }
        }
    }
    #endregion

    #region Coroutine
    //アプリ一覧(タブ区切り、1行目は列名)を取得し、アイコンを読み込む
    private IEnumerator GetList()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            // On a network or HTTP error the list stays empty, ItemCount stays zero and no panel
            // is built; nothing retries.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                yield break;
            }
            // Splitting on newline and carriage return separately turns a CRLF break into an empty
            // entry, which RemoveEmptyEntries drops along with blank lines.
            string[] lines = www.downloadHandler.text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            // Each value is read from the index at which its column name appears here; e.g. a
            // header starting AppName, ShowOrder puts AppName at index 0 of every row.
            List<string> keys = new List<string>(lines[0].Split('\t'));
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Split('\t');
                ADRenkeiInfo info = new ADRenkeiInfo();
                info.ImageIconURL = values[keys.IndexOf(Key_ImageIconURL)];
                info.AppName = values[keys.IndexOf(Key_AppName)];
                info.Description = values[keys.IndexOf(Key_Description)];
                info.IosURL = values[keys.IndexOf(Key_iOSURL)];
                info.AndroidURL = values[keys.IndexOf(Key_AndroidURL)];
                // int.Parse throws on a non-numeric ShowOrder, which ends the coroutine with only
                // the rows parsed so far added.
                info.ShowOrder = int.Parse(values[keys.IndexOf(Key_ShowOrder)]);
                info.Description_Long = values[keys.IndexOf(Key_Description_Long)];
                ListInfo.Add(info);
            }
            // Set before any icon coroutine starts, so CheckEndLoading cannot pass against a
            // partial count.
            ItemCount = ListInfo.Count;
            //CreatePanelでListInfoが並び替えられるため、先に一覧を写す
            foreach (ADRenkeiInfo info in ListInfo.ToArray())
            {
                // The cache name is the URL's last path segment with a prefix, e.g. a URL ending
                // in /foo.png caches as ADRenkei_foo.png; a cache hit runs to completion inside
                // StartCoroutine, sorting the list mid-loop, hence the copy.
                StartCoroutine(GetImage(info.ImageIconURL, "ADRenkei_" + Path.GetFileName(info.ImageIconURL), DicIconSprite, false));
            }
        }
    }

    /// <summary>
    /// The cache-hit branch never yields, so it finishes within the StartCoroutine call; only the
    /// download branch waits across frames.
    /// </summary>
    private IEnumerator GetImage(string url, string fileName, Dictionary<string, Sprite> dic, bool forceUpdate)
    {
        //キャッシュ済みの場合は、キャッシュを読み込む
        if (File.Exists(Application.temporaryCachePath + "/" + fileName) && !forceUpdate)
        {
            Debug.Log("ADRenkei: File existed.Read From Local.");
            //キャッシュからファイルを読み込む
            Texture2D tmpTex2D = ReadPng(Application.temporaryCachePath + "/" + fileName);
            // Point filtering keeps icon pixels sharp when scaled; the zero pivot anchors the
            // sprite at its bottom-left corner.
            tmpTex2D.filterMode = FilterMode.Point;
            Sprite tmpSprite = Sprite.Create(tmpTex2D, new Rect(0, 0, tmpTex2D.width, tmpTex2D.height), Vector2.zero);
            //ADRenkeiInfoにSprite登録
            if (dic.ContainsKey(url))
            {
                // Removing first lets a repeated URL replace its sprite instead of throwing on a
                // duplicate key.
                dic.Remove(url);
            }
            dic.Add(url, tmpSprite);

            // Whichever icon arrives last builds the full panel; with 3 rows, the third sprite
            // brings the count to 3, equal to ItemCount.
            if (CheckEndLoading())
            {
                _Panel = CreatePanel(ListInfo, DicIconSprite);
            }
        }
        else
        {
            //キャッシュしていない場合は、ダウンロードする
            Debug.Log("ADRenkei: File not existed.Try to get from internet.");
            using (UnityWebRequest www = UnityWebRequestTexture.GetTexture(url))
            {
                yield return www.SendWebRequest();

                // A failed icon leaves the sprite count below ItemCount, so CheckEndLoading stays
                // false and neither panel is built.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    yield break;
                }
                else
                {
                    Debug.Log("ADRenkei: File read complete from internet.");
                    //取得したファイルをキャッシュする
                    Texture2D tmpTex2D = ((DownloadHandlerTexture)www.downloadHandler).texture;
                    // Re-encoded as PNG so that a later cache hit can read the width and height
                    // from the PNG header in ReadPng.
                    byte[] tmpBinary = tmpTex2D.EncodeToPNG();
                    //キャッシュ保存パス
                    string filePath = Application.temporaryCachePath + "/" + fileName;
                    File.WriteAllBytes(filePath, tmpBinary);
                    //ADRenkeiInfoにSprite登録
                    tmpTex2D.filterMode = FilterMode.Point;
                    Sprite tmpSprite = Sprite.Create(tmpTex2D, new Rect(0, 0, tmpTex2D.width, tmpTex2D.height), Vector2.zero);

                    if (dic.ContainsKey(url))
                    {
                        dic.Remove(url);
                    }
                    dic.Add(url, tmpSprite);

                    if (CheckEndLoading())
                    {
                        _Panel = CreatePanel(ListInfo, DicIconSprite);
                        PlayerPrefs.Save();
                    }
                }
            }

        }
    }
    #endregion

    #region Method
    /// <summary>
    /// SetInfo receives ListInfo itself, so its sort reorders the shared list.
    /// </summary>
    private PanelADRenkeiCR CreatePanel(List<ADRenkeiInfo> list, Dictionary<string, Sprite> dic)
    {
        PanelADRenkeiCR tmpObj = Instantiate(PrefabPanelADRenkeiCR);
        tmpObj.SetInfo(list, dic);
        return tmpObj;
    }

    private PanelADRenkei_SmallCR CreatePanelSmall(List<ADRenkeiInfo> list, Dictionary<string, Sprite> dic)
    {
        // The int overload of Random.Range excludes its upper bound, giving 0 to list.Count - 1;
        // this first pick is overwritten because the do block always runs.
        int rand = UnityEngine.Random.Range(0, list.Count);
        ADRenkeiInfo tmpInfo = list[rand];
        do
        {
            rand = UnityEngine.Random.Range(0, list.Count);
            tmpInfo = list[rand];
        } while (tmpInfo.AppName == dicApps[MySelf]);

        PanelADRenkei_SmallCR tmpObj = Instantiate(PrefabPanelADRenkeiCR_Small);
        //Icon Sprite 代入
        if (dic.ContainsKey(tmpInfo.ImageIconURL))
        {
            tmpObj.ImageIcon.sprite = dic[tmpInfo.ImageIconURL];
        }

        // Copied into locals so the click handler keeps this app's links.
        string iosURL = tmpInfo.IosURL;
        string androidURL = tmpInfo.AndroidURL;
        tmpObj.GetComponent<Button>().onClick.AddListener(() =>
        {
            // iPhone players open the iOS link; every other platform, the editor included, opens
            // the Android link.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL(iosURL);
            }
            else
            {
                Application.OpenURL(androidURL);
            }
        });

        return tmpObj;
    }


    /// <summary>
    /// Returns true once at least ItemCount sprites exist; the first check keeps it false before
    /// the list arrives, when both counts are zero.
    /// </summary>
    private bool CheckEndLoading()
    {
        if (DicIconSprite.Count <= 0 && ItemCount <= 0)
        {
            return false;
        }


        if (DicIconSprite.Count >= ItemCount)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region PNGWriteReadTextures
    /// <summary>
    /// Read From Png File.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private byte[] ReadPngFile(string path)
    {
        // Reads the whole file into memory; closing the reader also closes the underlying stream.
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader binaryReader = new BinaryReader(fileStream);
        //byte配列を返す
        byte[] values = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);

        binaryReader.Close();
        return values;
    }
    /// <summary>
    /// Read Png File 2 Texture2D.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private Texture2D ReadPng(string path)
    {
        //PNG -> byte
        byte[] readBinary = ReadPngFile(path);

        // A PNG stores width and height as big-endian 4-byte values at offsets 16 and 20, inside
        // the IHDR chunk; e.g. width bytes 00 00 01 00 accumulate 0, 0, 1, 256.
        int pos = 16; // width - 4byte pos:16
        int width = 0;
        for (int i = 0; i < 4; i++)
        {
            width = width * 256 + readBinary[pos++];
        }
        int height = 0;
        for (int i = 0; i < 4; i++)
        {
            height = height * 256 + readBinary[pos++];
        }

        //byte -> Texture2D
        Texture2D texture = new Texture2D(width, height);
        // Decodes the whole PNG byte array into the texture created with those dimensions.
        ImageConversion.LoadImage(texture, readBinary);

        return texture;
    }
    #endregion
}

/// <summary>
/// One row of the downloaded list.
/// </summary>
public class ADRenkeiInfo
{
    public string ImageIconURL = string.Empty;
    public string AppName = string.Empty;
    public string Description = string.Empty;
    public string Description_Long = string.Empty;
    public string IosURL = string.Empty;
    public string AndroidURL = string.Empty;
    /// <summary>
    /// Placeholder only; GetList overwrites it from each parsed row.
    /// </summary>
    public int ShowOrder = 999;

    /// <summary>
    /// Stamped with the local time at construction.
    /// </summary>
    public DateTime UpdateDateTime = DateTime.Now;
}
