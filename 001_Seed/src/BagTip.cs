/*
 * Fills the labels and toggles the child objects of an item tooltip panel from values passed in by
 * callers. SetDesc and SetEquipDesc exclude each other: one shows two free-text descriptions and
 * hides the property block, the other does the reverse. The sell value and the use-items list are
 * likewise shown one at a time, and SetCleanUseItems hides both.
 */
using UnityEngine;

public class BagTip : MonoBehaviour {

    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel careerLabel;
    public UILabel careerTextLabel;
    public UILabel describeAssistLabel;
    public UILabel describeLabel;
    public UILabel describeLabel2;
    
    public GameObject propsObj;
    public UILabel[] propsLab;

    public UILabel UseName;

    public GameObject getSellObj;
    public UILabel sellVal;
    public GameObject getItemsObj;
    public UILabel[] getItemsLab;

    public GameObject[] UseBtn;
    public UILabel[] UseBtnLab;

    public Transform  hintTran;
    public GameObject TipObj;
    public GameObject matInfo;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetName(string name )
    {
        nameLabel.text = name;
    }

    public void SetLevel(string levelStr)
    {
        levelLabel.text = levelStr;
    }

    public void SetDescAssist(string descAssist)
    {
        describeAssistLabel.text = descAssist;
    }

    public void SetDesc(string desc, string desc2)
    {
        propsObj.SetActive(false);
        describeLabel.enabled = true;
        describeLabel.text = desc;
        describeLabel2.enabled = true;
        describeLabel2.text = desc2;

        // Places the second description 10 units below the first, using the first label's height
        // after its text is set; a first label at y 0 with height 40 puts the second at y -50.
        Vector3 localPos = describeLabel.transform.localPosition;
        localPos.y -= describeLabel.height+10;
        describeLabel2.transform.localPosition = localPos;
    }

    public void SetEquipDesc(string[] propsDesc)
    {
        propsObj.SetActive(true);
        describeLabel.enabled = false;
        describeLabel2.enabled = false;

        // Fills property labels in order, then blanks the rest so lines from an earlier item do
        // not linger; propsDesc must have no more entries than propsLab or the indexing throws.
        int index = 0;
        for (; index < propsDesc.Length; index++)
        {
            propsLab[index].text = propsDesc[index];
        }

        for (; index < propsLab.Length; index++)
        {
            propsLab[index].text = string.Empty;
        }
    }
    
    public void SetUseName(string useName)
    {
        UseName.text = useName;
    }

    public void SetCleanUseItems()
    {
        getItemsObj.SetActive(false);
        getSellObj.SetActive(false);
        sellVal.text = string.Empty;
    }
    public void SetSellVal(int val)
    {
        getSellObj.SetActive(true);
        getItemsObj.SetActive(false);
        sellVal.text = val.ToString();
    }
    public void SetUseItems(string[] useItemsInfo)
    {
        getSellObj.SetActive(false);
        getItemsObj.SetActive(true);
        // Same fill-then-blank pattern as SetEquipDesc; useItemsInfo must not outnumber
        // getItemsLab.
        int index = 0;
        for ( ;index < useItemsInfo.Length; index++)
        {
            getItemsLab[index].text = useItemsInfo[index];
        }

        for ( ; index < getItemsLab.Length; index++)
        {
            getItemsLab[index].text = string.Empty;
        }
    }

    public void SetBtnEnable(int index,bool isEnable)
    {
        // Activates or deactivates the whole button object rather than just disabling input.
        UseBtn[index].SetActive(isEnable);
    }

    public void SetBtnLab(int index,string name)
    {
        UseBtnLab[index].text = name;
    }

    public void SetCareer(string career)
    {
        // A null or empty career hides careerLabel and clears the text, so no career row shows.
        if (string.IsNullOrEmpty(career))
        {
            careerLabel.enabled = false;
            careerTextLabel.text = string.Empty;
        }
        else
        {
            careerLabel.enabled = true;
            careerTextLabel.text = career;
        }
    }

}
