using UnityEngine;

/// <summary>
/// Training panel with attribute values and gains and the rank tiers; array entries at the same
/// index belong to the same attribute or tier.
/// </summary>
public class PetCulture : MonoBehaviour {
	
	public UILabel[] propTitleLab;
	public UILabel[] propLab;
	
	public UISprite[] propAddSprite;
	public UILabel[] propAddLab;
	
	public UILabel Money;
	public UISprite CheckUseMoney;
	
	public UILabel Coin;
	public UISprite CheckUseCoin;

	public GameObject[] effectObj;
	public DynamicTexture[] openBg;
	public DynamicTexture[] pressBg;
	public GameObject[] openObj;
	public GameObject[] unOpenObj;
	public UILabel[] openLab;
	public UILabel[] unOpenLab;
	public Transform HintTran;
	
	public static PetCulture Instance = null;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	/// <summary>
	/// 重置属性加成
	/// </summary>
	public void ResetPropAdd()
	{
		int len = propAddSprite.Length;
		for (int i = 0; i < len; i++) 
		{
			propAddSprite[i].transform.localScale = Vector3.zero;
			propAddLab[i].text = string.Empty;
		}
	}
	
	/// <summary>
	/// 设置属性名字
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='title'>
	/// Title.
	/// </param>
	public void SetPropTitle(int index, string title)
	{
		propTitleLab[index].text = title;
	}
	
	/// <summary>
	/// 设置属性进度
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='val'>
	/// Value.
	/// </param>
	/// <param name='total'>
	/// Total.
	/// </param>
	public void SetProp(int index, int val, int total)
	{
		propLab[index].text = val.ToString() + "/" + total.ToString();
	}
	
	/// <summary>
	/// 属性提高刺激
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='val'>
	/// Value.
	/// </param>
	public void SetPropAdd(int index, int val)
	{
		Vector3 scale = Vector3.one;
		if(val < 0)
		{
			scale.y = -1;
			propAddSprite[index].transform.localScale = scale;
			propAddLab[index].text = "[ff2800]" + val.ToString() + "[-]\u0003";
		}
		else if(val > 0)
		{
			scale.y = 1;
			propAddSprite[index].transform.localScale = scale;
			propAddLab[index].text = "[54ff00]+" + val.ToString() + "[-]\u0003";
		}
		else
		{
			scale.y = 0;
			propAddSprite[index].transform.localScale = scale;
			propAddLab[index].text = val.ToString();
		}
	}
	
	/// <summary>
	/// 设置超凡等级的开启
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='isOpen'>
	/// Is open.
	/// </param>
	public void SetRankOpen(int index, bool isOpen)
	{
		if(isOpen)
		{
			openObj[index].transform.localScale = Vector3.one;
			openBg[index].gameObject.transform.localScale = Vector3.one;
			unOpenObj[index].transform.localScale = Vector3.zero;
		}
		else
		{
			unOpenObj[index].transform.localScale = Vector3.one;
			openObj[index].transform.localScale = Vector3.zero;
			openBg[index].gameObject.transform.localScale = Vector3.zero;
		}
		pressBg[index].gameObject.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// 设置超凡等级
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='strRank'>
	/// String rank.
	/// </param>
	public void SetRankVal(int index, string strRank)
	{
		// Both labels get the same text so the value is right whichever of the open or locked
		// objects is visible.
		openLab[index].text = strRank;
		unOpenLab[index].text = strRank;
	}
	
	/// <summary>
	/// 设置超凡等级的按下
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	public void SetRankPress(int index)
	{
		int len = effectObj.Length;
		
		for(int i = 0; i < len; i++)
		{
			effectObj[i].transform.localScale = Vector3.zero;
			openBg[i].gameObject.transform.localScale = Vector3.one;
			pressBg[i].gameObject.transform.localScale = Vector3.zero;
		}
		
		effectObj[index].transform.localScale = Vector3.one;
		openBg[index].gameObject.transform.localScale = Vector3.zero;
		pressBg[index].gameObject.transform.localScale = Vector3.one;
	}
}

public class PropressValStr
{
	public float curVal;
	public int needVal;

	public int level;
}
