/*
 * Fills one attribute row: name, current and target values, a fill bar, a selection highlight, and
 * either a value text or a max marker, switched by scale.
 */
using UnityEngine;

public class ConstellationStarMapInfoAtt : MonoBehaviour
{
	public Transform selectTra;
	public UISprite barSpr;
	public UILabel valueLab;
	public UILabel curValueLab;
	public UILabel objValueLab;
	public UILabel nameLab;
	public Transform unMaxTra;
	public Transform maxTra;
	
	private float barMaxLength = 135;

	public void SetInfo(string name,string curValue,
						string objValue,float barLength,string valueStr,
						bool isSelect,bool isMax)
	{
		// ToString is called on name, curValue and objValue, so none of them may be null.
		nameLab.text = name.ToString();
		curValueLab.text = curValue.ToString();
		objValueLab.text = objValue.ToString();
		barSpr.fillAmount = barLength;
		
		BeSelect(isSelect);
		
		if(isMax == true)
		{
			unMaxTra.localScale = Vector3.zero;	
			maxTra.localScale = Vector3.one;
			// At max the value text is cleared and valueStr is ignored.
			valueLab.text = string.Empty;
		}
		else
		{
			unMaxTra.localScale = Vector3.one;
			maxTra.localScale = Vector3.zero;
			valueLab.text = valueStr;
		}
	}
	
	public void BeSelect(bool isSelect)
	{
		if(isSelect == true)
		{
			selectTra.localScale = Vector3.one;
		}
		else
		{
			selectTra.localScale = Vector3.zero;
		}
	}
}
