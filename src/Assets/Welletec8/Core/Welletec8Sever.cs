/*
 * Sends per-user save, load and delete requests as form POSTs to a remote server and reports
 * results through callbacks. Each request carries the uid and a token computed as the MD5 of the
 * uid plus a fixed suffix, and the save body is Base64 encoded. The send methods run as coroutines
 * on the singleton MonoBehaviour, so the instance must be active for callbacks to fire.
 */
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using Welletec.Singleton;

public class Welletec8Sever : SingletonMono<Welletec8Sever> {

	/// <summary>
	/// Hashes the UTF-8 bytes of msg and writes each of the 16 digest bytes as two lowercase hex
	/// digits; for example 0x0A gives "a", padded to "0a", for 32 characters in all.
	/// </summary>
	public static string GetMD5(string msg)
	{
		
		MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider(); 

        byte[] data = System.Text.Encoding.UTF8.GetBytes(msg); //将字符编码为一个字节序列
        byte[] md5Data = md5Hasher.ComputeHash(data, 0, data.Length); //计算data字节数组的哈希值
        md5Hasher.Clear();
        string destString = string.Empty;
        for (int i = 0; i < md5Data.Length; i++) //通过使用循环，将字节类型的MD5值转换为字符串类型的MD5值
        {
            destString += System.Convert.ToString(md5Data[i], 16).PadLeft(2, '0');
        }
        destString = destString.PadLeft(32, '0');

		return destString;
	}
	/// <summary>
	/// UTF-8 bytes, then Base64, so arbitrary JSON travels as one plain form field.
	/// </summary>
	public static string Base64Encode(string message) {
		byte[] bytes =
			System.Text.Encoding.GetEncoding("utf-8").GetBytes(message);
		return System.Convert.ToBase64String(bytes);
	}
	public static string url="https://d.gameportal.example/game/sharehouse";
   
	public static string saveurl="/apis/userSave/";
   
	public static string loadpresurl="/apis/userLoadpres/";
	private static string loadurl="/apis/userLoad/";
	private static string delurl="/apis/userDel/";
	/// <summary>
	/// A null url uses the base url plus saveurl; the callback receives the server's response text,
	/// or "fail" on a request error.
	/// </summary>
	internal void SaveData(string uid, string json, System.Action<string> p,string url=null)
	{
		if (url == null) url = Welletec8Sever.url + saveurl;

		UnityEngine.Debug.Log("welletec8 save data  " + uid + "  " + json);
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("json", Base64Encode(json));
		form.AddField("uid", uid);
		form.AddField("token", GetMD5(uid + "www.gameportal.example"));
		StartCoroutine(SendSave(url, form, p));
	}

	internal void LoadData(string uid, System.Action<string,string> p,string url=null)
	{
		if (url == null) url = Welletec8Sever.url + loadurl;

		UnityEngine.Debug.Log("welletec8 load data  " + uid);
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("uid", uid);
		form.AddField("token", GetMD5(uid + "www.gameportal.example"));
		StartCoroutine(SendLoad(url, form, p));
	}
	internal void DelData(string uid,string key, System.Action<string> p,string url=null)
	{
		if (url == null) url = Welletec8Sever.url + delurl;

		UnityEngine.Debug.Log("welletec8 delete data  " + uid+"  "+key);
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The pres field is sent only for a non-empty key; otherwise the request holds just uid
		// and token.
		if(!string.IsNullOrEmpty(key))form.AddField("pres", key);
		form.AddField("uid", uid);
		form.AddField("token", GetMD5(uid + "www.gameportal.example"));
		StartCoroutine(SendDel(url, form, p));
	}

	private IEnumerator SendDel(string url, UnityEngine.WWWForm _wForm, System.Action<string> p) {
		UnityEngine.WWW postData = new UnityEngine.WWW(url, _wForm);
		yield return postData;

		if (postData.error != null) {
			p("fail");
		} else {
			p(postData.text);
		}
	}
	private IEnumerator SendSave(string url, UnityEngine.WWWForm _wForm, System.Action<string> p) {
		UnityEngine.WWW postData = new UnityEngine.WWW(url, _wForm);
		yield return postData;

		if (postData.error != null) {
			p("fail");
		} else {
			p(postData.text);
		}
	}
	/// <summary>
	/// Unlike the other two senders, the callback gets a status plus body: "success" with the
	/// response text, or "fail" with an empty string.
	/// </summary>
	private IEnumerator SendLoad(string url, UnityEngine.WWWForm _wForm, System.Action<string,string> p) {
		UnityEngine.WWW postData = new UnityEngine.WWW(url, _wForm);
		yield return postData;

		if (postData.error != null) {
			p("fail",string.Empty);
		} else {
			p("success",postData.text);
		}
	}
}
