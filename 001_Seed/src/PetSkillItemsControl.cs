/*
 * Lays out pet skill slots in a three-column grid cloned from a template. Per-slot setters then
 * set open state, level, required level and the can-study tag, each addressed by index into
 * skillItemsList. CreatePetSkillItems rebuilds the grid, so indexes must be below the last count
 * it was given.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSkillItemsControl : MonoBehaviour
{
    public GameObject skillItem; // 拷贝源
    public List<PetSkillItem> skillItemsList = new List<PetSkillItem>(); //记录所有item
    public int offsetPos = 160;
    public int offsetPosY = 160;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CreatePetSkillItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject newSkillItem = Instantiate(skillItem) as GameObject;

            newSkillItem.name = "skill" + i;

            newSkillItem.transform.parent = transform;
            // Column is i % 3 and row is i / 3. With the default 160 offsets, slot 4 lands 160
            // units right of and 160 below the template.
            newSkillItem.transform.localPosition = new Vector3(skillItem.transform.localPosition.x + offsetPos * (i % 3),
                                                               skillItem.transform.localPosition.y - offsetPosY * (i / 3),
                                                                             0.0f);
            newSkillItem.transform.localScale = Vector3.one;

            newSkillItem.GetComponent<PetSkillItem>().ItemID = i;
            newSkillItem.GetComponent<NGUIButtonEvent>().Tag = i.ToString();

            PetSkillItem item = newSkillItem.GetComponent<PetSkillItem>();
            skillItemsList.Add(item);
        }

        // Zero scale hides the template. Later calls clone it hidden, so each clone's scale is
        // reset to one.
        skillItem.transform.localScale = Vector3.zero;
    }

    void ClearItems()
    {
        for (int i = 0; i < skillItemsList.Count; i++)
        {
            // DestroyImmediate removes the old slots at once, before the new ones are added under
            // the same parent.
            DestroyImmediate(skillItemsList[i].gameObject);
        }
        skillItemsList.Clear();
    }

    /// <summary>
    /// Both branches clear the can-study tag. Opening shows the level badge and hides the locked
    /// overlay; closing does the reverse.
    /// </summary>
    public void SetOpen(int index, bool isOpen)
    {
        if (isOpen)
        {
            skillItemsList[index].CanStudyTag.enabled = false;
            skillItemsList[index].LvObj.transform.localScale = Vector3.one;
            skillItemsList[index].UnOpenObj.transform.localScale = Vector3.zero;
        }
        else
        {
            skillItemsList[index].CanStudyTag.enabled = false;
            skillItemsList[index].LvObj.transform.localScale = Vector3.zero;
            skillItemsList[index].UnOpenObj.transform.localScale = Vector3.one;
        }
    }

    public void SetOpenNeedLv(int index, string strLv)
    {
        skillItemsList[index].openNeedLv.text = strLv;
    }

    public void SetLv(int index, int lv)
    {
        // Level 0 hides the badge rather than showing 0.
        if (lv == 0)
        {
            skillItemsList[index].LvObj.transform.localScale = Vector3.zero;
        }
        else
        {
            skillItemsList[index].LvObj.transform.localScale = Vector3.one;
            skillItemsList[index].LvLab.text = lv.ToString();
        }
    }

    public void SetCanStudy(int index, bool canStudy)
    {
        if (canStudy)
        {
            skillItemsList[index].CanStudyTag.enabled = true;
        }
        else
        {
            skillItemsList[index].CanStudyTag.enabled = false;
        }
    }
}
