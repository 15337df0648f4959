/*
 * Builds a horizontal row of fight slots by cloning a template and keeps the clones in creation
 * order. GetPetItem returns the PetFightItem at an index. CreatePetItems clears the previous
 * clones first, so list index, ItemID and button tag agree.
 */
using UnityEngine;
using System.Collections;

public class PetFightItemsControl : MonoBehaviour {

    public GameObject petItem;

    private ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;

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
            // Each clone sits offsetPos further right than the template: with the template at x 0
            // and offset 110, items land at 0, 110 and 220.
            pet.transform.localPosition = new Vector3(petItem.transform.localPosition.x + offsetPos*i, petItem.transform.localPosition.y, 0);
            // Needed because the template is zero-scaled after the first build and clones copy its
            // scale.
            pet.transform.localScale = Vector3.one;
            pet.GetComponent<PetFightItem>().ItemID = i;
            pet.GetComponent<PetFightItem>().InitDealEventId();
            pet.name = pet.name + i.ToString();
            petItemsList.Add(pet);
        }
        petItem.transform.localScale = Vector3.zero;
    }

    public void ClearItems()
    {
        for (int i = 0; i < petItemsList.Count; i++)
        {
            Destroy((GameObject)petItemsList[i]);
        }
        petItemsList.Clear();
    }

    public PetFightItem GetPetItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetFightItem>();
    }
}
