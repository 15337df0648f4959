/*
 * Each AddMultiRankItem call clones the hidden row template one offset further down and records
 * the row twice: by roleId for SetCurBg, and in call order for SetRankSprite. Rows must therefore
 * be added in rank order before SetRankSprite is called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chaos fight result: one row per player in rank order; the player's own row is highlighted
/// and the first rows show the rankSprites.
/// </summary>
public class MultiFightFinish : MonoBehaviour
{
    public static MultiFightFinish Instance = null;

    public GameObject copyItem;
    public Vector3 offset = new Vector3(0, -50, 0);
    public string[] rankSprites;

    /// <summary>
    /// Keyed by roleId; adding the same roleId again points the key at the newer row.
    /// </summary>
    private Dictionary<long, GameObject> items = new Dictionary<long, GameObject>();
    private List<GameObject> rows = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// isIn: the player is still in the fight.
    /// </summary>
    public void AddMultiRankItem(long roleId, string rank, string name, string kills, string dead, string score, bool isIn)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Row n sits at the template's position plus offset*n, so with the default offset the
        // third row (n = 2) is 100 units down.
        obj.transform.localPosition = copyItem.transform.localPosition + offset * rows.Count;
        obj.transform.FindChild("Rank").GetComponent<UILabel>().text = rank;
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Kills").GetComponent<UILabel>().text = kills;
        obj.transform.FindChild("Dead").GetComponent<UILabel>().text = dead;
        obj.transform.FindChild("Score").GetComponent<UILabel>().text = score;
        obj.transform.FindChild("Leave").gameObject.SetActive(!isIn);
        items[roleId] = obj;
        rows.Add(obj);
    }

    public void SetCurBg(long roleId)
    {
        // Throws KeyNotFoundException if roleId was never added.
        items[roleId].transform.FindChild("CurBg").gameObject.SetActive(true);
    }

    public void SetRankSprite()
    {
        // Stops at whichever list runs out first, so rows past the end of rankSprites keep the
        // template's sprite.
        for (int i = 0; i < rows.Count && i < rankSprites.Length; i++)
        {
            rows[i].transform.FindChild("RankSprite").GetComponent<UISprite>().spriteName = rankSprites[i];
        }
    }
}
