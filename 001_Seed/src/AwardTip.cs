/*
 * A singleton reward popup that other code fills through setters for the title, icon, quality
 * frame and prop lines, and for which layout is shown.
 */
using UnityEngine;
using Seed;

/// <summary>
/// Reward popup. Type 1 shows one item with one prop line, type 2 the set bonus with two.
/// </summary>
public class AwardTip : MonoBehaviour
{
    public static AwardTip Instance = null;

    public UILabel Title;
    public DynamicTexture Icon;
    public UISprite Quality;
    public UILabel ItemName;
    public GameObject[] AwardTypes = new GameObject[2];
    public UILabel[] AwardProps = new UILabel[2];

    void Awake()
    {
        Instance = this;
    }

    public void SetAwardType(int type)
    {
        // Only the layout at index type - 1 stays active: type 1 shows AwardTypes[0], type 2 shows
        // AwardTypes[1], and 0 or anything above 2 hides both.
        for (int i = 0; i < AwardTypes.Length; i++)
        {
            AwardTypes[i].SetActive(i == type - 1);
        }
    }

    public void SetAwardProp(int index, string prop)
    {
        AwardProps[index].text = prop;
    }

    public void SetTitle(string title)
    {
        Title.text = title;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void SetQuality(int quality)
    {
        // The quality number is turned into a frame sprite name by CommonTools.
        Quality.spriteName = CommonTools.GetItemQualityBg(quality);
    }
}
