using UnityEngine;

/// <summary>
/// The rewards of a finished task: up to four in Group1, more in Group2 (with the panel trans
/// moved down from pos).
/// </summary>
public class TaskAward : MonoBehaviour
{
    public static TaskAward Instance = null;

    public Transform trans;
    public Vector3 pos;
    public GameObject Group1;
    public GameObject Group2;
    public TaskAwardItem copyItem;
    public Vector2 itemSize = new Vector2(100, 100);
    public int column = 4;

    private int count = 0;

    void Awake()
    {
        Instance = this;
        pos = trans.localPosition;
        copyItem.gameObject.SetActive(false);
    }

    public void AddAwardItem(string icon, string name, int num, int quality, int id)
    {
        GameObject obj = Instantiate(copyItem.gameObject) as GameObject;
        obj.transform.parent = (Group1.activeSelf ? Group1 : Group2).transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(itemSize.x * (count % column), -itemSize.y * (count / column), 0);
        obj.SetActive(true);
        TaskAwardItem item = obj.GetComponent<TaskAwardItem>();
        item.id = id;
        item.name.text = name;
        item.SetIcon(icon);
        item.SetNum(num);
        item.SetQuality(quality);
        count++;
    }
}
