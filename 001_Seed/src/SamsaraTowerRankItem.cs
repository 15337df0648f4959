/*
 * One ranking row. It passes drags to the list's scroll controller and turns a rank number into a
 * choice of background and badge. The other setters copy the name, floor and time into labels.
 * SetRankIndex only switches objects on, never off.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraTowerRankItem : MonoBehaviour {
	
    [SerializeField]
    private UILabel rankIndex;
    [SerializeField]
    private UILabel rankName;
    [SerializeField]
    private UILabel rankFloor;
    [SerializeField]
    private UILabel rankTime;
    [SerializeField]
    private GameObject outRank;
    [SerializeField]
    private ScrollViewController controller;
    [SerializeField]
    private List<GameObject> rankBg = new List<GameObject>();
    [SerializeField]
    private List<GameObject> rankIcon = new List<GameObject>();

    void OnDrag(Vector2 delta)
    {
        controller.OnDrag(delta);
    }

    /// <summary>
    /// Ranks 1 to 3 use their own background and icon (rankBg and rankIcon at no - 1). Ranks 4 to
    /// 50 share rankBg[3] and show the number, so 17 shows "17". Zero, negative values and anything
    /// over 50 use rankBg[3] with the outRank object.
    /// </summary>
    public void SetRankIndex(int no)
    {
        if (no > 0 && no <= 3)
        {
            rankBg[no - 1].SetActive(true);
            rankIcon[no - 1].SetActive(true);
        }
        else if (no > 3 && no <= 50)
        {
            rankBg[3].SetActive(true);
            rankIndex.text = no.ToString();
            rankIndex.gameObject.SetActive(true);
        }
        else
        {
            rankBg[3].SetActive(true);
            outRank.SetActive(true);
        }
    }

    public void SetRankName(string name)
    {
        rankName.text = name;
    }

    public void SetRankFloor(int floor)
    {
        rankFloor.text = floor.ToString();
    }

    public void SetRankTime(string time)
    {
        rankTime.text = time;
    }
}
