/*
 * Shows a stack of pop-up notices for obtained items. Each entry is a clone of a zero-scaled
 * template that grows in with iTween at the template position while older entries move up 80 units
 * per place. ObtainItem.Update runs each entry's timer; this Update starts the shrink for entries
 * reaching state 2 and destroys those reaching state 4. Adding a seventh or later entry pushes the
 * oldest into its shrink early, and finishEventCallBack runs when the list empties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObtainTips : MonoBehaviour
{
    public static ObtainTips Instance = null;

    public GameObject CopyItem;

    public float animtime = 0.3f;
    public float time=1.8f;

    public delegate void FinishEvent();
    public FinishEvent finishEventCallBack = null;

    private List<ObtainItem> itemlist = new List<ObtainItem>();

    public Transform trans;

    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = new Vector3(0,0,0);
        // Positions are measured from the template, overriding any value set in the inspector.
        trans = CopyItem.transform;
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        for(int i =0; i < itemlist.Count; i++)
        {
            ObtainItem item = itemlist[i];
            if (item.state == 2)
            {
                item.state = 3;
                ScaleEnd(i);
            }
            else if (item.state == 4)
            {
                item.state = 0;
                Destroy(i);
                // Removal shifts later entries down one slot, so i steps back to visit the entry
                // now at i.
                i--;
            }
        }
    }

    public void ScaleBegin()
    {
        if (itemlist.Count > 0)
        {
            // Grows the newest entry by one unit of scale, from 0 to 1 for a fresh clone, over
            // animtime.
            iTween.ScaleTo(itemlist[itemlist.Count - 1].gameObject, iTween.Hash("scale", itemlist[itemlist.Count - 1].gameObject.transform.localScale + new Vector3(1, 1, 1), "time", animtime, "islocal", true, "oncomplete", "ScaleBeginOncomplete", "oncompletetarget", this.gameObject));

            for (int i = 0; i < itemlist.Count - 1; i++)
            {
                ObtainItem item = itemlist[i];
                // Example with 3 entries: index 0 sits 160 above the template, index 1 sits 80
                // above, and the newest stays at the template; older entries are snapped to full
                // scale.
                item.gameObject.transform.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y + 80 * (itemlist.Count-1-i), trans.localPosition.z);
                item.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    void ScaleBeginOncomplete()
    {
    }

    void ScaleEndOncomplete()
    {
        // Also fires the callback when a shrink ends with the list already empty.
        if (itemlist.Count == 0)
        {
            finishEventCallBack();
        }
    }

    public void ScaleEnd(int index)
    {
        if (index < itemlist.Count)
        {
            // Subtracts one unit of scale over 0.35 s, back to 0 for a fully grown entry; iTween
            // calls ScaleEndOncomplete on this object by name when done.
            iTween.ScaleTo(itemlist[index].gameObject, iTween.Hash("scale", itemlist[index].gameObject.transform.localScale - new Vector3(1, 1, 1), "time", 0.35f, "islocal", true, "oncomplete", "ScaleEndOncomplete", "oncompletetarget", this.gameObject));

        }
    }

    public void AddItem(int type, string icon, string desc, string quality, int count)
    {
        int index = itemlist.Count;
        GameObject go = (GameObject)GameObject.Instantiate(CopyItem);
        go.transform.parent = CopyItem.transform.parent;
        go.transform.localScale = new Vector3(0, 0, 0);
        go.transform.localPosition =  CopyItem.transform.localPosition;

        ObtainItem p = go.GetComponent<ObtainItem>();
        p.state = 1;
        p.time = 2.3f;


        // Type 5 shows icon, text and quality frame in Group1; 100 shows text only in Group2; 101
        // uses Group3 and shows quality as text in desc4; any other type uses Group1 without the
        // frame.
        if (type == 5)
        {
            p.icon.SetTexture(icon);
            p.desc.text = desc;
            p.itembgobj.SetActive(true);
            p.quality.spriteName = quality;
            p.Group1.SetActive(true);
            p.Group2.SetActive(false);
            p.Group3.SetActive(false);
            p.Group4.SetActive(false);
        }
        else if (type == 100)
        {
            p.desc2.text = desc;
            p.Group1.SetActive(false);
            p.Group3.SetActive(false);
            p.Group2.SetActive(true);
            p.Group4.SetActive(false);
        }
        else if (type == 101)//5为道具 101 为VIP赠品
        {
            p.icon2.SetTexture(icon);
            p.itembgobj.SetActive(false);
            p.desc3.text = desc;
            p.desc4.text = quality;
            p.Group3.SetActive(true);
            p.Group2.SetActive(false);
            p.Group1.SetActive(false);
            p.Group4.SetActive(false);
        }
        else
        {
            p.icon.SetTexture(icon);
            p.desc.text = desc;
            p.itembgobj.SetActive(false);
            p.Group1.SetActive(true);
            p.Group2.SetActive(false);
            p.Group3.SetActive(false);
            p.Group4.SetActive(false);
        }

        itemlist.Add(p);

        ScaleBegin();
        // Only the oldest entry is forced out, and only if it is not already shrinking and its
        // timer has not run out.
        if (itemlist.Count > 6)
        {
            if (itemlist[0].state == 3)
                return;

            if (itemlist[0].time > 0)
            {
                itemlist[0].state = 3;
                ScaleEnd(0);
            }   
        }
    }

    void Destroy(int index)
    {
        // The argument is a GameObject, so this calls Unity's Object.Destroy, not this overload.
        Destroy(itemlist[index].gameObject);
        itemlist.RemoveAt(index);

        if (itemlist.Count == 0)
        {
            finishEventCallBack();
        }
    }

    public void AddCustomItem( GameObject go)
    {
        GameObject temp = (GameObject)GameObject.Instantiate(CopyItem);
        temp.transform.parent = CopyItem.transform.parent;
        temp.transform.localScale = new Vector3(0, 0, 0);
        temp.transform.localPosition = CopyItem.transform.localPosition;

        ObtainItem item = temp.GetComponent<ObtainItem>();
        item.state = 1;
        // Shorter life than AddItem's 2.3 s: about 1.5 s before the shrink starts.
        item.time = 1.8f;

        item.Group1.SetActive(false);
        item.Group2.SetActive(false);
        item.Group3.SetActive(false);
        item.Group4.SetActive(true);

        // The caller's object becomes Group4's child, reset to its origin at unit scale.
        go.transform.parent = item.Group4.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        itemlist.Add(item);

        ScaleBegin();
        if (itemlist.Count > 6)
        {
            if (itemlist[0].state == 3)
                return;

            if (itemlist[0].time > 0)
            {
                itemlist[0].state = 3;
                ScaleEnd(0);
            }
        }
    }

}
