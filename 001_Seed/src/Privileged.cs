/*
 * Drives a privilege purchase panel of per-tier cards, where a 1-based type selects the entry in
 * parallel arrays such as moneyLab, btnObj, mLastDescLab and takedBtn. ShowBuyInfo switches the
 * chosen card between a buy button and a taken state and moves the highlight effect onto it. For
 * an untaken state, SetTakeBtnInfo sets that card's taken button text and sprite and disables its
 * click. CreateDesc grows or trims a column of star and description rows cloned from originStar
 * and originLab, and SetDescInfo fills them. Awake stores the component in the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;


public class Privileged : MonoBehaviour 
{
    public static Privileged Instance = null;

    //tips 描述
    public UILabel[] mLastDescLab;
    public Transform[] btnObj;

    //币种
    public UILabel[] moneyLab;
    
	//tips
    public Transform HintObj;
    public UILabel hintDescLab;
    public UILabel hintCostLab;
    
    //头像，标题
    public UILabel titleLab;
    public UISprite originStar;
    //描述
    public List<UISprite> StarL = new List<UISprite>();
    public List<UILabel> descL = new List<UILabel>();
    public int offsetPos = 100;
    public UILabel originLab; 

    //光效
    public Transform EffectTran;
    public Transform[] cardObj;

    //已领取
    public Transform[] takedBtn;
    public UILabel[] takedLab;
    public UISprite[] takedBg;
    public UISprite[] hintMsgBg;

    void Awake() 
    {
        Instance = this;
    }
	// Use this for initialization
	void Start () {
        // Until ShowBuyInfo runs, the effect sits on the second card.
        EffectTran.position = cardObj[1].position;
	}
    void OnDestroy()
    {
        StarL.Clear();
        descL.Clear();
    }

    //设置价格
	public void SetCostMoney (int type ,string coinStr)
	{
		// Type is 1-based, so type 1 writes moneyLab[0].
		moneyLab [type - 1].text = coinStr;
    }

    public void ShowBuyInfo(int type, string lastDescLab, bool isBtn, string titleStr, bool isTaken = true, string takeLabelDesc = "", string takePicName = "")
    {
        titleLab.text = titleStr;

        // Clears every card's button and description first, so that afterward only the selected
        // card shows either one.
        for (int i = 0; i < btnObj.Length; i++) 
        {
            btnObj[i].localScale = Vector3.zero;
            mLastDescLab[i].enabled = false;
        }

        int index = type - 1;
        if (isBtn == true)
        {
            btnObj[index].localScale = Vector3.one;
            takedBtn[index].localScale = Vector3.zero;
        }
        else 
        {
            mLastDescLab[index].enabled = true;
            mLastDescLab[index].text = lastDescLab;

            btnObj[index].localScale = Vector3.zero;
            
            takedBtn[index].localScale = Vector3.one;
            // When isTaken is false, the taken button gets new text and a new sprite, loses its
            // click and hides its hint background.
            if (isTaken == false)
            {
                SetTakeBtnInfo(isTaken, index, takeLabelDesc, takePicName);
            }
        }
        
        EffectTran.position = cardObj[index].position;
    }

    public void SetHint(bool isHide)
    {
        // True hides the hint panel and false shows it.
        if(isHide)
        {
            HintObj.gameObject.SetActive(false);
        }
        else
        {
            HintObj.gameObject.SetActive(true);
        }
    }
    public void SetTakeBtnInfo(bool isTaken, int i, string takeLabelDesc, string takePicName)
    {
        if (isTaken == false)
        {
            takedLab[i].text = takeLabelDesc;
            takedBg[i].spriteName = takePicName;

            //禁用点击
            takedBtn[i].gameObject.GetComponent<NGUIButtonEvent>().ButtonEnable = false;

            //隐藏 描述
            hintMsgBg[i].transform.localScale = Vector3.zero;
        }
    }
    public void SetHintInfo(string desc, string costStr)
    {
        hintDescLab.text = desc;
        hintCostLab.text = costStr;
    }

    public void CreateDesc (int count)
    {
        // Shrinking only disables rows from count upward and keeps their objects for reuse. Rows
        // below count are not re-enabled here; SetDescInfo does that.
        if (StarL.Count > count)
        {
            for (int i = StarL.Count, j = count; j < i; j++)
            {
                StarL[j].enabled = false;
                descL[j].enabled = false;
            }
        }
        else 
        {
            for (int i = StarL.Count; i < count; i++) 
            {
                
                GameObject copyObj = Instantiate(originStar.gameObject) as GameObject;
                copyObj.transform.parent = originStar.transform.parent;
                // Row i sits offsetPos × i below the original, so with 100 row 2 is 200 lower. Row
                // 0 overlaps the original, which is disabled afterward.
                copyObj.transform.localPosition = new Vector3(originStar.transform.localPosition.x, originStar.transform.localPosition.y - offsetPos * i, 0f);
                copyObj.transform.localScale = Vector3.one;
                
                StarL.Add(copyObj.GetComponent<UISprite>());

                copyObj = Instantiate(originLab.gameObject) as GameObject;
                copyObj.transform.parent = originLab.transform.parent;
                copyObj.transform.localPosition = new Vector3(originLab.transform.localPosition.x, originLab.transform.localPosition.y - offsetPos * i, 0f);
                copyObj.transform.localScale = Vector3.one;
                
                descL.Add(copyObj.GetComponent<UILabel>());
            }
        }

        originLab.enabled = false;
        originStar.enabled = false;
    }

    public void SetDescInfo (int index ,string desc)
    {
        // Row 4 is disabled here while its text is still set; every other index is shown.
        if (index == 4)
        {
            descL[index].enabled = false;
            StarL[index].enabled = false;
        }
        else
        {
            descL[index].enabled = true;
            StarL[index].enabled = true;
        }
        descL[index].text = desc;
    }

}
