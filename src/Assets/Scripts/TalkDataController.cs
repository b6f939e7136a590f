/*
 * Downloads talk files that changed since the last check, parses them from CSV into talk ID → page
 * lists, and hands out random talks, removing each drawn ID from its pool. LoadFromInternet starts
 * the FetchTalkData coroutine. It passes each downloaded file to DataManager and then clears
 * _FetchIsDone, and the next Update parses the new files, merges them into the in-memory
 * dictionary, extends the draw pool and saves. GetRandomTalkData draws from the downloaded pool
 * first and then from the built-in talks of GetLocalTalkData, refilling both pools when both are
 * empty. DataManager, on the object named "GameController", holds the pools, the file name list
 * and the raw file texts, while _Status reports sync progress to pollers. The static instance
 * property creates a single instance lazily and keeps it across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Unity component reached through the static instance property; most methods find DataManager
/// lazily by searching for the "GameController" object when the cached reference is null.
/// </summary>
public class TalkDataController : MonoBehaviour {
	/// <summary>
	/// Column positions of one CSV row: talk ID, page text, and effect code as an integer. Count is
	/// not a column: its value 3 is the exact number of fields every row must have.
	/// </summary>
	private enum DataType{
		ID,
		Data,
		Event,

		Count
	}

	/// <summary>
	/// Only logs; the instance property creates the component through AddComponent rather than with
	/// new.
	/// </summary>
	private TalkDataController() {
		Debug.Log("TalkDataController Created.");	
	}

	/// <summary>
	/// A finalizer runs when the garbage collector reclaims the managed object, which is not tied
	/// to Unity destroying the component, so this log may appear late or not at all.
	/// </summary>
	~TalkDataController() {
		Debug.Log("TalkDataController Destroyed.");
	}

	/// <summary>
	/// Asks DataManager to reset its stored data, then empties the downloaded draw pool and the
	/// parsed dictionary. The pool is cleared without a null check, so it relies on Start or
	/// GetRandomTalkData having assigned it. The dictionary is left empty rather than null, so
	/// later draws do not rebuild it from DataManager's file list; it only gains entries again
	/// through the next sync's Update.
	/// </summary>
	public void ResetGrobalData() {
		if(_dataManager == null) {
			_dataManager = GameObject.Find("GameController").GetComponent<DataManager>();
		}
		_dataManager.ResetGrobalData();
		_ListTalkIDStock_Grobal.Clear();
		if(_DicGrobalTalkData != null) {
			_DicGrobalTalkData.Clear();
		}
	}

	/// <summary>
	/// Sync progress: Checking while the coroutine downloads, Performing while Update parses, then
	/// one Complete value. Stat_Nothing is the default before any sync because it is the first
	/// member.
	/// </summary>
	public enum Status{
		Stat_Nothing,
		Checking,
		Performing,
		Complete_Updated,
		Complete_Nothing,
		Complete_Error,
	}
	/// <summary>
	/// Public so other scripts can poll it. The coroutine sets Complete_Error on any failed
	/// request, and in that case Update never runs the processing step for that attempt.
	/// </summary>
	public Status _Status;
	/// <summary>
	/// Number of names in the server's list; Update starts processing once _FinishedFetchCount
	/// reaches it.
	/// </summary>
	private int _FileCount;
	private int _FinishedFetchCount;
	/// <summary>
	/// Names DataManager already knew plus newly downloaded names, without repeats; Update hands it
	/// to DataManager as the new file list.
	/// </summary>
	private List<string> _ListNewFileName;
	/// <summary>
	/// Raw text of each file downloaded in this sync, in download order; its Count decides whether
	/// Update reports Complete_Updated.
	/// </summary>
	private List<string> _ListNewFileData;
	/// <summary>
	/// Starts true so Update stays idle. The coroutine sets it false only after every file
	/// succeeded, and Update sets it back to true before processing, so the work runs once per
	/// sync.
	/// </summary>
	private bool _FetchIsDone = true;

	/// <summary>
	/// Caches DataManager and the two draw pools taken from it.
	/// </summary>
	void Start() {
		Debug.Log("TalkDataController Started.");
		GameObject _GameController = GameObject.Find("GameController");
		if(_GameController != null) {
			_dataManager = _GameController.GetComponent<DataManager>();
		}
		// The draw methods later write their pools back through DataManager's properties after
		// each change.
		_ListTalkIDStock_Grobal = _dataManager.ListTalkIDStock_Grobal;
		_ListTalkIDStock_Local = _dataManager.ListTalkIDStock_Local;
	}

	/// <summary>
	/// Polled every frame; the body does nothing until the coroutine has finished all downloads.
	/// </summary>
	void Update(){
		// Example: a list of 3 names sets _FileCount to 3; after three downloads
		// _FinishedFetchCount is 3, 3 <= 3 holds and the flag is false, so processing runs. With
		// an empty list both counts are 0 and the sync ends as Complete_Nothing.
		if(_FetchIsDone == false && _FileCount <= _FinishedFetchCount) {
			// Reset first so the next frame does not process the same sync again.
			_FetchIsDone = true;
			_Status = Status.Performing;
			// The result unless at least one file came down.
			Status _ResultStatus = Status.Complete_Nothing;
			Debug.Log("同期完了");
			Debug.Log("更新ファイル数 = " + _ListNewFileData.Count);
			if(_ListNewFileData.Count > 0) {
				_ResultStatus = Status.Complete_Updated;
				if(_dataManager == null) {
					_dataManager = GameObject.Find("GameController").GetComponent<DataManager>();
				}
				// Replaces DataManager's file list with the merged one, so CreateDicGrobalTalkData
				// reads these names from now on.
				_dataManager.TalkDataFileNameList = _ListNewFileName;
				// Built from the stored file list only when nothing has been parsed yet.
				if(_DicGrobalTalkData == null) {
					_DicGrobalTalkData = CreateDicGrobalTalkData();
				}
				foreach(var FileData in _ListNewFileData) {
					Dictionary<string, List<page>> _Dic = ConvertCsvToTalkData(FileData);
					// A file with a malformed row parses to null and is skipped whole, so none of
					// its talks reach the dictionary or the pool.
					if(_Dic == null) {
						continue;
					}
					// IDs already in the dictionary keep their existing pages; only new IDs are
					// added.
					_DicGrobalTalkData = MergeTalkData(ref _DicGrobalTalkData, ref _Dic);
					// Every ID in the parsed file is appended to the draw pool, including IDs
					// whose pages the merge kept from earlier data.
					foreach(var item in _Dic) {
						_ListTalkIDStock_Grobal.Add(item.Key);
					}
				}
				// Pool written back to DataManager before the save below.
				_dataManager.ListTalkIDStock_Grobal = _ListTalkIDStock_Grobal;
				Debug.Log("_DicGrobalTalkData.Count = " + _DicGrobalTalkData.Count);
				Debug.Log("_ListNewFileName.Count = " + _ListNewFileName.Count);
				Debug.Log("_ListTalkIDStock_Grobal.Count = " + _ListTalkIDStock_Grobal.Count);
			}
			// Runs on both the updated and the no-update paths. The final status is published only
			// after saving, so pollers see a Complete value once the data is stored.
			_dataManager.UpdateLastCheckedTime();
			_dataManager.DataSave();
			_Status = _ResultStatus;
		}
	}

	/// <summary>
	/// Copies the entries of DicB into DicA in place and returns DicA; the first value for a key
	/// wins. Example: DicA {x:[p1]} and DicB {x:[p2], y:[p3]} give DicA {x:[p1], y:[p3]}. The ref
	/// parameters are never reassigned here.
	/// </summary>
	private Dictionary<string, List<page>> MergeTalkData(ref Dictionary<string, List<page>> DicA, ref Dictionary<string, List<page>> DicB) {
		// A null DicB, such as a file that ConvertCsvToTalkData rejected, leaves DicA unchanged; a
		// null DicA is returned as null.
		if(DicA == null || DicB == null) {
			Debug.Log("MergeTalkData Dic is Null.");
			return DicA;
		}
		foreach(var item in DicB) {
			if(DicA.ContainsKey(item.Key)) {
				Debug.Log("DicA already has key = " + item.Key);
				continue;
			}
			DicA.Add(item.Key, item.Value);
		}
		return DicA;
	}

	/// <summary>
	/// Returns the pages of one talk. An ID is picked at random from the downloaded pool while it
	/// has entries, and otherwise from the local pool. Each drawn entry is removed and the pool
	/// written back to DataManager, so pooled talks are not drawn again until a refill. When both
	/// pools are empty it refills them and calls itself once more.
	/// </summary>
	public List<page> GetRandomTalkData() {
		if(_dataManager == null) {
			_dataManager = GameObject.Find("GameController").GetComponent<DataManager>();
		}
		// Lazily fills whichever caches Start did not set.
		if(_ListTalkIDStock_Grobal == null) {
			_ListTalkIDStock_Grobal = _dataManager.ListTalkIDStock_Grobal;
		}
		if(_ListTalkIDStock_Local == null) {
			_ListTalkIDStock_Local = _dataManager.ListTalkIDStock_Local;
		}
		// Built on first use from the file names DataManager already lists, so their talks are
		// usable without a new sync.
		if(_DicGrobalTalkData == null) {
			_DicGrobalTalkData = CreateDicGrobalTalkData();
		}
		if(_ListTalkIDStock_Grobal.Count > 0) {
			Debug.Log("Random from GrobalTalkData");
			// Unity's integer Random.Range excludes the upper bound: with 4 IDs the index is 0 to
			// 3.
			int _Index = Random.Range(0, _ListTalkIDStock_Grobal.Count);
			string _TalkID = _ListTalkIDStock_Grobal[_Index];
			Debug.Log("TalkID = " + _TalkID);
			List<page> _List;
			// The pool and the dictionary can disagree; a found key removes only that one pool
			// entry.
			if(_DicGrobalTalkData.ContainsKey(_TalkID)) {
				_List = _DicGrobalTalkData[_TalkID];
				_ListTalkIDStock_Grobal.RemoveAt(_Index);
			} else {
				Debug.LogWarning("_DicGrobalTalkData Key Not Found Key =" + _TalkID);
				_List = new List<page>();
				_List.Add(new page("呼啊啊啊啊……", EffectType.EV_Nothing));
				_ListTalkIDStock_Grobal.Clear();
			}
			_dataManager.ListTalkIDStock_Grobal = _ListTalkIDStock_Grobal;
			return _List;
		}
		if(_ListTalkIDStock_Local.Count > 0) {
			Debug.Log("Random from LocalTalkData");
			int _Index = Random.Range(0, _ListTalkIDStock_Local.Count);
			// The local pool holds integers that GetLocalTalkData casts to LocalTalkIndex.
			List<page> _List = GetLocalTalkData(_ListTalkIDStock_Local[_Index]);
			_ListTalkIDStock_Local.RemoveAt(_Index);
			_dataManager.ListTalkIDStock_Local = _ListTalkIDStock_Local;
			return _List;
		}
		// Both pools are empty: the downloaded pool is refilled with every loaded ID and the local
		// pool with every local index, then the draw is retried.
		Debug.Log("Random Data is Nothing.");
		foreach(var item in _DicGrobalTalkData) {
			_ListTalkIDStock_Grobal.Add(item.Key);
		}
		_dataManager.ListTalkIDStock_Grobal = _ListTalkIDStock_Grobal;
		// With LocalTalkDataCount = n the local pool becomes 0 through n−1.
		for(int i= 0; i < Constants.LocalTalkDataCount; i++) {
			_ListTalkIDStock_Local.Add(i);
		}
		_dataManager.ListTalkIDStock_Local = _ListTalkIDStock_Local;
		// The retry finds a non-empty pool as long as the dictionary has keys or
		// LocalTalkDataCount is positive.
		return GetRandomTalkData();
	}

	/// <summary>
	/// Rebuilds the dictionary from every file name DataManager lists by reading each file's stored
	/// text and parsing it. Because of the merge order, earlier files win duplicate IDs, and a file
	/// that fails parsing is skipped by MergeTalkData's null check. Requires _dataManager to be
	/// set, which both callers do first.
	/// </summary>
	private Dictionary<string,List<page>> CreateDicGrobalTalkData() {
		Dictionary<string,List<page>> _Dic = new Dictionary<string, List<page>>();
		List<string> _FileList = _dataManager.TalkDataFileNameList;
		foreach(string _FileName in _FileList) {
			string _Data = _dataManager.GetTalkDataOriginal(_FileName);
			Dictionary<string,List<page>> _DicWork = ConvertCsvToTalkData(_Data);
			_Dic = MergeTalkData(ref _Dic, ref _DicWork);
		}
		return _Dic;
	}

	/// <summary>
	/// Lazy singleton. The first access creates a new GameObject with this component, and Unity
	/// then calls Start on it. DontDestroyOnLoad on the component keeps its GameObject across scene
	/// loads. Only instances created here are stored in _myInstance.
	/// </summary>
	public static TalkDataController instance {
		get {
			if (_myInstance == null) {
				GameObject gm = new GameObject("TalkDataController");
				_myInstance = gm.AddComponent<TalkDataController>();
				DontDestroyOnLoad(_myInstance);
			}
			return _myInstance;
		}
	}
	private static TalkDataController _myInstance;
	/// <summary>
	/// Talk ID to ordered pages; null until first built.
	/// </summary>
	private Dictionary<string, List<page>> _DicGrobalTalkData;
	/// <summary>
	/// Draw pool of downloaded talk IDs; the same ID can be present more than once.
	/// </summary>
	private List<string> _ListTalkIDStock_Grobal;
	/// <summary>
	/// Draw pool of local talk indexes.
	/// </summary>
	private List<int> _ListTalkIDStock_Local;
	private DataManager _dataManager;
	// トークデータサーバーのアドレス
	public static string url = "https://d.gameportal.example/game/timemachine/talk";

	/// <summary>
	/// Parses CSV text into talk ID → pages. Each row is "ID,text,effect", and consecutive rows
	/// with the same ID form one talk. Example: rows "a,Hi,0", "a,Bye,0", "b,Yo,1" give
	/// {a:[Hi,Bye], b:[Yo]}. Empty text gives an empty dictionary; any row without exactly three
	/// fields makes the whole result null.
	/// </summary>
	private Dictionary<string, List<page>> ConvertCsvToTalkData(string Data) {
		Dictionary<string, List<page>> _Dic = new Dictionary<string, List<page>>();
		string _TalkID = string.Empty;
		List<page> _List = new List<page>();
		System.IO.StringReader reader = new System.IO.StringReader(Data);
		// Peek returns -1 once all text is consumed, and ReadLine strips line endings, so a single
		// trailing newline adds no extra row.
		while(reader.Peek() > -1) {
			string line = reader.ReadLine();
			// A plain split with no quoting. A comma inside the page text gives more than three
			// fields, and a blank line in the middle gives one field; either rejects the whole
			// file.
			string[] _CsvLine = line.Split(',');
			if(_CsvLine.Length != (int)DataType.Count) {
				Debug.LogError("不正なCSVデータです");
				return null;
			}
			string _ID = _CsvLine[(int)DataType.ID];
			// Starts a new group when the ID changes; the empty check also covers the first row.
			// Rows for one ID must be contiguous: an ID reappearing after another would call Add
			// with an existing key, which throws.
			if(_TalkID != _ID || _TalkID == string.Empty){
				// Skips the empty list that exists before the first row.
				if(_List.Count > 0) {
					_Dic.Add(_TalkID,_List);
				}
				_TalkID = _ID;
				_List = new List<page>();
			}
			string _Data = _CsvLine[(int)DataType.Data];
			// The effect column must hold an integer, otherwise int.Parse throws and the exception
			// leaves this method.
			EffectType _EffectType = (EffectType)int.Parse(_CsvLine[(int)DataType.Event]);
			_List.Add(new page(_Data, _EffectType));
		}
		// Stores the last group, which no ID change follows.
		if(_List.Count > 0) {
			_Dic.Add(_TalkID,_List);
		}
		return _Dic;
	}
	/// <summary>
	/// Applies the same row rules but returns only IDs, recording one each time the ID changes
	/// between neighbouring rows. Example: rows with IDs a, a, b, a give [a, b, a].
	/// </summary>
	private List<string> ConvertCsvToTalkIDList(string data) {
		List<string> _List = new List<string>();
		string _TalkID = string.Empty;
		System.IO.StringReader reader = new System.IO.StringReader(data);
		while(reader.Peek() > -1) {
			string line = reader.ReadLine();
			string[] _CsvLine = line.Split(',');
			if(_CsvLine.Length != (int)DataType.Count) {
				Debug.LogError("不正なCSVデータです");
				return null;
			}
			string _ID = _CsvLine[(int)DataType.ID];
			if(_TalkID != _ID || _TalkID == string.Empty){
				_TalkID = _ID;
				_List.Add(_TalkID);
			}
		}
		return _List;
	}

	/// <summary>
	/// Starts a sync: marks Checking, reads the last-checked time from DataManager, converts it to
	/// UTC and starts the coroutine. It returns at once; results arrive through _Status and Update.
	/// </summary>
	public void LoadFromInternet() {
		_Status = Status.Checking;
		if(_dataManager == null) {
			_dataManager = GameObject.Find("GameController").GetComponent<DataManager>();
		}
		System.DateTime _DateTime = _dataManager.LastCheckedTime;
		// ConvertTimeToUtc treats values of Local or Unspecified kind as local time and returns
		// Utc values unchanged.
		_DateTime = System.TimeZoneInfo.ConvertTimeToUtc(_DateTime);
		Debug.Log("LastCheckedTime(UTC) = " + _DateTime);
		StartCoroutine(FetchTalkData(_DateTime));
	}

	// 前回チェック以降に更新されたトークファイルを取得する
	private System.Collections.IEnumerator FetchTalkData(System.DateTime since) {
		// The since value is 14 digits: year, month, day, then hour in 24-hour form, minute and
		// second. The yield waits until the response arrives.
		UnityWebRequest _Request = UnityWebRequest.Get(url + "/list?since=" + since.ToString("yyyyMMddHHmmss"));
		yield return _Request.SendWebRequest();
		// On failure no lists are reset and _FetchIsDone stays true, so Update does nothing and
		// only the status reports the error.
		if(_Request.isNetworkError || _Request.isHttpError) {
			_Status = Status.Complete_Error;
			yield break;
		}
		// The response body holds one file name per line; splitting on both CR and LF with empty
		// entries removed handles LF and CRLF endings and blank lines.
		string[] _Names = _Request.downloadHandler.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
		// ファイル名リストは取得済みのものに追加する
		_ListNewFileName = new List<string>(_dataManager.TalkDataFileNameList);
		_ListNewFileData = new List<string>();
		// Counters reset before the downloads that Update compares them after.
		_FileCount = _Names.Length;
		_FinishedFetchCount = 0;
		// Files are fetched one at a time; each yield waits for the current request to finish.
		foreach(string _Name in _Names) {
			UnityWebRequest _File = UnityWebRequest.Get(url + "/files/" + _Name);
			yield return _File.SendWebRequest();
			// A failed file stops the loop. Files before it have already gone to
			// SetTalkDataOriginal, but Update never processes them in this attempt and
			// UpdateLastCheckedTime is not called.
			if(_File.isNetworkError || _File.isHttpError) {
				_Status = Status.Complete_Error;
				yield break;
			}
			// Raw text is stored under its name before any parsing, so CreateDicGrobalTalkData can
			// later read it by name.
			_dataManager.SetTalkDataOriginal(_Name, _File.downloadHandler.text);
			// The check keeps the name list free of repeats when a known file is downloaded again.
			if(!_ListNewFileName.Contains(_Name)) {
				_ListNewFileName.Add(_Name);
			}
			_ListNewFileData.Add(_File.downloadHandler.text);
			_FinishedFetchCount++;
		}
		// Reached only after every file succeeded; clearing the flag hands the processing to the
		// next Update.
		_FetchIsDone = false;
	}

	/// <summary>
	/// Built-in talks: casts the index to LocalTalkIndex and builds the matching list of pages, all
	/// with EV_Nothing.
	/// </summary>
	private List<page> GetLocalTalkData(int index) {
		List<page> _list = new List<page>();
		switch((LocalTalkIndex)index) {
			case LocalTalkIndex.i0:
				_list.Add(new page("哈……哈……", EffectType.EV_Nothing));
				_list.Add(new page("哈嚏——！", EffectType.EV_Nothing));
				_list.Add(new page("哈……好像是花粉症……", EffectType.EV_Nothing));
				_list.Add(new page("最近我老是被杉花粉袭击。昨天一下子出现了10只3米高的杉花粉……", EffectType.EV_Nothing));
				_list.Add(new page("哎？3米高的根本不是花粉？花粉小得肉眼看不见？", EffectType.EV_Nothing));
				_list.Add(new page("哦……对手那么小怎么打得到……祖宗的时代真糟糕……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i1:
				_list.Add(new page("嗯，啊，祖宗啊。", EffectType.EV_Nothing));
				_list.Add(new page("问我怎么了？不不，没什么。就被野生微波炉咬了一口。", EffectType.EV_Nothing));
				_list.Add(new page("哎？微波炉不会咬人？", EffectType.EV_Nothing));
				_list.Add(new page("哎……还有那样的微波炉……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i2:
				_list.Add(new page("昨天我看到一个好大的UFO。", EffectType.EV_Nothing));
				_list.Add(new page("UFO真好看。哎，祖宗没见过？是吗，我的时代几乎每天都能看见……", EffectType.EV_Nothing));
				_list.Add(new page("半年前还有一个落在了我面前呢。我听说宇宙人的肉会吃坏肚子，所以没吃。", EffectType.EV_Nothing));
				_list.Add(new page("哦，你想看……？我觉得没什么有意思的啦。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i3:
				_list.Add(new page("嘿，祖宗。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i4:
				_list.Add(new page("唉……我去上厕所，结果便器中爬出一个从未见过的人型异形，吓死我了……", EffectType.EV_Nothing));
				_list.Add(new page("哎？没事，我没受伤。我打倒它了。", EffectType.EV_Nothing));
				_list.Add(new page("只是……突然就不想上厕所了……", EffectType.EV_Nothing));
				_list.Add(new page("唉……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i5:
				_list.Add(new page("你是不是睡不着？", EffectType.EV_Nothing));
				_list.Add(new page("我？我睡得很好。在这个世界上，在意小事也没用。", EffectType.EV_Nothing));
				_list.Add(new page("该担心的是睡下之后还能不能起得了床。哈哈哈哈哈哈……", EffectType.EV_Nothing));
				_list.Add(new page("……笑不出来。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i6:
				_list.Add(new page("卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提……", EffectType.EV_Nothing));
				_list.Add(new page("啊，祖宗。听说卡巴提这种运动很好玩。", EffectType.EV_Nothing));
				_list.Add(new page("……哎，你没听过？骗人吧？真的吗？", EffectType.EV_Nothing));
				_list.Add(new page("奇怪……我小时候人都说“卡巴提是代表人类的运动”……原来不是？", EffectType.EV_Nothing));
				_list.Add(new page("还是算了。我会练习一下，以后随时都能玩卡巴提。虽然也没有其他人类了。", EffectType.EV_Nothing));
				_list.Add(new page("卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提卡巴提……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i7:
				_list.Add(new page("嗨，那边的天气怎么样？下了硫酸吗？", EffectType.EV_Nothing));
				// The \n escapes put line breaks inside a single page.
				_list.Add(new page("哎？\n\n不会下酸？……是吗。那放晴时也不会有异形溶解了……", EffectType.EV_Nothing));
				_list.Add(new page("我们这边今天也是大晴天。天空像血一样鲜红。", EffectType.EV_Nothing));
				_list.Add(new page("青空？那是什么？天空是蓝色的，好可怕……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i8:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("你真好啊，能穿普通的衣服。", EffectType.EV_Nothing));
				_list.Add(new page("我这件防护服已经穿了10年了。我都担心它是不是长在我身上了。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i9:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("哎？问我怎么吃饭？", EffectType.EV_Nothing));
				_list.Add(new page("那当然是……你懂的吧？别让我说啊，好丢人。", EffectType.EV_Nothing));
				_list.Add(new page("祖宗你真是下流……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i10:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("……哎，你问其他人类怎么了？", EffectType.EV_Nothing));
				_list.Add(new page("这个嘛，一开始我和爸妈一起生活，后来他们被异形杀了。", EffectType.EV_Nothing));
				_list.Add(new page("老爸很强的，空手就能打倒大厦……可当时的异形有400多条手臂，比大厦还大。", EffectType.EV_Nothing));
				_list.Add(new page("老妈是厉害的科学家，给我留下了这个时间机器。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i11:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("刚刚我看到一条好大的虫子。突然看到大的真吓人啊。", EffectType.EV_Nothing));
				_list.Add(new page("全长得有100米多。把大厦都扫倒了……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i12:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("对对，昨天我去了第一次去的废墟，拧了拧水龙头。", EffectType.EV_Nothing));
				_list.Add(new page("里面流出了好多橘黄色液体，吓坏我了。那是什么……肯定不是水。", EffectType.EV_Nothing));
				_list.Add(new page("有种清爽的香气……不过我没喝。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i13:
				_list.Add(new page("……哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("我一直在想啊。真的没有别的幸存者了吗？", EffectType.EV_Nothing));
				_list.Add(new page("我是有好几年都没看到其他人类了……不过既然我活下来了，有其他幸存者也不奇怪吧？", EffectType.EV_Nothing));
				_list.Add(new page("……不过想这些也没用。我也没工夫去找。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i14:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("很吉利吗？我们住的行星是圆的哦？", EffectType.EV_Nothing));
				_list.Add(new page("……哎，你说是常识？是哦，这在祖宗的时代也已经被查明了……", EffectType.EV_Nothing));
				_list.Add(new page("那你知道这件事吗？你们的时代说地球中心是岩浆，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("呵呵呵……其实不是的。地球中心其实……", EffectType.EV_Nothing));
				_list.Add(new page("……", EffectType.EV_Nothing));
				_list.Add(new page("还是不说了。我不想乱告诉你一些事，改变历史。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i15:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("最近我的超能力不太好用……", EffectType.EV_Nothing));
				_list.Add(new page("哎？不不，没什么大不了的啦。只是能用手刀切断金属，跳跃200米高……不是很平凡吗？", EffectType.EV_Nothing));
				_list.Add(new page("祖宗你不会用超能力？……真不方便……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i16:
				_list.Add(new page("哈……做了个怪梦。", EffectType.EV_Nothing));
				_list.Add(new page("梦见你跑到我的时代来的。", EffectType.EV_Nothing));
				_list.Add(new page("你真的穿成那样过来会死的。最好不要哦。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i17:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("要是有能开的车，就可以安全地出远门了。", EffectType.EV_Nothing));
				_list.Add(new page("你们的时代有很多车在天上飞吧？真好。", EffectType.EV_Nothing));
				_list.Add(new page("哎，车不会飞？……是吗。我以为车一开始就会飞的。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i18:
				_list.Add(new page("疼疼疼……", EffectType.EV_Nothing));
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("不，没什么。就被邮箱咬了一口。", EffectType.EV_Nothing));
				_list.Add(new page("我就不该把手指伸进去，想着会有什么东西……祖宗你也要小心邮筒哦。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i19:
				_list.Add(new page("祖宗，你还好吗？", EffectType.EV_Nothing));
				_list.Add(new page("我住的地方？这里……我也说不好是哪里。反正是某个废墟。我住在一个看起来很安全的废墟。", EffectType.EV_Nothing));
				_list.Add(new page("只要有地方睡，人在哪里都能生活。", EffectType.EV_Nothing));
				_list.Add(new page("还需要抗污染防护服和毒气面罩。没这个是会死人的。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i20:
				_list.Add(new page("嗯哒巴哒巴哒巴哒巴哒巴哒巴巴巴巴巴哒巴哒巴哒巴哒～", EffectType.EV_Nothing));
				_list.Add(new page("嗯！", EffectType.EV_Nothing));
				_list.Add(new page("哒！", EffectType.EV_Nothing));
				_list.Add(new page("吧！", EffectType.EV_Nothing));
				_list.Add(new page("哒！", EffectType.EV_Nothing));
				_list.Add(new page("吧～！", EffectType.EV_Nothing));
				_list.Add(new page("……唔哦……", EffectType.EV_Nothing));
				_list.Add(new page("……你在啊，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("……你问这是什么……我的原创歌曲啊。怎么？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i21:
				_list.Add(new page("每年得有那么一次。地底会传来很低沉的声音。", EffectType.EV_Nothing));
				_list.Add(new page("到底是什么声音呢哦？老爸说过“是地球在哭”……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i22:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("最近我睡相好像很差。", EffectType.EV_Nothing));
				_list.Add(new page("醒来发现自己在完全不认识的地方。发现外星人睡在旁边时，可把我吓坏了。这就是完事后吧。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i23:
				_list.Add(new page("祖宗的时代有那啥吧，武士，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("我知道的。工作失败就要切腹，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("……哎，没有武士，可是工作不顺利还是会自杀？为什么？", EffectType.EV_Nothing));
				_list.Add(new page("我就算不去切腹，一不小心也会死啊。会特地去杀死自己，真是和平的证明。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i24:
				_list.Add(new page("问我有没有祖宗变得有钱的信息？", EffectType.EV_Nothing));
				_list.Add(new page("怎么……你想知道那个？赛马的结果……或者彩票的中奖号码？", EffectType.EV_Nothing));
				_list.Add(new page("我不清楚有没有……哦，之前看到的小册子也许就是？", EffectType.EV_Nothing));
				_list.Add(new page("看，上面写着公元4582年的赛马记录呢。……不行吗？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i25:
				_list.Add(new page("哦，祖宗。……我正在做广播体操。", EffectType.EV_Nothing));
				_list.Add(new page("祖宗的时代也有吗？哦，原来那么久之前就有了……", EffectType.EV_Nothing));
				_list.Add(new page("顺便我最喜欢第452套广播体操。祖宗喜欢哪个？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i26:
				_list.Add(new page("背上好痒……", EffectType.EV_Nothing));
				_list.Add(new page("呜呜……背上好痒……背上有生命维持装置，没法随便抓抓……", EffectType.EV_Nothing));
				_list.Add(new page("呜呜……真的好痒……呜呜……脱了防护服吧……不，会死的……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i27:
				_list.Add(new page("祖宗也有烦恼吗？……是吗，哦……", EffectType.EV_Nothing));
				_list.Add(new page("我嘛，烦恼就是“不想死”吧。", EffectType.EV_Nothing));
				_list.Add(new page("有很多烦恼，某种意义上也是一种幸运哦。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i28:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("哎？哦哦。……人际关系有那么麻烦啊……哦。", EffectType.EV_Nothing));
				_list.Add(new page("我是不太懂。我也只和祖宗你有人际关系……", EffectType.EV_Nothing));
				_list.Add(new page("我也想为人际关系烦恼一回。祖宗也趁着人类还存在，好好品味一下吧。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i29:
				_list.Add(new page("辛苦了，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("……我的用法对吗？问候的时候是要说“辛苦了”，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("以前的人都很辛苦啊……真不得了。", EffectType.EV_Nothing));
				_list.Add(new page("我？我还好啊……就是被异形咬了几回，被喷了毒而已，并不累。", EffectType.EV_Nothing));
				_list.Add(new page("再说我又没死。没死就没什么问题。对吧？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i30:
				_list.Add(new page("哦，祖宗你也想用超能力？我来教你个简单的。", EffectType.EV_Nothing));
				_list.Add(new page("听好了，第一次使用超能力时，最重要的就是放松。深呼吸，放松全身……", EffectType.EV_Nothing));
				_list.Add(new page("然后在头脑里这样喊。“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”……", EffectType.EV_Nothing));
				_list.Add(new page("……看吧？刚刚时间稍微轮回了一下。你那是什么眼神。你觉得我是在开玩笑？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i31:
				_list.Add(new page("我说，祖宗你和别人吵过架吗？", EffectType.EV_Nothing));
				_list.Add(new page("……哦～你想，毕竟我都没有吵架的对象……", EffectType.EV_Nothing));
				_list.Add(new page("生存竞争的话，倒是每天都在和什么战斗。", EffectType.EV_Nothing));
				_list.Add(new page("不过有人可以打架是件好事啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i32:
				_list.Add(new page("祖宗的父母还在吗？", EffectType.EV_Nothing));
				_list.Add(new page("哦，是吗。我的父母？我的父母几年前被异形吃了。", EffectType.EV_Nothing));
				_list.Add(new page("父母总是突然就不在了。真头疼啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i33:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("哎，问我昨天在做什么？……嗯～做了什么呢？", EffectType.EV_Nothing));
				_list.Add(new page("非要说的话……昨天我也拼命活了下来！怎么，这还不够吗？有什么问题吗？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i34:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("唉……我刚刚被一只大虫子喷了一身……要是没有防护服我就死了。", EffectType.EV_Nothing));
				_list.Add(new page("那家伙突然袭击我，是有什么仇吗？突然对其他生物喷喷雾，太不讲理了吧？", EffectType.EV_Nothing));
				_list.Add(new page("……怎么了，祖宗？你不会对其他生物喷过喷雾吧？……怎么可能嘛。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i35:
				_list.Add(new page("昨天我看到了神。", EffectType.EV_Nothing));
				_list.Add(new page("哎，祖宗你的时代没有？身高100米左右，看到人类就会边哭边发射光束炮的那个。", EffectType.EV_Nothing));
				_list.Add(new page("是吗，没有当然是最好的。不知道那到底是什么。真可怕。", EffectType.EV_Nothing));
				_list.Add(new page("话说，神是什么意思？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i36:
				_list.Add(new page("zzzz……", EffectType.EV_Nothing));
				_list.Add(new page("zzzzzzz……", EffectType.EV_Nothing));
				_list.Add(new page("zzzzzzzzzz……", EffectType.EV_Nothing));
				_list.Add(new page("……哇！？", EffectType.EV_Nothing));
				_list.Add(new page("哦……我好像睡着了……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i37:
				_list.Add(new page("我又收集到了祖宗的时代使用的钱。", EffectType.EV_Nothing));
				_list.Add(new page("话说，祖宗的时代竟然觉得这种纸片和金属重要，真奇怪。", EffectType.EV_Nothing));
				_list.Add(new page("我不知道钱有多重要，总之我会多收集些。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i38:
				_list.Add(new page("今天好闷热……这种日子就想脱掉防护服。", EffectType.EV_Nothing));
				_list.Add(new page("祖宗真好啊。不用穿防护服，而且随时能喝水……好厉害的时代。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i39:
				_list.Add(new page("哦，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("你们时代的人会为健康跑步吧。", EffectType.EV_Nothing));
				_list.Add(new page("我？我可不会这么做。光是普通地过日子，就经常被异形追赶，四处奔跑。", EffectType.EV_Nothing));
				_list.Add(new page("被追上就要死了，所以只能拼命奔跑。多健康。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i40:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				_list.Add(new page("你的时代会做一些特地减少热量的食物？", EffectType.EV_Nothing));
				_list.Add(new page("我的时代需要拼命地摄取营养……根本没想过要减少热量。", EffectType.EV_Nothing));
				_list.Add(new page("不如说，要减少热量的话，为什么不干脆不吃东西呢……？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i41:
				_list.Add(new page("昨天我看到有个好像直升机一样的东西在天上飞。", EffectType.EV_Nothing));
				_list.Add(new page("……不过不可能有那种东西在飞啦……大概是幻觉？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i42:
				_list.Add(new page("小时候，我曾经遇到过一次家人以外的人类。", EffectType.EV_Nothing));
				_list.Add(new page("人家也和我们家一样是一家人，他们离开去寻找新天地……", EffectType.EV_Nothing));
				_list.Add(new page("说不定现在也在哪里活着呢。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i43:
				_list.Add(new page("今早难得地下了雪。", EffectType.EV_Nothing));
				_list.Add(new page("雪真有幻想气氛……发着淡淡的绿色光芒……不过不穿防护服就麻烦了……", EffectType.EV_Nothing));
				_list.Add(new page("哎？雪不会发光？只是白色的？", EffectType.EV_Nothing));
				_list.Add(new page("……这样的雪多没意思。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i44:
				_list.Add(new page("昨天我找到了地下防空洞。", EffectType.EV_Nothing));
				_list.Add(new page("不知是几千年前的防空洞，里面住着的也不是人而是异形。", EffectType.EV_Nothing));
				_list.Add(new page("……它们扑上来袭击我，我就打倒了它们，它们可能是人类的末路吧。虽然有6条手臂。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i45:
				_list.Add(new page("死去的老爸说，有很多人类舍弃了地球，逃到了太空。", EffectType.EV_Nothing));
				_list.Add(new page("不过所有太空船几年后都失去了联系……", EffectType.EV_Nothing));
				_list.Add(new page("好像太空船上比起食物问题，更多的是因为人类之间的纷争才遭殃的。人类真是太那啥了。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i46:
				_list.Add(new page("昨晚听到好响的爆炸声，我就去看了看。", EffectType.EV_Nothing));
				_list.Add(new page("结果只是陨石。3天就能见到1次。过去月亮没裂开，也没有这么多陨石，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("哎？我没说过……？是啊，月亮裂成两半了。我也想看看圆圆的月亮。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i47:
				_list.Add(new page("没有厕纸了，所以我去森林里拿。", EffectType.EV_Nothing));
				_list.Add(new page("今年是大丰收啊。森林里结满了色彩缤纷的厕纸。有些年头结不出太多，我得多采点……", EffectType.EV_Nothing));
				_list.Add(new page("厕纸真是自然的恩惠。", EffectType.EV_Nothing));
				_list.Add(new page("……怎么了，祖宗？看你一脸奇怪。我说了什么怪话……？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i48:
				_list.Add(new page("对对，我在这一带看到了怪东西。", EffectType.EV_Nothing));
				_list.Add(new page("一开始我还以为是人类。走近一看，是巨大的人形蚂蚱。", EffectType.EV_Nothing));
				_list.Add(new page("而且好像还在说话，虽然听不懂……那个是怎么回事呢，是进化了吗？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i49:
				_list.Add(new page("在祖宗的时代，黄金和宝石很有价值，对吗？", EffectType.EV_Nothing));
				_list.Add(new page("真神奇。有了那种东西也不能防酸雨，也不能打赢异形，也填不饱肚子……", EffectType.EV_Nothing));
				_list.Add(new page("祖宗你也想要吗？哎，现金更好？", EffectType.EV_Nothing));
				_list.Add(new page("那不只是纸片吗……古人真神奇。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i50:
				_list.Add(new page("祖宗你小时候也会玩“一二三木头人”吗？", EffectType.EV_Nothing));
				_list.Add(new page("哦，是吗。果然这个游戏很有历史啊。“一二三木头人”真好玩。", EffectType.EV_Nothing));
				_list.Add(new page("特别是鬼接近时，想到可能会被它扯断手脚时的恐怖……", EffectType.EV_Nothing));
				_list.Add(new page("……哎？……嗯、嗯……是哦，我知道的“一二三木头人”好像和你的不一样。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i51:
				_list.Add(new page("我小时候见过圣诞老人。", EffectType.EV_Nothing));
				_list.Add(new page("不不，我说真的。他乘着雪橇在天上飞呢。还有驯鹿呢。", EffectType.EV_Nothing));
				_list.Add(new page("他一边哭一边叫着“根本没有好孩子，根本没有好孩子”。", EffectType.EV_Nothing));
				_list.Add(new page("……嗯，世上都是好孩子也不会变成现在这样。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i52:
				_list.Add(new page("祖宗的时代没有恐龙？", EffectType.EV_Nothing));
				_list.Add(new page("哎？嗯，我的时代是有的。霸王龙啦，三角龙啦……有名的种类几乎都有。", EffectType.EV_Nothing));
				_list.Add(new page("我爸说过，不是活下来了，而是很久前克隆再生的恐龙归野了。", EffectType.EV_Nothing));
				_list.Add(new page("危险？不，它们不喷毒也不发射光束，和其他生物比起来要好一些。霸王龙的肉还很好吃呢。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i53:
				_list.Add(new page("见到祖宗之前，我连搞到水都要大费周章。", EffectType.EV_Nothing));
				_list.Add(new page("雨喝了就会死，挖井也可能被住在地下的大蚯蚓似的东西吃掉……", EffectType.EV_Nothing));
				_list.Add(new page("要么通过废墟挖掘古代净水器，要么去找水瓶里的饮用水。", EffectType.EV_Nothing));
				_list.Add(new page("总之，水是很重要的。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i54:
				_list.Add(new page("嗯，祖宗……你是不是累了？", EffectType.EV_Nothing));
				_list.Add(new page("是吗，那就好……别太勉强自己啊。我一旦累了，就会去休息。", EffectType.EV_Nothing));
				_list.Add(new page("累的时候可能会犯下失误，失误基本就会导致死亡……", EffectType.EV_Nothing));
				_list.Add(new page("或者说，要是你倒下了，谁来给我送东西？好了，别勉强自己了，歇着去吧。对吧？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i55:
				_list.Add(new page("祖宗你见过幽灵吗？", EffectType.EV_Nothing));
				_list.Add(new page("我？我没有。", EffectType.EV_Nothing));
				_list.Add(new page("要是有别的人类，就算是幽灵我也欢迎啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i56:
				_list.Add(new page("古代遗迹里保存了大量的漫画，我也看过。", EffectType.EV_Nothing));
				_list.Add(new page("古人真厉害。在格斗方面登峰造极可以用手发射光束，练习瑜伽就能学会喷火，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("我也想通过瑜伽传送，或者让手脚像橡胶一样伸长攻击敌人。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i57:
				_list.Add(new page("吓死我了……嗯，是祖宗啊。", EffectType.EV_Nothing));
				_list.Add(new page("不，没什么大不了的……就是碰到了蟑螂。我怕蟑螂。", EffectType.EV_Nothing));
				_list.Add(new page("是哦，在你的时代他们也很讨人厌啊……我想也是。它们太凶暴了。", EffectType.EV_Nothing));
				_list.Add(new page("能轻松粉碎水泥墙壁，还会吐出光是碰上就会被分解到分子级别的溶解液，打碎头部也会再生……", EffectType.EV_Nothing));
				_list.Add(new page("……嗯，怎么了祖宗？说的是蟑螂吧？不是？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i58:
				_list.Add(new page("嗨，祖宗。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i59:
				_list.Add(new page("大蒜好厉害啊。祖宗的时代的人也喜欢吗？", EffectType.EV_Nothing));
				_list.Add(new page("最厉害的就是能增长力量吧。尽管只是暂时的，可是吃了大蒜就能单手举起2吨卡车，大蒜真的好厉害啊。", EffectType.EV_Nothing));
				_list.Add(new page("但是嘴会变臭……嗯？反正没有别的人类，好像也不用在意？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i60:
				_list.Add(new page("祖宗，过去的人都努力想变瘦是吗？叫什么来着，减肥？", EffectType.EV_Nothing));
				_list.Add(new page("好厉害啊。我都没见过那么多食物，到吃到发胖的程度……得努力才能瘦下来，说明有好多的食物吧？真好。", EffectType.EV_Nothing));
				_list.Add(new page("我肯定会吃到满意。吃到撑死。", EffectType.EV_Nothing));
				_list.Add(new page("毕竟死了就没的吃了。也没保证明天也能吃到，趁着有的吃时得使劲儿吃才行。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i61:
				_list.Add(new page("祖宗，你的时代夜空中还有月亮对吗……", EffectType.EV_Nothing));
				_list.Add(new page("哎？我的时代是没有月亮的。我没说过？", EffectType.EV_Nothing));
				_list.Add(new page("对，是在距离现在3000年前。当时在月球巨大都市中，生产纸巾的工厂……", EffectType.EV_Nothing));
				_list.Add(new page("……不，还是不说了。有些事情还是不知道的好。一定是这样。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i62:
				_list.Add(new page("今天风太大，真头疼。", EffectType.EV_Nothing));
				_list.Add(new page("我就稍微出趟门，就两次被吹上天。地上的建筑物像豆子一样小。", EffectType.EV_Nothing));
				_list.Add(new page("哎？不，我没受伤。我落地时有采取减震动作的。减震动作真的很重要。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i63:
				_list.Add(new page("有的生物会模拟成自动售货机的样子。", EffectType.EV_Nothing));
				_list.Add(new page("人总是会想着“也许还有饮料”把手伸进去看看。然后就会被吃掉。", EffectType.EV_Nothing));
				_list.Add(new page("但是它们挺蠢的，仔细一看商品全都是红豆年糕……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i64:
				_list.Add(new page("我小时候养过狗。", EffectType.EV_Nothing));
				_list.Add(new page("我教了它好多，“握手”啦，“坐下”啦……", EffectType.EV_Nothing));
				_list.Add(new page("最后它学会用眼睛发射光束，仔细一想它有4只眼睛6条腿……可还是好可爱啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i65:
				_list.Add(new page("在祖宗的时代，还会种能吃的植物，对吧？叫什么来着，农业？", EffectType.EV_Nothing));
				_list.Add(new page("其实我也试过……不过真难啊。", EffectType.EV_Nothing));
				_list.Add(new page("特别是快要收获时，它们就会喷出毒气，或者用藤蔓试图绞死我，对吧……？真是大意不得。", EffectType.EV_Nothing));
				_list.Add(new page("对付生物是最困难的啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i66:
				_list.Add(new page("今天好热。太阳太强了。", EffectType.EV_Nothing));
				_list.Add(new page("太阳火活动的时候，要是没及时躲进阴影里，一瞬间就会被烤成焦炭……", EffectType.EV_Nothing));
				_list.Add(new page("祖宗的时代有个叫“防晒霜”的东西，对吗？那东西能防御到1000度吗？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i67:
				_list.Add(new page("……你有什么烦恼吗？可以说给我听。", EffectType.EV_Nothing));
				_list.Add(new page("你在烦恼什么？", EffectType.EV_Nothing));
				_list.Add(new page("被全身都是强酸的怪物追了？", EffectType.EV_Nothing));
				_list.Add(new page("喝了看似安全的水，屁股上却长出了手臂，花好大力气才切掉？", EffectType.EV_Nothing));
				_list.Add(new page("想和人说话，可是世上没有别的活人？", EffectType.EV_Nothing));
				_list.Add(new page("……唔，这是我的烦恼来着。最后一个已经解决了。", EffectType.EV_Nothing));
				_list.Add(new page("……那祖宗的烦恼是什么？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i68:
				_list.Add(new page("嗯，想听听未来生物的事？", EffectType.EV_Nothing));
				_list.Add(new page("是吗……对祖宗来说，未来生物很神奇啊。", EffectType.EV_Nothing));
				_list.Add(new page("对我来说，过去的生物更神奇就是了。大部分生物都不会发射光束，也不会吐酸，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("昨天我遇上一头好像没长毛的大熊似的东西。它实在太大了，吓我一跳。", EffectType.EV_Nothing));
				_list.Add(new page("而且那家伙还会用超能力攻击。毕竟光是身体大也没用。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i69:
				_list.Add(new page("祖宗的时代有个叫橡皮的方便道具，对吗？", EffectType.EV_Nothing));
				_list.Add(new page("好厉害啊。能只把纸上写的字擦掉……这技术超厉害。", EffectType.EV_Nothing));
				_list.Add(new page("使用我的时代的消除东西的道具，几乎都会连当场的空间一起消灭。太不方便了。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i70:
				_list.Add(new page("祖宗你坐过飞机吗？对对，飞机。", EffectType.EV_Nothing));
				_list.Add(new page("……哦，是吗。我好像坐飞机。能自由地在天上飞，多浪漫啊。", EffectType.EV_Nothing));
				_list.Add(new page("在我的时代，飞机看到会动的东西就会攻击。我想看看老实的飞机。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i71:
				_list.Add(new page("我找到巧克力了。", EffectType.EV_Nothing));
				_list.Add(new page("我很想吃掉，可是已经变成化石了。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i72:
				_list.Add(new page("祖宗的时代怎么样我不知道，过去有段时间曾经由机器人送货。", EffectType.EV_Nothing));
				_list.Add(new page("现在偶尔还能看到送货的机器人。收货人已经不在了，它们大概重复送了几百年吧。", EffectType.EV_Nothing));
				_list.Add(new page("我试着抢了它们的行李，里面是……你猜猜是什么？", EffectType.EV_Nothing));
				_list.Add(new page("呵呵……是色色的杂志。让我不知道该说什么好。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i73:
				_list.Add(new page("嗯，祖宗也想用超能力，对吧？", EffectType.EV_Nothing));
				_list.Add(new page("那我们练习一下。跟着我深呼吸……使意识变得敏锐，然后在心中念。", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”", EffectType.EV_Nothing));
				_list.Add(new page("“！流倒间时”", EffectType.EV_Nothing));
				_list.Add(new page("。念中心在后然，锐敏得变识意使……吸呼深我着跟。下一习学们我那", EffectType.EV_Nothing));
				_list.Add(new page("“时间倒流！”", EffectType.EV_Nothing));
				_list.Add(new page("……成功了吗？", EffectType.EV_Nothing));
				_list.Add(new page("哎？你那是什么表情……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i74:
				_list.Add(new page("说起来，祖宗的时代会喝乙醇对吗？叫“酒”来着？", EffectType.EV_Nothing));
				_list.Add(new page("我的时代没这东西……“喝醉”是什么感觉？会很开心吗？还是会很难过？", EffectType.EV_Nothing));
				_list.Add(new page("古人会特地去喝水以外的东西……估计很美味吧。", EffectType.EV_Nothing));
				_list.Add(new page("哎？不不，我就算了。即使是很短的一段时间，失去判断力也可能导致死亡。", EffectType.EV_Nothing));
				_list.Add(new page("能喝酒说不定是很和平的证明呢。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i75:
				_list.Add(new page("昨天我看到了一大群外星人。", EffectType.EV_Nothing));
				_list.Add(new page("你问他们来干什么？不知道。和他们语言不通，接近还会被可疑的光照射。", EffectType.EV_Nothing));
				_list.Add(new page("一个外星人拿着小棋子，好像在给其他外星人带路……他们在干什么啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i76:
				_list.Add(new page("之前我曾经被西瓜追赶得跑来跑去。", EffectType.EV_Nothing));
				_list.Add(new page("它拿着棍子一样的东西，好像想砸碎我的头……不知道为什么，还蒙着眼。", EffectType.EV_Nothing));
				_list.Add(new page("祖宗，你们对西瓜做了什么惹来怨恨的事吗？不会是想把它们砸开过吧。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i77:
				_list.Add(new page("遇到祖宗之前，我经常和墙上的印子说话。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i78:
				_list.Add(new page("祖宗你啊，也很重视健康吧？", EffectType.EV_Nothing));
				_list.Add(new page("古人好像都很在意“怎样才能长命百岁”。", EffectType.EV_Nothing));
				_list.Add(new page("我？我嘛……我都不知道能不能活过明天。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i79:
				_list.Add(new page("我爸说过，就算小脚趾撞到柜子角，只要平时就有锻炼小脚趾，就能战胜柜子。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i80:
				_list.Add(new page("祖宗你也会听音乐？", EffectType.EV_Nothing));
				_list.Add(new page("哦，是吗……我完全不听……现在没有演奏音乐的人，也没有播放器。", EffectType.EV_Nothing));
				_list.Add(new page("但是偶尔会看到异形聚集在一起，对着天空一起鸣叫。", EffectType.EV_Nothing));
				_list.Add(new page("那也是一种音乐吧。也想给祖宗听听。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i81:
				_list.Add(new page("说起来我听说过。", EffectType.EV_Nothing));
				_list.Add(new page("祖宗的时代每年有个叫“节分”的可怕战争，对吗？", EffectType.EV_Nothing));
				_list.Add(new page("要赌上性命赶走叫“鬼”的可怕怪物，是不是？真可怕。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i82:
				_list.Add(new page("在祖宗的时代，做了坏事会被警察抓对吧？", EffectType.EV_Nothing));
				_list.Add(new page("哼哼！我的时代也有警察！不过是已经没了管理者的维持治安的机器人……", EffectType.EV_Nothing));
				_list.Add(new page("要是被抓了，就永远没法离开拘留所了，可得小心啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i83:
				_list.Add(new page("哎？无事可做是坏事？", EffectType.EV_Nothing));
				_list.Add(new page("是吗，祖宗的时代的人是这么想的啊……我的时代就不是了。", EffectType.EV_Nothing));
				_list.Add(new page("平时都很忙的人会被当成做事不得要领，不够从容，被人看不起。", EffectType.EV_Nothing));
				_list.Add(new page("我要是一直无事可做，可能会死。趁着能闲着的时候得多闲一会儿。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i84:
				_list.Add(new page("我一直很在意，我可能把衬衫穿反了。", EffectType.EV_Nothing));
				_list.Add(new page("不过也不能把防护服脱掉……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i85:
				_list.Add(new page("我的特技？大概是站着睡觉。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i86:
				_list.Add(new page("祖宗的时代已经有网络了吧。", EffectType.EV_Nothing));
				_list.Add(new page("我的时代也还是有的。据说以前一切都是被网络连接起来的……", EffectType.EV_Nothing));
				_list.Add(new page("现在已经没有可以连接的人类了。真寂寞。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i87:
				_list.Add(new page("啊，今天也活下来了。", EffectType.EV_Nothing));
				_list.Add(new page("虽然发生了许多事。但是只要活着就不重要了吧。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i88:
				_list.Add(new page("听说过去的人总是打仗。", EffectType.EV_Nothing));
				_list.Add(new page("我很羡慕。不不，不是羡慕战争，而是羡慕有那么多人。", EffectType.EV_Nothing));
				_list.Add(new page("像我这么孤独，就算再讨厌某个人，也不会想杀了他。毕竟连人都没有。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i89:
				_list.Add(new page("嗯？怎么了，祖宗？", EffectType.EV_Nothing));
				_list.Add(new page("哦……是吗。祖宗也有讨厌的人吗？", EffectType.EV_Nothing));
				_list.Add(new page("我不是很懂人际关系的事……这里也没有别的人类……", EffectType.EV_Nothing));
				_list.Add(new page("但是，怎么说呢。光是有讨厌的人就很厉害啊。说明人生很丰富。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i90:
				_list.Add(new page("幽灵怎么可能存在呢……不科学。", EffectType.EV_Nothing));
				_list.Add(new page("不过外星人是有的。这一带经常能见到。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i92:
				_list.Add(new page("还想说今天身体很轻巧，原来是重力变弱了。", EffectType.EV_Nothing));
				_list.Add(new page("这种天气就很麻烦。难得设置的防护墙也不知道飞到哪里去了……", EffectType.EV_Nothing));
				_list.Add(new page("哎？重力异常和天气没关系？", EffectType.EV_Nothing));
				_list.Add(new page("……不不，不该的。发生频率和下雨差不多啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i93:
				_list.Add(new page("在我出生300年前，世界上好像流行过僵尸。", EffectType.EV_Nothing));
				_list.Add(new page("据说全人类都成了僵尸，无处可逃，仿佛地狱一样……", EffectType.EV_Nothing));
				_list.Add(new page("……", EffectType.EV_Nothing));
				_list.Add(new page("多好啊，虽然腐烂了，可还是有那么多人类……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i94:
				_list.Add(new page("祖宗玩过邦球吗？邦球。", EffectType.EV_Nothing));
				_list.Add(new page("……哎？嗯，对对，棒球。哦……是吗。", EffectType.EV_Nothing));
				_list.Add(new page("听说扔出去的球会突然消失，对吧？虽然不太明白，可是好厉害啊。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i95:
				_list.Add(new page("祖宗的时代有一种超能力者战斗的运动，叫网球。", EffectType.EV_Nothing));
				_list.Add(new page("哎？不是超能力者……？是吗……？", EffectType.EV_Nothing));
				_list.Add(new page("不是会打裁判也看不见的超速球，球速太快把球网也烧掉？不是？", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i96:
				_list.Add(new page("哎？你想了解我爸？", EffectType.EV_Nothing));
				_list.Add(new page("嗯……反正他特别的强。可以空手破坏大厦，可以扛着家搬走。", EffectType.EV_Nothing));
				_list.Add(new page("是个很温柔的……好爸爸。", EffectType.EV_Nothing));
				_list.Add(new page("脸？脸我就没见过了。他总穿着防护服。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i97:
				_list.Add(new page("听说在祖宗的时代，每个人都得花力气记住别人的面孔和名字。", EffectType.EV_Nothing));
				_list.Add(new page("哎？不，我并没有……毕竟都没有其他人类……", EffectType.EV_Nothing));
				_list.Add(new page("听说不久前的时代，就算不记住名字，光看外表就会显示出对方的信息。", EffectType.EV_Nothing));
				_list.Add(new page("真方便……不过我还是想被祖宗你记住。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i98:
				_list.Add(new page("海很宽广啊。祖宗也喜欢大海吗？", EffectType.EV_Nothing));
				_list.Add(new page("哦，是吗。海有潮水的味道，是蓝色的。祖宗的时代天空也是蓝色的，蓝色的东西真多啊。", EffectType.EV_Nothing));
				_list.Add(new page("在我的时代，海是酸的味道，黄色的。", EffectType.EV_Nothing));
				_list.Add(new page("不小心进去就要熔解了，还有很多没见过的巨大生物，需要多加小心。", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i99:
				_list.Add(new page("在祖宗的时代，世界被分割成许多小的“国家”单位对吗？", EffectType.EV_Nothing));
				_list.Add(new page("我的时代没有这样的区分，所以很难理解。", EffectType.EV_Nothing));
				_list.Add(new page("一个“国家”的人不一定是一个种族或人种吧。只要住在一起就可以？", EffectType.EV_Nothing));
				_list.Add(new page("哎？不住在一起也可以？那会按照出生地定下“国家”？", EffectType.EV_Nothing));
				_list.Add(new page("哎？中途也有可能改变“国家”？那国家到底是什么？……好复杂……", EffectType.EV_Nothing));
				break;
			case LocalTalkIndex.i100:
				_list.Add(new page("祖宗的时代已经发生过那个了吧。就是“帕那可贝现象”……", EffectType.EV_Nothing));
				_list.Add(new page("哎？你没听过“帕那可贝现象”……？糟糕！", EffectType.EV_Nothing));
				_list.Add(new page("……抱歉，刚刚的你就假装没听见吧。拜托了。", EffectType.EV_Nothing));
				_list.Add(new page("……那“皮奇莫拉努症候群”也是那之后才要流行了……", EffectType.EV_Nothing));
				_list.Add(new page("嗯？不不，没什么。没什么。嗯，真的没什么。", EffectType.EV_Nothing));
				break;
			// Any index with no matching case above lands here and yields a single default page.
			default:
				_list.Add(new page("呼啊啊啊啊……", EffectType.EV_Nothing));
				break;
		}
		// A new list is built on each call.
		return _list;
		
	}
}
