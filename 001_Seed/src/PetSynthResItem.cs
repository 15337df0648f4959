/*
 * One entry in the pet synthesis material list. Setters drive its labels, quality background and
 * icon, and InitDealEventId turns ItemID into its button tag. Drags on the entry are passed to the
 * list's panel controller.
 */
using UnityEngine;

public class PetSynthResItem : MonoBehaviour
{
    public int ItemID = -1;

    public DynamicTexture Icon;
    public UISprite qulity;

    public UIPanelController PanelController;

    public Transform UnSynthTagTran;
    public Transform ownTran;

    BoxCollider boxCol;

    public UISprite hasEnoughSynthRes;
    public UILabel itemNumber;

    public UILabel equipName;
    public UILabel ownName;

    public string Name
    {
        set
        {
            equipName.text = value;
        }
    }

    public string OwnName
    {
        set
        {
            ownName.text = value;
        }
    }

    void Awake()
    {
        // SetCanSynth relies on this cached collider, so it must run after Awake.
        boxCol = transform.GetComponent<BoxCollider>();
    }

    public void SetIconBg(string icon)
    {
        qulity.spriteName = icon;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void SetCanSynth(bool canSynth)
    {
        if (canSynth)
        {
            UnSynthTagTran.localScale = Vector3.zero;
            boxCol.enabled = true;
        }
        else
        {
            UnSynthTagTran.localScale = Vector3.one;
            // With its collider disabled, NGUI sends this entry no touch events, so an unavailable
            // entry can be neither clicked nor dragged.
            boxCol.enabled = false;
        }
    }

    public void SetOwn(bool isOwn)
    {
        if (isOwn)
        {
            ownTran.localScale = Vector3.one;
        }
        else
        {
            ownTran.localScale = Vector3.zero;
        }
    }

    public void SetHasEnoughSynthRes(bool has)
    {
        hasEnoughSynthRes.enabled = has;
    }

    /// <summary>
    /// Lets dragging across an entry scroll the list.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        PanelController.OnDrag(delta);
    }

    /// <summary>
    /// Call this only after ItemID is assigned; otherwise the default -1 becomes the tag.
    /// </summary>
    public void InitDealEventId()
    {
        transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
