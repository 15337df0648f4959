/*
 * Builds a vertical list of PetSynthResItem entries from a template and sizes the scroll panel's
 * bottom limit to the count. One shared click effect is moved onto the selected entry.
 */
using System.Collections;
using UnityEngine;

public class PetSynthResItemsControl : MonoBehaviour
{
    public GameObject copyItem;  // 拷贝源
    ArrayList itemsList = new ArrayList(); //记录所有item

    public int offsetPos = 110;
    public UIPanelController PanelCol;

    //特效的根节点
    public Transform effectTran;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CreateItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject go = Instantiate(copyItem) as GameObject;

            go.transform.parent = transform;
            // Entry i sits offsetPos * i below the template, for example 220 units for i = 2 with
            // the default 110.
            go.transform.localPosition = new Vector3(copyItem.transform.localPosition.x,
                                                    copyItem.transform.localPosition.y - offsetPos * i,
                                                    0.0f);
            go.transform.localScale = Vector3.one;
            go.GetComponent<PetSynthResItem>().ItemID = i;
            go.GetComponent<PetSynthResItem>().InitDealEventId();
            go.name = "PetSynthResItem" + i.ToString();
            itemsList.Add(go);
        }

        copyItem.transform.localScale = Vector3.zero;

        // The first four entries add no scroll range. Six entries give a bottom of 2 * 110 = 220,
        // and four or fewer clamp to 0.
        PanelCol.bottom = (itemsList.Count - 4) * offsetPos;
        if (PanelCol.bottom < 0)
        {
            PanelCol.bottom = 0;
        }

        // With no entries the click effect is hidden; otherwise it is left as it was.
        if (count == 0)
        {
            effectTran.localScale = Vector3.zero;
        }
    }

    public void ClearItems()
    {
        for (int i = 0; i < itemsList.Count; i++)
        {
            Destroy((GameObject)itemsList[i]);
        }
        itemsList.Clear();
    }

    public PetSynthResItem GetEquipItem(int index)
    {
        return ((GameObject)itemsList[index]).GetComponent<PetSynthResItem>();
    }

    /// <summary>
    /// index 为-1表示关闭播放
    /// </summary>
    /// <param name="index"></param>
    public void SetClickEffect(int index)
    {
        // A non-negative index moves the effect to that entry's world position and shows it; the
        // index must be below the entry count.
        if (index >= 0)
        {
            effectTran.localScale = Vector3.one;
            effectTran.position = ((GameObject)itemsList[index]).transform.position;
        }
        else
        {
            effectTran.localScale = Vector3.zero;
        }
    }
}
