using UnityEngine;

/// <summary>
/// Confirms a purchase with the box of its kind; a box shows two texts and, if given, the extra
/// diamonds.
/// </summary>
public class RechargeBuy : MonoBehaviour
{
    public enum RechageBox
    {
        YUANBAOLIBAO,
        YUEKALIBAO_1,		//a month card still running
        YUEKALIBAO_2,		//a new month card
    }

    public static RechargeBuy Instance = null;

    public GameObject[] boxes = new GameObject[3];		//by RechageBox

    void Awake()
    {
        Instance = this;
    }

    public void ShowBox(RechageBox box, string text, string text1, string extra)
    {
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].SetActive(i == (int)box);
        }
        Transform tra = boxes[(int)box].transform;
        tra.FindChild("Text").GetComponent<UILabel>().text = text;
        tra.FindChild("Text1").GetComponent<UILabel>().text = text1;
        tra.FindChild("Extra").gameObject.SetActive(extra != null);
        tra.FindChild("Extra").GetComponent<UILabel>().text = extra;
    }
}
