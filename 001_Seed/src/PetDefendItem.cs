/*
 * One entry in a pet defence list: sets the icon, border and labels, forwards drags to a panel
 * controller so the list scrolls, and toggles between a defend and an undefend button that both
 * carry the item id as their click tag.
 */
using UnityEngine;

public class PetDefendItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UISprite qulity;

    public UIPanelController PanelController;

    public Transform DefendBtnTran;
    public Transform unDefendBtnTran;

    /// <summary>
    /// Stays -1 until the owner assigns it; InitDealEventId reads it.
    /// </summary>
    public int ItemID = -1;

    public string Rank
    {
        set
        {
            rank.text = value;
        }
    }
    public UILabel rank;

    public string Name
    {
        set
        {
            petName.text = value;
        }
    }
    public UILabel petName;

    public string Combat
    {
        set
        {
            combat.text = value;
        }
    }
    public UILabel combat;

    public void SetIconBorder(string icon) 
    {
        qulity.spriteName = icon;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    void OnDrag(Vector2 delta)
    {
        // Forwarding drags lets the list scroll even when the drag starts on an item.
        PanelController.OnDrag(delta);
    }

    public void SetDefend(bool isDefend)
    {
        // Only the opposite action is offered: a defending pet shows the undefend button.
        if(isDefend)
        {
            DefendBtnTran.localScale = Vector3.zero;
            unDefendBtnTran.localScale = Vector3.one;
        }
        else
        {
            DefendBtnTran.localScale = Vector3.one;
            unDefendBtnTran.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Must run after ItemID is set; both buttons get the same tag.
    /// </summary>
    public void InitDealEventId()
    {
        DefendBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        unDefendBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
