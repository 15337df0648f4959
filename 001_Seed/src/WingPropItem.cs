using UnityEngine;

/// <summary>
/// A prop of the shown wing: its value now and at the next level, each with a bar from the value
/// at level 0 to the value at the top level of the star.
/// </summary>
public class WingPropItem : MonoBehaviour
{
	public UILabel nameLab;
	public UILabel valLab;
	public UISlider valBar;
	public UILabel nextValLab;
	public UISlider nextValBar;

	private int lowVal;

	public string PropName
	{
		set { nameLab.text = value; }
	}

	public void SetInitPropVal(int low, int max)
	{
		lowVal = low;
	}

	public void SetPropVal(int val, int max)
	{
		valLab.text = val.ToString();
		valBar.value = (float)(val - lowVal) / Mathf.Max(max - lowVal, 1);
	}

	public void SetNextPropVal(int val, int max)
	{
		nextValLab.gameObject.SetActive(true);
		nextValLab.text = val.ToString();
		nextValBar.value = (float)(val - lowVal) / Mathf.Max(max - lowVal, 1);
	}

	public void SetNoShowNextPropVal()
	{
		nextValLab.gameObject.SetActive(false);
		nextValBar.value = valBar.value;
	}
}
