/*
 * Popup that lists gift texts and a count, with its claim button enabled according to canGet.
 * SetEnable shows or hides it by scale.
 */
using UnityEngine;

public class ConstellationOrangeGift : MonoBehaviour {

    public UILabel numbLab;
    public UILabel[] giftLab = new UILabel[2];
    public NGUIButtonEvent getButton;

    public void SetInfo(string[] gift, int numb, bool canGet)
    {
        // gift must hold at least giftLab.Length (2) entries.
        for (int i = 0; i < giftLab.Length; i++)
        {
            giftLab[i].text = gift[i];
        }
        numbLab.text = numb.ToString();
        getButton.ButtonEnable = canGet;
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
