/*
 * Builds the vertical list of defending pets from a template row and sizes the scroll panel to
 * match. PetDefendItem rows are numbered in creation order, and each rebuild first destroys the
 * previous rows.
 */
using UnityEngine;
using System.Collections;

public class PetItemsDefendControl : MonoBehaviour {

    public GameObject petItem;
    public UIPanelController PanelCol;

    private ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CreatePetDefendItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject pet = (GameObject)GameObject.Instantiate(petItem);
            pet.transform.parent = transform;
            pet.transform.localPosition = new Vector3(petItem.transform.localPosition.x, petItem.transform.localPosition.y - offsetPos * i, 0);
            pet.transform.localScale = Vector3.one;
            pet.GetComponent<PetDefendItem>().ItemID = i;
            pet.GetComponent<PetDefendItem>().InitDealEventId();
            pet.name = pet.name + i.ToString();
            petItemsList.Add(pet);
        }
        petItem.transform.localScale = Vector3.zero;
        // Here 4.5 rows fit: six rows at offset 110 give 1.5 × 110 = 165. When the list fits,
        // bottom is clamped to 0 and the lower scroll arrow is zero-scaled.
        PanelCol.bottom = (petItemsList.Count - 4.5f) * offsetPos;
        if (PanelCol.bottom < 0)
        {
            PanelCol.bottom = 0;
            PanelCol.Arrow_bottom.localScale = Vector3.zero;
        }
    }

	public void ClearItems()
    {
        for (int i = 0; i < petItemsList.Count; i++)
        {
            ((GameObject)petItemsList[i]).name = "WaitForDestory";
            Destroy((GameObject)petItemsList[i]);
        }
        petItemsList.Clear();
    }

    public PetDefendItem GetPetDefendItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetDefendItem>();
    }
}
