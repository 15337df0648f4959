/*
 * Clones copyItem under the scroll view, activates it and adds it to the ScrollViewController.
 * Start empties the controller's item list first.
 */
using UnityEngine;

public class TreasureShow : MonoBehaviour {
    public UILabel titleLabel;
    public ScrollViewController svc;
    public GameObject copyItem;

    public static TreasureShow Instance = null;

    void Awake() {
        Instance = this;
    }

    void Start() {
        svc.itemList.Clear();
    }

    void Update() {

    }


    public void CreateItem() {
        GameObject itemObj = GameObject.Instantiate(copyItem) as GameObject;
        // Setting the parent keeps world values, so scale and position are reset in local space
        // afterwards.
        itemObj.transform.parent = svc.transform;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localPosition = Vector3.zero;



        itemObj.SetActive(true);

        

        svc.addItem(itemObj.transform, false, false);
    }
}
