/*
 * Fills a reward panel by cloning a hidden template slot for each item, setting its icon, count,
 * quality and effect, and tagging its button with the item id and type. Awake publishes the
 * instance statically, sets a grid of 3 columns spaced 110 apart with rows 104 apart, and hides
 * the template by scaling it to zero. AddPackageItem places items in call order and stores them
 * keyed by that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewPackage : MonoBehaviour {
    public GameObject CopyItem;

    public DynamicTexture playericon;
    public UILabel title;
    public UILabel label;

    public UILabel label1;
    public UILabel label2;

    public UILabel buttonlable;
    public NGUIButtonEvent rechargebutton;
    public Dictionary<int, PackageItem> PackageItemlist = new Dictionary<int, PackageItem>();
    public int num;
    private int offsetY;
    private int offsetX;

    public static NewPackage Instance = null;

    public UISprite btnSpr;

    void Awake()
    {
        Instance = this;
        num = 3;
        offsetY = 104;
        offsetX = 110;

        CopyItem.transform.localScale = Vector3.zero;
    }
    
   	// Use this for initialization
	void Start () {
        if (playericon != null)
        {
            playericon.SetTexture("npc_rechange");
        }

	}

    public void AddPackageItem(string icon, string count, int quality, int itemid = 0, int itemType = 0)
    {
        // The key is the current count, so keys run 0 to Count-1 in insertion order.
        int index = PackageItemlist.Count;
        float x;

        GameObject go = (GameObject)GameObject.Instantiate(CopyItem);
        go.transform.parent = CopyItem.transform.parent;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        if (index < num)
        {
            x = CopyItem.transform.localPosition.x + index * offsetX;
            go.transform.localPosition = new Vector3(x, CopyItem.transform.localPosition.y, 0); 
        }
        else if(index >= num && index < num*2)
        {
            x = CopyItem.transform.localPosition.x + (index-num) * offsetX;
            go.transform.localPosition = new Vector3(x, CopyItem.transform.localPosition.y - offsetY, 0);  
        }

        PackageItem p = go.GetComponent<PackageItem>();
        p.id = index;
        p.itemid = itemid;
        p.icon.SetTexture(icon);
        p.count.text = count;
        p.SetQuality(quality);
        p.SetEffect(GetEffectIndex(quality));

        
        NGUIButtonEvent btup = go.GetComponent<NGUIButtonEvent>();
        // NGUIButtonEvent sends this Tag with its events; for example, itemid 1001 and type 2 give
        // "1001,2".
        btup.Tag = itemid.ToString() + "," + itemType.ToString();

        PackageItemlist.Add(index, p);

    }

    public PackageItem GetItemByIndex(int index)
    {
        if (index < PackageItemlist.Count)
            return PackageItemlist[index];
        return null;
    }


    /// <summary>
    /// Maps quality to an effect slot: yellow 1, orange 2, purple 3, blue 4, and normal, green or
    /// any other value 0.
    /// </summary>
    public int GetEffectIndex(int quality)
    {
        int index = 0;
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                index = 0;
                break;

            case EquipmentCommon.EquipQuality_E.green:
                index = 0;
                break;

            case EquipmentCommon.EquipQuality_E.blue:
                index = 4;
                break;

            case EquipmentCommon.EquipQuality_E.purple:
                index = 3;
                break;

            case EquipmentCommon.EquipQuality_E.orange:
                index = 2;
                break;

            case EquipmentCommon.EquipQuality_E.yellow:
                index = 1;
                break;


            default:
                index = 0;
                break;
        }
        return index;
    }
    
	// Update is called once per frame
	void Update () {
	}
}
