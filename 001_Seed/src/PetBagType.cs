/*
 * Builds one section of the pet grid by cloning a template PetBagItem into four columns. It
 * records the section's Height so PetBagTypes can stack sections. ItemId must be set before
 * CreatePetItems because each item ID is derived from it.
 */
using UnityEngine;
using System.Collections;

public class PetBagType : MonoBehaviour 
{
	public GameObject petItem;
	public UILabel title;
	public Transform wholeTakenTrans;

	public int ItemId = -1;

	private ArrayList petItemsList = new ArrayList();

	private int height;

	/// <summary>
	/// 类型标题
	/// </summary>
	public string Title
	{	
		set{this.title.text = value;}
	}

	public int Height
	{
		get{return this.height;}
	}

	public int offsetPosX = 201;
	public int offsetPosY = 287;

	void Start () 
	{
	}
	
	void Update () 
	{
	
	}

	public void CreatePetItems(int count)
	{
		ClearItems();

		for(int i = 0; i < count; i++)
		{
			GameObject newPetItem = Instantiate(petItem) as GameObject;
			
			newPetItem.transform.parent = transform;
			
			// Column i % 4 moves right by offsetPosX and row i / 4 moves down by offsetPosY; i = 5
			// lands at x + 201, y - 287 with the defaults.
			newPetItem.transform.localPosition = new Vector3(petItem.transform.localPosition.x + offsetPosX * (i % 4)
			                                                 , petItem.transform.localPosition.y - offsetPosY * (i / 4), 0);
			newPetItem.transform.localScale = Vector3.one;

			// Section 2, item 5 gives ID 205; IDs stay distinct across sections only while count
			// is at most 100.
			newPetItem.GetComponent<PetBagItem>().ItemID = ItemId * 100 + i;
			newPetItem.GetComponent<PetBagItem>().InitDealEventId();

			newPetItem.name = "PetBagItem" + (ItemId * 100 + i).ToString();

			petItemsList.Add(newPetItem);
		}
		
		// The template is hidden only after cloning and stays a child, so later calls can clone it
		// again.
		petItem.transform.localScale = Vector3.zero;

		// Five items make 2 rows, giving 47 + 2 * 287 = 621; zero items give 47.
		height = 47 + Mathf.CeilToInt(petItemsList.Count / 4f) * offsetPosY;

	}

	public void ClearItems()
	{
		for (int i = 0; i < petItemsList.Count; i++) 
		{
			Destroy((GameObject)petItemsList[i]);
		}
		petItemsList.Clear();	
	}

	public PetBagItem GetPetBagItem(int index)
	{
		// An out-of-range index throws ArgumentOutOfRangeException from the ArrayList.
		return ((GameObject)petItemsList[index]).GetComponent<PetBagItem>();
	}
}
