using UnityEngine;

/// <summary>
/// A tip of two lines and two small lines, shown while its animation runs.
/// </summary>
public class TextTip : MonoBehaviour
{
    public delegate void FinishEvent();

    public static TextTip Instance = null;

    public TextTipAnim anim;
    public FinishEvent finishEventCallBack;
    public UILabel[] contents = new UILabel[4];

    void Awake()
    {
        Instance = this;
    }

    public void SetContent(string content, string content2, string tipContent1, string tipContent2)
    {
        contents[0].text = content;
        contents[1].text = content2;
        contents[2].text = tipContent1;
        contents[3].text = tipContent2;
    }
}
