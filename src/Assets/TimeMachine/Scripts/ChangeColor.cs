/*
 * Builds, on first use, four lookups from each SisonColorType value to a head sprite, a body
 * sprite, a label string and a Color, then applies them to UI and sprite components. Each public
 * method checks its lookup for the requested type and, when the type is missing, calls Reflesh to
 * fill all four dictionaries in one pass before indexing. Sprites come from the _ImagesHead and
 * _ImagesBody arrays, so those must be filled before the first call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class ChangeColor : MonoBehaviour
{
    /// <summary>
    /// Indexed by the slot chosen in Reflesh, 0 to 11, so this array and _ImagesBody need at least
    /// twelve entries in that order; a shorter array throws IndexOutOfRangeException while the
    /// lookups are built.
    /// </summary>
    public Sprite[] _ImagesHead;
    public Sprite[] _ImagesBody;
    private Dictionary<SisonColorType, Sprite> _ImageHeadDic = new Dictionary<SisonColorType, Sprite>();
    private Dictionary<SisonColorType, Sprite> _ImageBodyDic = new Dictionary<SisonColorType, Sprite>();
    private Dictionary<SisonColorType, string> _TextDic = new Dictionary<SisonColorType, string>();
    private Dictionary<SisonColorType, Color> _ColorDic = new Dictionary<SisonColorType, Color>();
    // Use this for initialization
    void Start()
    {


    }

    private void Reflesh()
    {
        // Walks integer values from 0 up to, but not including, (int)SisonColorType.Count and
        // casts each back to the enum, so every value below Count gets entries in all four
        // dictionaries.
        for (int i = 0; i < (int)SisonColorType.Count; i++)
        {
            SisonColorType cType = (SisonColorType)i;
            int index = 0;
            string text = null;
            Color color;
            switch (cType)
            {
                case SisonColorType.Blue:
                    index = 0;
                    text = "平时的蓝色";
                    color = Color.blue;
                    break;
                case SisonColorType.Black:
                    index = 1;
                    text = "黑色";
                    color = Color.black;
                    break;
                case SisonColorType.Brawn:
                    index = 2;
                    text = "茶色";
                    // Custom colors are written as 0–255 byte values divided by 255f to reach
                    // Unity's 0–1 range; for example 158/255f is about 0.62.
                    color = new Color(158 / 255f, 33 / 255f, 0 / 255f);
                    break;
                case SisonColorType.DarkGreen:
                    index = 3;
                    text = "深绿色";
                    color = new Color(0 / 255f, 89 / 255f, 23 / 255f);
                    break;
                case SisonColorType.Gray:
                    index = 4;
                    text = "灰色";
                    color = Color.gray;
                    break;
                case SisonColorType.Green:
                    index = 5;
                    text = "绿色";
                    color = Color.green;
                    break;
                case SisonColorType.Orange:
                    index = 6;
                    text = "橘红色";
                    color = new Color(217 / 255f, 138 / 255f, 0 / 255f);
                    break;
                case SisonColorType.Pink:
                    index = 7;
                    text = "粉色";
                    color = Color.magenta;
                    break;
                case SisonColorType.Purple:
                    index = 8;
                    text = "紫色";
                    color = new Color(204 / 255f, 0 / 255f, 204 / 255f);
                    break;
                case SisonColorType.Red:
                    index = 9;
                    text = "红色";
                    color = Color.red;
                    break;
                case SisonColorType.White:
                    index = 10;
                    text = "白色";
                    color = Color.white;
                    break;
                case SisonColorType.Yellow:
                    index = 11;
                    text = "黄色";
                    color = Color.yellow;
                    break;
                // Any enum value below Count without its own case reuses the Blue slot, label and
                // color.
                default:
                    index = 0;
                    text = "平时的蓝色";
                    color = Color.blue;
                    break;
            }

            // Dictionary.Add throws if the key is already present, so this pass expects none of
            // the four dictionaries to hold cType yet.
            _ImageHeadDic.Add(cType, _ImagesHead[index]);
            _ImageBodyDic.Add(cType, _ImagesBody[index]);
            _TextDic.Add(cType, text);
            _ColorDic.Add(cType, color);
        }
    }

    /// <summary>
    /// A null Head logs an error and returns without changes; otherwise only the sprite of the
    /// passed Image is replaced.
    /// </summary>
    public void ChangeSisonHead(ref Image Head, SisonColorType cType)
    {
        if (Head == null)
        {
            Debug.LogError("ChangeSisonHead Head is Null!");
            return;
        }
        if (!_ImageHeadDic.ContainsKey(cType))
        {
            _ImageHeadDic.Clear();
            Reflesh();
        }
        Head.sprite = _ImageHeadDic[cType];
    }

    /// <summary>
    /// Uses the head dictionary as the sign that the lookups are built, then reads both the head
    /// and body sprites for the same cType.
    /// </summary>
    public void ChangeSison(ref SpriteRenderer Head, ref SpriteRenderer Body, SisonColorType cType)
    {
        if (!_ImageHeadDic.ContainsKey(cType))
        {
            Reflesh();
        }
        Head.sprite = _ImageHeadDic[cType];
        Body.sprite = _ImageBodyDic[cType];
    }

    /// <summary>
    /// A null text logs an error and returns; otherwise its color is taken from the color lookup.
    /// </summary>
    public void ChangeTextColor(ref Text text, SisonColorType cType)
    {
        if (text == null)
        {
            Debug.LogError("ChangeTextColor Text is Null!");
            return;
        }
        if (!_ColorDic.ContainsKey(cType))
        {
            Reflesh();
        }
        text.color = _ColorDic[cType];
    }

    /// <summary>
    /// Writes the label Reflesh stored for cType; a null target logs an error and returns
    /// unchanged.
    /// </summary>
    public void SetText(ref Text target, SisonColorType cType)
    {
        if (target == null)
        {
            Debug.LogError("SetText Text is Null!");
            return;
        }
        if (!_TextDic.ContainsKey(cType))
        {
            Reflesh();
        }
        target.text = _TextDic[cType];
    }
}
