/*
 * Fills one pet row of the degrade list from its info and shows either a combat or a defence
 * marker by state.
 */
using UnityEngine;

public class PetDegradePetItem : MonoBehaviour
{
	public Transform selectedEffect;
	public UILabel lblName;
	public UILabel lblRank;
	public UILabel lblCombatPower;
	public DynamicTexture icon;
	public Transform combat;
	public Transform defense;
	public UISprite iconBorder;

	public void UpdateView(PetDegradeView.PetDegradeItemInfo petInfo, bool isSelected, int index)
	{
		lblName.text = petInfo.name;
		lblRank.text = petInfo.rank;
		lblCombatPower.text = petInfo.combatPower;
		icon.SetTexture(petInfo.icon);
		iconBorder.spriteName = petInfo.borderName;
		
		// Any state other than DEFENSE or FIGHT hides both markers.
		switch(petInfo.state)
		{
			case PetDegradeView.PetState.DEFENSE:
				combat.localScale = Vector3.zero;
				defense.localScale = Vector3.one;
				break;
			case PetDegradeView.PetState.FIGHT:
				combat.localScale = Vector3.one;
				defense.localScale = Vector3.zero;
				break;
			default:
				combat.localScale = Vector3.zero;
				defense.localScale = Vector3.zero;
				break;
		}
		
		if (isSelected)
		{
			// The shared selection effect is moved onto this row; unselected rows leave it where
			// it is.
			selectedEffect.localPosition = transform.localPosition;
		}
		
		// The click tag carries the row index.
		GetComponent<NGUIButtonEvent>().Tag = index.ToString();
	}
}
