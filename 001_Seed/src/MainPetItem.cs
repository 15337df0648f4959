using UnityEngine;

/// <summary>
/// A fighting pet's head in the battle panel: icon, health bar and the damage it has dealt. A pet
/// at no health is shown disabled.
/// </summary>
public class MainPetItem : MonoBehaviour
{
	public long serverId;

	public DynamicTexture icon;
	public UISprite hpBar;
	public UILabel damageLab;
	public UISprite deadMask;	//covers a disabled pet

	public string PetTexture
	{
		set { icon.SetTexture(value); }
	}

	public bool Enable
	{
		set { deadMask.enabled = !value; }
	}

	/// <summary>
	/// percent is the health ratio, 0 to 1.
	/// </summary>
	public void SetHp(float percent)
	{
		hpBar.fillAmount = Mathf.Clamp01(percent);
	}

	public void SetDamage(string value)
	{
		damageLab.text = value;
	}
}
