/*
 * Shows a ticket's icon and tip text in a list entry.
 */
using UnityEngine;

public class JPTreasureShowTicketItem : MonoBehaviour {
	
	[SerializeField] private DynamicTexture ticketIcon;
	[SerializeField] private UILabel ticketTips;
	
	public int index;
	
	public void SetTicketIcon(string icon)
	{
		ticketIcon.SetTexture(icon);
	}
	public void SetTicketTips(string tips)
	{
		ticketTips.text = tips;
	}
}
