/*
 * Builds a vertical list of equipment rows by cloning copyItem, tagging each row with its index,
 * and keeps the rows in itemsList so GetEquipItem and SetClickEffect can reach them by index.
 * CreateItems clears the old rows first, hides the template, sizes the scroll panel, and shows the
 * empty hint when count is zero.
 */
using UnityEngine;
using System.Collections;

public class PetEquipItemsControl : MonoBehaviour {

	public GameObject copyItem;
	public UIPanelController PanelCol;
	public Transform effectTran;
	private ArrayList itemsList = new ArrayList();
	public int offsetPos = 110;
	public UILabel hintNoItemLab;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void CreateItems(int count)
	{
		ClearItems();
		
		for(int i=0;i<count;i++)
		{
			GameObject newItem = Instantiate(copyItem) as GameObject ;
			newItem.transform.parent = transform;
			// Row i sits offsetPos × i below the template; with the default 110, row 2 is 220
			// lower.
			newItem.transform.localPosition = new Vector3(copyItem.transform.localPosition.x,copyItem.transform.localPosition.y - offsetPos *i,0) ;
			newItem.transform.localScale = Vector3.one;
			newItem.GetComponent<PetEquipItem>().ItemID = i;
			newItem.GetComponent<PetEquipItem>().InitDealEventId();
			newItem.name = "PetEquipItem" + i.ToString();
			itemsList.Add(newItem);
			
		}
	
		copyItem.transform.localScale = Vector3.zero;
		
		// Scroll extent beyond about four visible rows, clamped at zero; for example, 6 rows give
		// 1.9 × 110 = 209, and 4 or fewer give 0.
		PanelCol.bottom = (itemsList.Count - 4.1f)*offsetPos;
		if(PanelCol.bottom < 0)
			PanelCol.bottom = 0;
		
		hintNoItemLab.enabled = false;
		if(count == 0)
		{
			// With no rows, the click effect is hidden as well as the hint being shown.
			effectTran.localScale = Vector3.zero;
			hintNoItemLab.enabled = true;
		}
	}
	
	public void ClearItems()
	{
		for(int i=0;i<itemsList.Count;i++)
		{
			Destroy((GameObject)itemsList[i]);
		}
		
		itemsList.Clear();
	}
	
	public PetEquipItem GetEquipItem(int index)
	{
		return ((GameObject)itemsList[index]).GetComponent<PetEquipItem>();
	}
	
	public void SetClickEffect(int index)
	{
		effectTran.localScale = Vector3.one;
		effectTran.position = ((GameObject)itemsList[index]).transform.position;
	}
	
}
