/*
 * Fills the tower ranking screen through its static Instance, which Awake sets and OnDestroy
 * clears. AddRankItem clones a row template into the total list's ScrollViewController.
 * SetSelfRank writes into a separate fixed row. Both fill a row through the same four
 * SamsaraTowerRankItem setters.
 */
using UnityEngine;

public class SamsaraTowerRank : MonoBehaviour {
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private SamsaraTowerRankItem rankItem;
    [SerializeField]
    private SamsaraTowerRankItem totalSelfItem;
    [SerializeField]
    private ScrollViewController totalController;

    public static SamsaraTowerRank Instance = null;
    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void SetTitleLabel(string title)
    {
        titleLabel.text = title;
    }

    /// <summary>
    /// Each call appends one more active row. Nothing here removes earlier rows.
    /// </summary>
    public void AddRankItem(int no, string name, int floor, string time)
    {
        GameObject item = Instantiate(rankItem.gameObject) as GameObject;
        item.transform.parent = totalController.transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        totalController.addItem(item.transform, false, false);

        SamsaraTowerRankItem items = item.GetComponent<SamsaraTowerRankItem>();
        items.SetRankIndex(no);
        items.SetRankName(name);
        items.SetRankFloor(floor);
        items.SetRankTime(time);
    }

    public void SetSelfRank(int no, string name, int floor, string time)
    {
        totalSelfItem.SetRankIndex(no);
        totalSelfItem.SetRankName(name);
        totalSelfItem.SetRankFloor(floor);
        totalSelfItem.SetRankTime(time);
    }
}
