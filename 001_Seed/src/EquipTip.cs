/*
 * Shows one equipment entry in a tip. The quality number selects the frame sprite in SetQuality
 * and also which quality effect is visible in SetEffect. The icon, name, item id and the two
 * button events are public fields set from outside. The two setters are independent and can be
 * called in either order.
 */
using UnityEngine;

public class EquipTip : MonoBehaviour {
    public DynamicTexture icon;
    public UISprite bg;
    public UILabel Equipname;
    public int itemid;
    public GameObject effectobj;
    public NGUIButtonEvent EquipItemEvent;
    public NGUIButtonEvent EquipEvent;

    /// <summary>
    /// Each of these five slots must reference a Transform before SetEffect runs, since every slot
    /// is dereferenced.
    /// </summary>
    public Transform[] effect=new Transform[5];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 根据装备品质设置背景框
    /// </summary>
    /// <param name="quality"></param>
    public void SetQuality(int quality)
    {
        // Values outside the six named qualities fall through to the default box1_bg frame.
        EquipmentCommon.EquipQuality_E qaf = (EquipmentCommon.EquipQuality_E)(quality);
        string qua = "box1_bg";
        switch (qaf)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                {
                    qua = "box1_bg";
                }
                break;
            case EquipmentCommon.EquipQuality_E.green:
                {
                    qua = "box2_bg";
                }
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                {
                    qua = "box3_bg";
                }
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                {
                    qua = "box4_bg";
                }
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                {
                    qua = "box5_bg";
                }
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                {
                    qua = "box6_bg";
                }
                break;
            default:
                {
                    qua = "box1_bg";
                }
                break;
        }
        bg.spriteName = qua;
    }
    /// <summary>
    /// 设置装备颜色的特效
    /// </summary>
    /// <param name="quality"></param>
    public void SetEffect(int quality)
    {
        // Activates only the slot whose index equals quality and hides the others. For example,
        // quality 2 shows effect[2]; a quality of 5 or more, or a negative one, hides all of them.
        for (int i = 0; i < effect.Length;++i)
        {
            if(i==quality)
            effect[i].gameObject.SetActive(true);
            else
                effect[i].gameObject.SetActive(false);
        }
    }
}
