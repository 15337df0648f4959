/*
 * Lays out emote icons in a grid as they are added, filling each row of maxColumn before starting
 * the next row downward, and toggles the picker panel.
 */
using UnityEngine;

/// <summary>
/// The emote picker: icons in rows of maxColumn, each tagged with its emote id; Slide folds and
/// unfolds it.
/// </summary>
public class EmotionChat : MonoBehaviour
{
    public static EmotionChat Instance = null;

    public int maxColumn = 7;
    public Vector2 iconSize = new Vector2(60, 60);
    public GameObject copyIcon;
    public Transform arrow;
    public GameObject panel;

    /// <summary>
    /// Counts the icons added and gives the next grid cell; nothing here resets it.
    /// </summary>
    private int count = 0;

    void Awake()
    {
        Instance = this;
        copyIcon.transform.localScale = Vector3.zero;
    }

    public void AddEmotionIcon(int id, string name, string icon)
    {
        GameObject obj = Instantiate(copyIcon) as GameObject;
        obj.transform.parent = copyIcon.transform.parent;
        obj.transform.localScale = Vector3.one;
        // With 7 columns and 60 by 60 cells, the tenth icon (count 9) goes to column 2, row 1,
        // which is +120, -60 from the template.
        obj.transform.localPosition = copyIcon.transform.localPosition + new Vector3(iconSize.x * (count % maxColumn), -iconSize.y * (count / maxColumn), 0);
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = id.ToString();
        obj.GetComponentInChildren<UISprite>().spriteName = icon;
        count++;
    }

    public void Slide()
    {
        panel.SetActive(!panel.activeSelf);
    }
}
