/*
 * Holds the price table that Welletec8PayAndroidBridge parses after wrapping the native JSON array
 * under maplist.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

//product
[Serializable]
public class Welletec8MapData
{
    [Serializable]
    public class ProductData
    {
        public string price;
        public string key;
        public string title;
        public string desc;
    }
    [SerializeField] //订阅列表
    public List<ProductData> maplist;
}
