/*
 * Fills four rows of UI text with the title, description and price of in-app products read from
 * the price table of the Welletec8PayAndroidBridge singleton. Each product key maps to a fixed
 * row: banner 0, energyspeed 1, energy 2, color 3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Welletec8Pricemm : MonoBehaviour
{

    /// <summary>
    /// Each of the three lists needs at least four Text entries, one per row.
    /// </summary>
    public List<Text> listtitle;
    public List<Text> listdes;
    public List<Text> listprice;
    // Start is called before the first frame update
    void Start()
    {
        Welletec.Singleton.SingletonMono<Welletec8PayAndroidBridge>.Instance.GetPriceTable(null, (obj) =>
        {
            // Keys other than the four matched below are ignored; if a key appears more than once,
            // its last entry wins.
            var lst = obj.maplist;
            for (int i = 0; i < lst.Count; i++)
            {
                Debug.Log(lst[i].key);
                if (lst[i].key.Equals("com.pujiadev.TimeMachine.banner"))
                {

                    listtitle[0].text = lst[i].title;
                    listdes[0].text = lst[i].desc;
                    listprice[0].text = lst[i].price;
                }
                else if(lst[i].key.Equals("com.pujiadev.TimeMachine.energyspeed"))
                {
                    
                    listtitle[1].text = lst[i].title;
                    listdes[1].text = lst[i].desc;
                    listprice[1].text = lst[i].price;
                }
                else if(lst[i].key.Equals("com.pujiadev.TimeMachine.energy"))
                {

                    listtitle[2].text = lst[i].title;
                    listdes[2].text = lst[i].desc;
                    listprice[2].text = lst[i].price;
                }
                else if(lst[i].key.Equals("com.pujiadev.TimeMachine.color"))
                {
                    listtitle[3].text = lst[i].title;
                    listdes[3].text = lst[i].desc;
                    listprice[3].text = lst[i].price;
                }
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
