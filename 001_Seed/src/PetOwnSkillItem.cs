/*
 * Unity component with no behaviour of its own, holding UI references and an item ID that starts
 * at -1.
 */
using UnityEngine;

public class PetOwnSkillItem : MonoBehaviour 
{
    public UISprite    Icon;
    public GameObject  LvObj;
    public UILabel     LvLab;
    public int ItemID = -1;
}
