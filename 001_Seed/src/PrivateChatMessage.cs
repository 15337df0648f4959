/*
 * Fills a message's two labels and records the combined height that PrivateChat uses for stacking.
 * The player's own messages are right-aligned and all others are left-aligned.
 */
using UnityEngine;

public class PrivateChatMessage : MonoBehaviour {

    public UILabel baseLab;
    public UILabel messageLab;
    public int height = 0;

    //设置信息
    public void SetInfo(string baseStr, string message, bool isMyMessage)
    {
        baseLab.text = baseStr;
        messageLab.text = message;
        // For example, label heights of 20 and 30 give 20 + 5 + 30 = 55.
        height = baseLab.height + 5 + messageLab.height;
        if (isMyMessage)
        {
            baseLab.pivot = UIWidget.Pivot.TopRight;
            messageLab.pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            baseLab.pivot = UIWidget.Pivot.TopLeft;
            messageLab.pivot = UIWidget.Pivot.TopLeft;
        }
        
    }
}
