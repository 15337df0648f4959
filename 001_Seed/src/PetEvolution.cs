/*
 * Fills the pet evolution panel: the current and next form's names, icon borders and icons,
 * whether the requirement is met, the cost slots, and a row of stat labels with optional bonus
 * labels beside them. A caller pushes each value in through the setters. The only data the
 * component keeps is propDic, which remembers the last value shown in each stat row so that the
 * next SetProp can pass both the old and the new value to SetNumber. Parts are shown and hidden by
 * setting local scale to one or zero, and in both stat setters the last row holds tenths of a
 * percent.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetEvolution : MonoBehaviour
{
    public UILabel ConditionLab;
	public UISprite conditionState;

    public UILabel CurName;
    public UILabel NextName;

    public UISprite CurIconBg;
    public UISprite NextIconBg;

    public DynamicTexture CurIcon;
    public DynamicTexture NextIcon;

    public Transform CanEvolutionTran;
    public Transform TopEvolutionTran;

    public DynamicTexture[] resIcon;
    public UISprite[] resBg;
    public UILabel[] resNum;
    public Transform[] resTran;

    //资质加成前
    public UILabel[] propLab;
    /// <summary>
    /// Last value written by SetProp for each row index; a missing key marks a row not shown yet,
    /// which gets plain text instead of SetNumber.
    /// </summary>
    public Dictionary<int, int> propDic = new Dictionary<int, int>();
    //资质加成后
    public UILabel[] propAddLab;
	public UISprite[] propAddArrow;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        propDic.Clear();
    }

    public void SetCondition(bool enough)
    {
        if (enough)
        {
            conditionState.spriteName = "cwjh_dacheng";
        }
        else
        {
            conditionState.spriteName = "cwjh_weidacheng";
        }
    }

    public void SetNameState(string curName,string nextName)
    {
        CurName.text = curName;
        NextName.text = nextName;
    }

    public void SetIconBorderState(string curIconQ,string nextIconQ)
    {
        CurIconBg.spriteName = curIconQ;
        NextIconBg.spriteName = nextIconQ;
    }

    public void SetIconState(string curIcon,string nextIcon)
    {
        CurIcon.SetTexture(curIcon);
        NextIcon.SetTexture(nextIcon);
    }

    public void SetTopEvolution(bool isTop)
    {
        // Zero scale hides a branch while leaving it active; after each call exactly one of the
        // top-tier and can-evolve branches is visible.
        if (isTop)
        {
            TopEvolutionTran.localScale = new Vector3(1, 1, 1);
            CanEvolutionTran.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            TopEvolutionTran.localScale = new Vector3(0, 0, 0);
            CanEvolutionTran.localScale = new Vector3(1, 1, 1);
        }
    }

    public void SetResInfo(int index,string icon,string iconBg,string num)
    {
        resIcon[index].SetTexture(icon);
        resBg[index].spriteName = iconBg;
        resNum[index].text = num;
    }

    public void SetResCount(int count)
    {
        // count must not exceed resTran.Length or resTran[i] throws. Example: count 2 with four
        // slots shows slots 0 and 1 and zero-scales 2 and 3; count 0 hides them all.
        for (int i = 0; i < count; i++)
        {
            resTran[i].localScale = new Vector3(1, 1, 1);
        }

        for (int i = count; i < resTran.Length; i++)
        {
            resTran[i].localScale = new Vector3(0, 0, 0);
        }
    }

    public void SetProp(int index,int val)
    {
        // After the first call for a row, the label receives the new value and the previous one
        // from propDic; propDic is updated only afterwards so the old value is still available.
        if (propDic.ContainsKey(index))
        {
            if (propLab.Length - 1 == index)
            {
                // The last row is in tenths of a percent with integer division, so 255 shows as
                // 25%, and the previous value is scaled the same way.
                propLab[index].SetNumber(val / 10, propDic[index]/10, "#%");
            }
            else
            {
                propLab[index].SetNumber(val, propDic[index], string.Empty);
            }

            propDic[index] = val;
        }
        else
        {
            propDic.Add(index,val);
            if (propLab.Length - 1 == index)
            {
                propLab[index].text = (val / 10).ToString() + "%";
            }
            else
            {
                propLab[index].text = val.ToString();
            }
            
        }

    }

    public void SetAddProp(int index,int addVal)
    {

        // A zero bonus empties the label rather than showing 0.
        if (addVal == 0)
        {
            propAddLab[index].text = string.Empty;
        }
        else
        {
            if (propAddLab.Length - 1 == index)
            {
                // [4eff00]...[-] is NGUI colour markup around the text; the last row again divides
                // by ten with truncation, so 57 appears as 5%.
                propAddLab[index].text = "[4eff00]" + (addVal / 10).ToString() + "%[-]";
            }
            else
            {
                propAddLab[index].text = "[4eff00]" + addVal.ToString() + "[-]";
            }
            
        }
        
    }

	public void ShowAddProp(bool isShow){
		if(isShow){
			for (int i = 0; i < propAddLab.Length; i++) {
				propAddLab[i].transform.localScale=new Vector3(1,1,1);
				// propAddArrow is read with the label index, so it needs at least as many slots as
				// propAddLab; null slots are allowed and skipped.
				if (null!=propAddArrow[i]) {
					propAddArrow[i].enabled=true;
				}
			}
		}else{
			for (int i = 0; i < propAddLab.Length; i++) {
				propAddLab[i].transform.localScale=new Vector3(0,0,0);
				if (null!=propAddArrow[i]) {
					propAddArrow[i].enabled=false;
				}
			}
		}
	}
}
