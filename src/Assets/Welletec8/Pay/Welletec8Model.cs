using System;
using System.Text;
using UnityEngine;


#if UNITY_EDITOR
using UnityEditor;
#endif

//buy
[Serializable]
public class Welletec8PayModelOutput {
	public string success;
	public string message;
	public string produceid;
}
// price
[Serializable]
public class Welletec8PriceGet {
	public bool success;
	public string pujiatype;
	public string errors;
	public string value;
}
// restore
[Serializable]
public class Welletec8ReStoreGet {
	public bool success;
	public string pujiatype;
	public string errors;
	public string value;
}

//商品信息
[Serializable]
public class Welletec8Product {
	//商品ID
	public string purchaseID;
	//商品名称
	public string name;
	//是不是消耗型商品
	public bool isConsumable;
	public Welletec8Product(string id, string name = null, bool isCon = true) {
		this.purchaseID = id;
		if (name == null) {
			name = id;
		}
		this.name = name;
		this.isConsumable = isCon;
	}
}

[Serializable]
public class Welletec8SignBuy
{
	//签名信息内容
	public string signature;
	//是不是沙盒环境.BUY_RECEIPT_SANDBOX(沙箱)，BUY_RECEIPT_PRODUCT(正式版)。文档https://developer.apple.com/library/ios/documentation/NetworkingInternet/Conceptual/StoreKitGuide/VerifyingStoreReceipts/VerifyingStoreReceipts.html#//apple_ref/doc/uid/TP40008267-CH104-SW9 
	public string environment;
	//购买的ID
	public string pod;

	public static string Base64Encode(string message)
	{
	    byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(message);
	    return Convert.ToBase64String(bytes);
	}

	public static string Base64Decode(string message)
	{
	    byte[] bytes = Convert.FromBase64String(message);
	    return Encoding.GetEncoding("utf-8").GetString(bytes);
	}

	public static string Tosignature(string data)
	{
		return  data;
	}
}
