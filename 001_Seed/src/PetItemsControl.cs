/*
 * Builds the vertical pet list from a template row, sizes the scroll panel to the list length, and
 * moves a selection effect onto a chosen row. Rows are numbered in creation order, matching ItemID
 * in PetItem, and each rebuild first destroys the previous rows.
 */
using UnityEngine;
using System.Collections;

public class PetItemsControl : MonoBehaviour {

    public GameObject petItem;
	public UIPanelController PanelCol;
    private ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;

    public Transform effectTran;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CreatePetItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject pet = (GameObject)GameObject.Instantiate(petItem);
            pet.transform.parent = transform;
            pet.transform.localPosition = new Vector3(petItem.transform.localPosition.x, petItem.transform.localPosition.y - offsetPos * i, 0);
            pet.transform.localScale = Vector3.one;
            pet.GetComponent<PetItem>().ItemID = i;
            pet.GetComponent<PetItem>().InitDealEventId();
            pet.name = pet.name + i.ToString();
            petItemsList.Add(pet);
        }
        petItem.transform.localScale = Vector3.zero;
		// About 3.2 rows fit without scrolling, so bottom is the overflow in local units: five
		// rows at offset 110 give 1.8 × 110 = 198, and three or fewer clamp to 0.
		PanelCol.bottom = (petItemsList.Count - 3.2f) * offsetPos;
		if(PanelCol.bottom<0)
		{
			PanelCol.bottom=0;
		}

        if (count == 0)
            effectTran.localScale = Vector3.zero;
    }
    
    public void ClearItems()
    {
        for (int i = 0; i < petItemsList.Count; i++)
        {
            ((GameObject)petItemsList[i]).name = "WaitForDestory";
            // Destroy is deferred to the end of the frame, so the rename marks rows that still
            // exist during this frame as ones being removed.
            Destroy((GameObject)petItemsList[i]);
        }
        petItemsList.Clear();
    }

    public PetItem GetPetItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetItem>();
    }

    public void SetClickEffect(int index)
    {
        effectTran.localScale = Vector3.one;
        effectTran.position = ((GameObject)petItemsList[index]).transform.position;
        // Fixed local shift to the right, applied after aligning with the row in world space.
        effectTran.localPosition += new Vector3(123, 0);
    }
}
