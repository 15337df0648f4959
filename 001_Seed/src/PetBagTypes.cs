/*
 * Builds the whole pet list as PetBagType sections cloned from a template. Section i gets
 * smallItems[i] cards, so the array needs at least count entries. Sections are stacked downward by
 * their running heights, and the total sets the scroll panel's bottom extent.
 */
using UnityEngine;
using System.Collections;

public class PetBagTypes : MonoBehaviour 
{
	public GameObject petTypeItem;
	private int offsetPosY = 0;
	
	public UIPanelController PanelCol;

	private ArrayList petTypeItemsList = new ArrayList();


	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void CreatePetTypeItems(int count, int[] smallItems)
	{
		ClearItems();

		// Reset on each rebuild so the first section starts at the template's position.
		offsetPosY = 0;

		for(int i = 0; i < count; i++)
		{
			GameObject newPetType = Instantiate(petTypeItem) as GameObject;
			
			newPetType.transform.parent = transform;
		
			newPetType.transform.localPosition = new Vector3(petTypeItem.transform.localPosition.x
			                                                 , petTypeItem.transform.localPosition.y - offsetPosY, 0);
			newPetType.transform.localScale = Vector3.one;

			// Set before CreatePetItems because the child item IDs are derived from it.
			newPetType.GetComponent<PetBagType>().ItemId = i;

			newPetType.name = "PetBagType" + i.ToString();

			newPetType.GetComponent<PetBagType>().CreatePetItems(smallItems[i]);
			
			petTypeItemsList.Add(newPetType);

			// Added after positioning, so the next section starts directly below this one.
			offsetPosY += newPetType.GetComponent<PetBagType>().Height;
		}
		
		petTypeItem.transform.localScale = Vector3.zero;


		// A total height of 1242 gives 742; anything under 500 is clamped to 0.
		PanelCol.bottom = offsetPosY - 500;

		if(PanelCol.bottom < 0)
			PanelCol.bottom = 0;
	}

	public void ClearItems()
	{
		for (int i = 0; i < petTypeItemsList.Count; i++) 
		{
			Destroy((GameObject)petTypeItemsList[i]);
		}
		petTypeItemsList.Clear();	
	}

	public PetBagType GetPetBagTypeItem(int index)
	{
		return ((GameObject)petTypeItemsList[index]).GetComponent<PetBagType>();
	}
}
