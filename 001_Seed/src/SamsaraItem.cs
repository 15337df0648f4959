/*
 * Builds one record entry: a title plus a grid of reward cells cloned from a template that Awake
 * hides. Cells are placed five per row, and the background grows by one row height for each new
 * row. Each clone must have children named count, bg and name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraItem : MonoBehaviour {

    private const float Width = 290;
    private const float Height = 80;

    public UILabel Title;
    public GameObject CopyItem;
    public UISprite Bg;
    
    private List<GameObject> itemlist = new List<GameObject>();

    public UILabel name;

    void Awake()
    {
        CopyItem.transform.localScale = Vector3.zero;
    }
	void Start () {
	    
	}
	
    public void AddItem(string num,string bg,string name)
    {
        int index = itemlist.Count;
        
        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1,1,1);
        // Columns step Width/4 = 72.5 from x = -145, so the fifth column (index%5 == 4) lands at
        // +145. Each row sits Height = 80 below the last. Example: index 7 goes to x = -145 +
        // 2*72.5 = 0, one row below the template.
        item.transform.localPosition = new Vector3(-Width / 2 + index%5 * (Width / 4), CopyItem.transform.localPosition.y - Height * (index / 5), 0);

        item.transform.FindChild("count").GetComponent<UILabel>().text = num;
        item.transform.FindChild("bg").GetComponent<DynamicTexture>().SetTexture(bg);
        item.transform.FindChild("name").GetComponent<UILabel>().text = name;

        // Each row after the first adds 80 to Bg.height when its first cell is placed (index 5,
        // 10, ...).
        if(index > 0 && index % 5 == 0)
        {
            Bg.height += 80;
        }
        itemlist.Add(item);
    }
}
