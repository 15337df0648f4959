/*
 * Drives the pet detail screen: text setters for power, name and rank, a follow checkmark, a stat
 * label row, a generated row of growth sprites, and a tab switch that decides which of six
 * sub-panels is visible. SetClick shows one panel by scaling it to one and zeroing the others,
 * moves the tab highlight onto the matching button, and always ends by hiding the equipment
 * highlight. SetEquipEffect can then place that highlight on one equipment slot. The growth
 * sprites are clones of growPic tracked in growPicsList; CreateGrowPicItems rebuilds them and they
 * are destroyed with the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetInfo : MonoBehaviour {
    public UILabel powerLab;
    public string Power
    {
        set{
            powerLab.text = value;
        }
    }
    public UILabel namelabel;
    public string Name
    {
        get { return namelabel.text; }
        set
        {
            namelabel.text = value;
        }
    }
    public UILabel ranklabel;
    public string Rank
    {
        set
        {
            ranklabel.text = value;
        }
    }

    public UISprite followCheck;

    public Transform btnClickEffect;
	public Transform EquipClickEffect;

    public Transform cultureBtnTran;
    public Transform cultureTran;

    public Transform evolutionBtnTran;
    public Transform evolutionTran;

    public Transform petTran;

	public Transform equipListTran;
	/// <summary>
	/// Equipment slots used only as position targets by SetEquipEffect; any index passed there must
	/// be within this array.
	/// </summary>
	public PetEquipmentItem[] petEquips = new PetEquipmentItem[4];

    public Transform destinyRoot;
    public Transform destinyButton;

    public Transform sacrographRoot;
    public Transform sacrographButton;

    public UILabel[] propLab;

    public GameObject growPic;
    /// <summary>
    /// Clones made by CreateGrowPicItems, in left-to-right order; SetGrowPic indexes into this
    /// list.
    /// </summary>
    public List<UISprite> growPicsList = new List<UISprite>();
    public int offsetPos = 160;

	// Use this for initialization
	void Awake () {

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CreateGrowPicItems(int count)
    {
        ClearGrowPicItems();
        for (int i = 0; i < count; i++)
        {
            GameObject pet = (GameObject)GameObject.Instantiate(growPic);
            // Clones share the template's parent and step offsetPos to the right: with the
            // template at x 0 and offset 160, items land at 0, 160 and 320.
            pet.transform.parent = growPic.transform.parent;
            pet.transform.localPosition = new Vector3(growPic.transform.localPosition.x + offsetPos * i, growPic.transform.localPosition.y, 0);
            // Set explicitly because the template is zero-scaled after the first build, and clones
            // copy its scale.
            pet.transform.localScale = Vector3.one;
            UISprite sprite = pet.GetComponent<UISprite>();
            growPicsList.Add(sprite);
        }
        // The template stays in place, hidden, as the source for the next rebuild.
        growPic.transform.localScale = Vector3.zero;
    }

    private void ClearGrowPicItems()
    {
        for (int i = 0; i < growPicsList.Count; i++)
        {
            // Destroy acts at the end of the frame; clearing the list at once means a rebuild in
            // the same frame starts again from index 0.
            Destroy(growPicsList[i].gameObject);
        }
        growPicsList.Clear();
    }

    public void SetGrowPic(int index,string pic)
    {
        growPicsList[index].spriteName = pic;
    }

    void OnDestroy()
    {
        ClearGrowPicItems();
    }

    public void SetFollow(bool isFollow)
    {
        followCheck.enabled = isFollow;
    }

    public void SetProp(int index, int val)
    {
        if (index==7 || index==8 || index==9)
        {
            // Rows 7, 8 and 9 hold tenths of a percent, shown with one decimal, so 125 becomes
            // 12.5%; every other row shows the raw integer.
            propLab[index].text = string.Format("{0:F1}%", val / 10.0f);
        }else
        {
            propLab[index].text = val.ToString();
        }
    }

    /// <summary>
    /// 设置显示的界面
    /// </summary>
    public void SetClick(int index)
    {
        // Tab indexes: 0 pet view, 1 culture, 2 destiny, 3 evolution, 4 equipment list, 5
        // sacrograph. Any other value changes no panel but still hides the equipment highlight
        // below.
        switch (index)
        {
            case 0:
                // The pet view and the equipment list hide the tab highlight instead of moving it.
                btnClickEffect.localScale = Vector3.zero;

                petTran.localScale = Vector3.one;

                cultureTran.localScale = Vector3.zero;

                evolutionTran.localScale = Vector3.zero;

                equipListTran.localScale = Vector3.zero;

                destinyRoot.localScale = Vector3.zero;

                sacrographRoot.localScale = Vector3.zero;
                break;
            case 1:
                btnClickEffect.localScale = Vector3.one;
                btnClickEffect.localPosition = cultureBtnTran.localPosition;

                petTran.localScale = Vector3.zero;

                cultureTran.localScale = Vector3.one;

                evolutionTran.localScale = Vector3.zero;

                equipListTran.localScale = Vector3.zero;

                destinyRoot.localScale = Vector3.zero;

                sacrographRoot.localScale = Vector3.zero;
                break;
            case 2:
                btnClickEffect.localScale = Vector3.one;
                btnClickEffect.localPosition = destinyButton.localPosition;

                petTran.localScale = Vector3.zero;

                cultureTran.localScale = Vector3.zero;

                evolutionTran.localScale = Vector3.zero;

                equipListTran.localScale = Vector3.zero;

                destinyRoot.localScale = Vector3.one;

                sacrographRoot.localScale = Vector3.zero;
                break;
            case 3:
                btnClickEffect.localScale = Vector3.one;
                // The evolution tab places the highlight at the culture button's position.
                btnClickEffect.localPosition = cultureBtnTran.localPosition;

                petTran.localScale = Vector3.zero;

                cultureTran.localScale = Vector3.zero;

                evolutionTran.localScale = Vector3.one;

                equipListTran.localScale = Vector3.zero;

                destinyRoot.localScale = Vector3.zero;

                sacrographRoot.localScale = Vector3.zero;
                break;
			case 4:
                btnClickEffect.localScale = Vector3.zero;

                petTran.localScale = Vector3.zero;

                cultureTran.localScale = Vector3.zero;

                evolutionTran.localScale = Vector3.zero;

                equipListTran.localScale = Vector3.one;

                destinyRoot.localScale = Vector3.zero;

                sacrographRoot.localScale = Vector3.zero;
                break;
            case 5:
                btnClickEffect.localScale = Vector3.one;

                petTran.localScale = Vector3.zero;

                cultureTran.localScale = Vector3.zero;

                evolutionTran.localScale = Vector3.zero;

                equipListTran.localScale = Vector3.zero;

                destinyRoot.localScale = Vector3.zero;

                sacrographRoot.localScale = Vector3.one;
                btnClickEffect.localPosition = sacrographButton.localPosition;
                break;
            default:
                break;
        }
		// Runs for every index, so switching tabs never leaves an equipment slot highlighted.
		SetEquipEffect(-1);
    }

	public void SetEquipEffect(int index)
	{
		if (index==-1) {
			EquipClickEffect.localScale=Vector3.zero;
		}else{
			EquipClickEffect.localScale=Vector3.one;
			// World position is copied rather than local, so the highlight lines up with the slot
			// whatever parents the two have.
			EquipClickEffect.position=petEquips[index].transform.position;
		}
	}
}
