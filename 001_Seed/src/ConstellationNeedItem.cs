/*
 * Shows one required item (icon, amount text and background) and stores a comma-joined id string
 * on its button.
 */
using UnityEngine;

public class ConstellationNeedItem : MonoBehaviour {

    public DynamicTexture icon;
    public UILabel numbLab;

    public UISprite bgSpr;



    public void SetInfo(string iconName, string numb, string bg, int itemId, int buttonId, int tooltipId, int itemType)
    {
        

        // itemId 0 hides the slot and returns before any label, sprite or tag is set.
        if (itemId == 0)
        {
            gameObject.transform.localScale = Vector3.zero;
            return;
        }

        icon.SetTexture(iconName);

        numbLab.text = numb;


        bgSpr.spriteName = bg;
        // "3/10" shows the slot and "3/0" hides it. Text without a slash leaves the current scale
        // unchanged.
        if (numb.Split('/').Length > 1)
        {
            if (numb.Split('/')[1].CompareTo("0") == 0)
            {
                gameObject.transform.localScale = Vector3.zero;
            }
            else
            {
                gameObject.transform.localScale = Vector3.one;
            }
        }

        // The tag has the form "itemId,buttonId,tooltipId,itemType", for example "105,0,1,2".
        gameObject.GetComponent<NGUIButtonEvent>().Tag = itemId.ToString() + "," + buttonId.ToString() + "," + tooltipId.ToString() + "," + itemType.ToString();
        
    }

    public void UpdateNumb(string numb)
    {
        numbLab.text = numb;
    }
}
