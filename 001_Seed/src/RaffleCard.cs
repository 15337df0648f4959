using UnityEngine;

/// <summary>
/// A card of the raffle: face up it shows its reward, face down the cost of opening it.
/// </summary>
public class RaffleCard : MonoBehaviour
{
	public DynamicTexture icon;
	public UILabel nameLab;
	public UILabel numLab;
	public UILabel costLab;
	public GameObject front;
	public GameObject back;
	public int index;
	public bool isPositive;

	public void SetCard(string icon, string name, string num, int index)
	{
		this.icon.SetTexture(icon);
		nameLab.text = name;
		numLab.text = num;
		this.index = index;
	}

	public void Show(bool positive)
	{
		isPositive = positive;
		front.SetActive(positive);
		back.SetActive(!positive);
	}
}
