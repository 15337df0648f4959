/*
 * Popup for activating a star. SetInfo fills need-item slot 0 from item[0], which must exist, sets
 * the text and enables the button according to canActive. SetEnable shows or hides the popup by
 * scale.
 */
using UnityEngine;

public class ConstellationActiveStar : MonoBehaviour {

    public ConstellationNeedItem[] itemObj = new ConstellationNeedItem[2];

    public UILabel textLab;
    public NGUIButtonEvent activeButton;

    public void SetInfo(ConstellationUIInfo.NeedItemInfo[] item, bool canActive, string text)
    {
        itemObj[0].SetInfo(item[0].icon,item[0].numb,item[0].bgName,item[0].itemId,0,1,item[0].itemType);
        textLab.text = text;
        activeButton.ButtonEnable = canActive;
    }

    public void SetEnable(bool flag)
    {
        if (flag)
        {
            gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            gameObject.transform.localScale = Vector3.zero;
        }
    }
}
