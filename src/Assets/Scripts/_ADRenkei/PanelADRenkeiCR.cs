/*
 * Fills the full promo panel with one button per app, ordered by ShowOrder, each opening the store
 * link for the running platform; closing disables the buttons and clears ADRenkeiCR.Panel_Active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelADRenkeiCR : AnimationCanvasGroupCR
{
    #region Fields
    //Common
    [SerializeField] Transform Content;
    [SerializeField] ButtonADRenkeiCR PrefabADRenKeiButton;
    #endregion

    #region Method
    //初期化設定
    public void SetInfo(List<ADRenkeiInfo> list, Dictionary<string, Sprite> dicIcon)
    {
        //リストをRank順に変更
        list.Sort(delegate (ADRenkeiInfo a, ADRenkeiInfo b) { return a.ShowOrder - b.ShowOrder; });

        // Iterates the caller's own list, which the sort above reordered in place by ascending
        // ShowOrder, e.g. 3, 1, 2 into 1, 2, 3.
        foreach (var item in list)
        {
            var button = Instantiate(PrefabADRenKeiButton);

            //Icon Sprite 代入
            if (dicIcon.ContainsKey(item.ImageIconURL))
            {
                // An app without a loaded icon keeps the prefab's default sprite.
                button.ImageIcon.sprite = dicIcon[item.ImageIconURL];
            }
            button.TextAppName.text = item.AppName;
            button.TextDescription.text = item.Description;
            button.TextDescription_Long.text = item.Description_Long;


            button.transform.SetParent(Content, false);

            var tmpInfo = item;
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    Application.OpenURL(tmpInfo.IosURL);
                }
                else
                {
                    Application.OpenURL(tmpInfo.AndroidURL);
                }
            });
        }
    }

    /// <summary>
    /// ボタンアクティブ化後のコールバック
    /// </summary>
    public override void ButtonAllActive()
    {
        base.ButtonAllActive();
        foreach (Button button in Content.GetComponentsInChildren<Button>())
        {
            button.interactable = true;
        }
    }

    /// <summary>
    /// Hide直前のコールバック
    /// </summary>
    public override void ButtonClosePushed()
    {
        base.ButtonClosePushed();
        foreach (Button button in Content.GetComponentsInChildren<Button>())
        {
            button.interactable = false;
        }
        // Without this, ADRenkeiCR.Update would reactivate the panel after the hide animation
        // deactivates it.
        ADRenkeiCR.Panel_Active = false;
    }


    #endregion
}
