/*
 * Builds a single row of pet skill slots by cloning a template, placing each clone offsetPos units
 * further right. SetItemInfo then fills a slot's level and icon by its index in skillItemsList.
 * CreatePetSkillItems replaces the whole row, so indexes must be below the last count it was
 * given.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetOwnSkillItemsControl : MonoBehaviour
{
    public GameObject skillItem; // 拷贝源
    public List<PetOwnSkillItem> skillItemsList = new List<PetOwnSkillItem>(); //记录所有item
    public int offsetPos = 160;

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
            // Slot i sits at template x + offsetPos * i on the template's y. With the default 160,
            // slot 2 lands 320 units right of the template.
            newSkillItem.transform.localPosition = new Vector3(skillItem.transform.localPosition.x + offsetPos * i,
                                                                              skillItem.transform.localPosition.y,
                                                                             0.0f);
            newSkillItem.transform.localScale = Vector3.one;

            newSkillItem.GetComponent<PetOwnSkillItem>().ItemID = i;
            newSkillItem.GetComponent<NGUIButtonEvent>().Tag = i.ToString();

            PetOwnSkillItem item = newSkillItem.GetComponent<PetOwnSkillItem>();
            skillItemsList.Add(item);
        }

        // Zero scale hides the template. Later calls clone this hidden template, which is why each
        // clone's scale is set back to one.
        skillItem.transform.localScale = Vector3.zero;
    }

    void ClearItems()
    {
        for (int i = 0; i < skillItemsList.Count; i++)
        {
            // Destroy is deferred to the end of the frame, so the old slots still sit under this
            // transform while the new ones are created.
            Destroy(skillItemsList[i].gameObject);
        }
        skillItemsList.Clear();
    }

    public void SetItemInfo(int index, int lv, string icon)
    {
        // Level 0 hides the level badge instead of showing "0".
        if (lv == 0)
        {
            skillItemsList[index].LvObj.transform.localScale = Vector3.zero;
        }
        else {
            skillItemsList[index].LvObj.transform.localScale = Vector3.one;
            skillItemsList[index].LvLab.text = lv.ToString();
        }

        skillItemsList[index].Icon.spriteName = icon;
    }
}
