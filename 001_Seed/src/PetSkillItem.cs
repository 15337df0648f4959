/*
 * Like PetOwnSkillItem, a component with no behaviour that holds the same fields plus three more
 * display references.
 */
using UnityEngine;

public class PetSkillItem : MonoBehaviour
{
    public UISprite    Icon;
    public GameObject  LvObj;
    public UILabel     LvLab;
    public GameObject UnOpenObj;
    public UILabel openNeedLv;
    public UISprite CanStudyTag;
    public int ItemID = -1;
}
