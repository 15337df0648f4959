/*
 * A pet card used both in the full pet list and in a guard slot. An ItemID of -1 marks the card as
 * empty. SetPetStatus stores a state number and shows the matching combat label and marker
 * objects. SetPetQuality keeps the sprite the card started with, so passing null restores it.
 * Drags on the card are passed to its scroll controller.
 */
using UnityEngine;

public class HomelandPetItem : MonoBehaviour
{
	//pet id
	public int ItemID=-1;
	
	//pet icon
	public DynamicTexture Icon;    
    //pet quality
    public UISprite quality;
    /// <summary>
    /// Filled on the first SetPetQuality call from the sprite then showing, and never changed after
    /// that.
    /// </summary>
    private string originalQuality;
    public ScrollViewController scrollViewController;
    //pet state
    public int state;
    public GameObject stateSelect;
    public GameObject stateOccupation;
    public GameObject stateGuard;
    public UILabel petCombat;

    #region
    public void SetPetId(int id)
    {
        ItemID = id;
    }
    /// <summary>
    /// 设置品质
    /// </summary>
    /// <param name="icon"></param>
	public void SetPetQuality(string icon)
    {
        if (originalQuality == null)
        {
            originalQuality = quality.spriteName;
        }
        // A null icon restores the saved sprite. This is how HomelandGuard resets a cleared slot.
        if(icon!=null)
        {
            quality.spriteName = icon;
        }
        else
        {
            quality.spriteName = originalQuality;
        }
	}

    /// <summary>
    /// 设置icon
    /// </summary>
    /// <param name="icon"></param>
    public void SetPetIcon(string icon)
    {
        // Sets the texture by name. HomelandGuard passes null when it clears a slot.
        Icon.SetTexture(icon);
    }

    /// <summary>
    /// 设置战斗力
    /// </summary>
    /// <param name="combat"></param>
    public void SetPetCombat(int combat)
    {
        petCombat.text = combat.ToString();
    }

    /// <summary>
    /// set item status
    /// </summary>
    /// <param name="status"></param>
    public void SetPetStatus(int status)
    {
        // The state is stored before the visuals change, because HomelandGuard.selectItem reads
        // it. A value no case matches updates the state but leaves the widgets as they were.
        state = status;
        switch (status)
        {
            case HomelandPetState.Add:
                {
                    // Add hides the combat label and all three markers.
                    petCombat.gameObject.SetActive(false);
                    stateSelect.SetActive(false);
                    stateOccupation.SetActive(false);
                    stateGuard.SetActive(false);
                }
                break;
            case HomelandPetState.UnSelect:
                {
                    // UnSelect shows only the combat label.
                    petCombat.gameObject.SetActive(true);
                    stateSelect.SetActive(false);
                    stateOccupation.SetActive(false);
                    stateGuard.SetActive(false);
                }
                break;
            case HomelandPetState.Select:
                {
                    // Select shows the combat label and the select marker.
                    petCombat.gameObject.SetActive(true);
                    stateSelect.SetActive(true);
                    stateOccupation.SetActive(false);
                    stateGuard.SetActive(false);
                }
                break;
            case HomelandPetState.Occupation:
                {
                    // Occupation shows only the occupation marker.
                    petCombat.gameObject.SetActive(false);
                    stateSelect.SetActive(false);
                    stateOccupation.SetActive(true);
                    stateGuard.SetActive(false);
                }
                break;
            case HomelandPetState.Guarding:
                {
                    // Guarding shows only the guard marker.
                    petCombat.gameObject.SetActive(false);
                    stateSelect.SetActive(false);
                    stateOccupation.SetActive(false);
                    stateGuard.SetActive(true);
                }
                break;
            default:
                
                break;
        }
    }

    /// <summary>
    /// set event tag
    /// </summary>
    public void SetPetEventTag()
    {
        // The tag is copied from the current ItemID, so call this after SetPetId.
        GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
    #endregion

    void OnDrag(Vector2 delta)
    {
        // Passes the drag to the scroll controller so the list can be scrolled from the card.
        scrollViewController.OnDrag(delta);
    }


}
