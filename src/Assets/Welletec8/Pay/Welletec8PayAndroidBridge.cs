/*
 * Sends purchase, price-table and restore requests to methods on the current Android activity and
 * turns the activity's replies into C# values for stored callbacks. Start renames the GameObject
 * so native replies reach the three SendToAndroid methods. The overloads that take a callback
 * register it only when non-null, replace a null pack with the one in Welletec8CoreModel.data,
 * then forward to the one-argument request.
 */
using Welletec.Singleton;
using UnityEngine;
using System;

public class Welletec8PayAndroidBridge : SingletonMono<Welletec8PayAndroidBridge>
{
    private System.Action<Welletec8PayModelOutput> buyMessageCallBack;
    private System.Action<Welletec8MapData> priceMessageCallBack;
    private System.Action<string> storeMessageCallBack;

    // Use this for initialization
    void Start()
    {
        // Native code must address replies to this exact GameObject name.
        name = "welletec8androidtounitypay";
    }

    public void setBuyMessageCallBack(System.Action<Welletec8PayModelOutput> buyMessageCallBack)
    {
        this.buyMessageCallBack = buyMessageCallBack;
    }

    public void setPriceMessageCallBack(System.Action<Welletec8MapData> priceMessageCallBack)
    {
        this.priceMessageCallBack = priceMessageCallBack;
    }

    public void setStoreMessageCallBack(System.Action<string> storeMessageCallBack)
    {
        this.storeMessageCallBack = storeMessageCallBack;
    }

    public void SendToAndroidBuyMessage(string message)
    {
        Debug.Log("welletec8 getbuymessage " + message);
        // JsonUtility fills only matching public fields, so unknown keys are ignored and missing
        // ones keep their defaults.
        Welletec8PayModelOutput info = JsonUtility.FromJson<Welletec8PayModelOutput>(message);
        if (buyMessageCallBack != null)
        {
            buyMessageCallBack(info);
        }
    }

    public void SendToAndroidPriceMessage(string message)
    {
        Debug.Log("welletec8 getprice " + message);
        Welletec8PriceGet info = JsonUtility.FromJson<Welletec8PriceGet>(message);
        // When success is false the callback is not called at all.
        if (info.success == true)
        {
            // JsonUtility cannot parse a bare JSON array, so the array in value is wrapped as an
            // object with a maplist field, e.g. [ {...} ] becomes {"maplist":[ {...} ]}.
            Welletec8MapData mapInfo = JsonUtility.FromJson<Welletec8MapData>("{\"maplist\":" + info.value + "}");
            if (priceMessageCallBack != null)
            {
                priceMessageCallBack(mapInfo);
            }
        }
    }

    public void SendToAndroidRestoreMessage(string message)
    {
        Debug.Log("welletec8 getstore " + message);
        // The restore reply is passed on as raw text, unparsed.
        if (storeMessageCallBack != null)
        {
            storeMessageCallBack(message);
        }
    }

	public void DoPurchase(Welletec8Product product, Action<Welletec8PayModelOutput> buyMessageCallBack) {
		if (buyMessageCallBack != null) {
			setBuyMessageCallBack(buyMessageCallBack);
		}
		DoPurchase(product);
	}
	public void GetPriceTable(string pack, Action<Welletec8MapData> priceMessageCallBack) {
		if(pack == null)
		{
			// A null pack falls back to the default held in Welletec8CoreModel.data.
			pack = Welletec8CoreModel.data.pack;
		}
		if (priceMessageCallBack != null) {
			setPriceMessageCallBack(priceMessageCallBack);
		}
		GetPriceTable(pack);
	}
	public void GetRestoreTable(string pack, Action<string> storeMessageCallBack) {
		if(pack == null)
		{
			pack = Welletec8CoreModel.data.pack;
		}
		if (storeMessageCallBack != null) {
			setStoreMessageCallBack(storeMessageCallBack);
		}
		GetRestoreTable(pack);
	}

    //购买
    public void DoPurchase(Welletec8Product product)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The product travels as JSON carrying its purchaseID, name and isConsumable fields.
        jo.Call("doPurchase", JsonUtility.ToJson(product));
    }

    //获取价格表
    public void GetPriceTable(string pack)
    {
        Debug.Log("welletec8  GetPriceTable " + pack);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getPriceTable", pack);
    }

    //恢复购买
    public void GetRestoreTable(string pack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getRestoreTable", pack);
    }
}
