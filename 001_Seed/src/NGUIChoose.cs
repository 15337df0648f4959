/*
 * Keeps a group of NGUIChooseItem entries in which clicking one makes it the only checked item.
 * The checked flag lives on each item; CleanItems renders it by scaling each EffectTarget to 1
 * when checked and to 0 otherwise, and Awake applies the inspector's starting flags.
 */
using UnityEngine;

public class NGUIChoose : MonoBehaviour {

    public NGUIChooseItem[] chooseItems = new NGUIChooseItem[2];

	// Use this for initialization
    void Awake()
    {
        //setting init item
        CleanItems();
    }


    public void CleanItems()
    {
        for (int index = 0; index < chooseItems.Length; index++)
        {
            if(chooseItems[index].isTureChecked)
            {
                chooseItems[index].EffectTarget.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                chooseItems[index].EffectTarget.localScale = Vector3.zero;
            }
        }
    }

    public void ClickItem( NGUIChooseItem item )
    {

        Debug.Log("Click Item : "+ item.name );

        if (item.isTureChecked == true)
        {
            return;
        }

        // An item outside chooseItems still gets checked, but every array entry is cleared, so
        // GetIndex then returns -1.
        foreach (NGUIChooseItem temp in chooseItems)
        {
            temp.isTureChecked = false;
        }

        item.isTureChecked = true;

        //update show
        CleanItems();
    }


    /// <summary>
    /// Returns the first checked slot, so the lowest index wins when several are flagged, and -1
    /// when none is.
    /// </summary>
    public int GetIndex()
    {
        for (int index = 0; index < chooseItems.Length; index++)
        {
            if (chooseItems[index].isTureChecked == true)
            {
                return index;
            }
        }

        return -1;
    }
}
