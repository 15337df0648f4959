/*
 * ChangeTap shows one tab object, chosen by its TreasureType index, and hides the others. The
 * setters write money, costs, names and free-draw countdowns straight into labels, with each cost
 * given as text for a single draw and a ten-draw. Stars and both rows of page dots are rebuilt
 * from hidden templates through one shared Clone helper, which lays clones out in a row pointWidth
 * apart. The UpdatePoint methods then light only the dot at the given index. Awake must hide the
 * templates before any clones are made.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The treasure draw: a pet tab, an equipment tab and a crystal tab. The pet and equipment tabs
/// show the model on offer with one page dot per offer, their costs and free-draw countdowns.
/// </summary>
public class JPTreasure : MonoBehaviour
{
    /// <summary>
    /// The order of the members matters, because their values are used as indexes into taps.
    /// </summary>
    public enum TreasureType
    {
        PETTREASURE,
        EQUIPTREASURE,
        JINSHITREASURE,
    }

    public static JPTreasure Instance = null;

    public GameObject[] taps = new GameObject[3];		//by TreasureType
    public UILabel blueDiamondLab;
    public UILabel crystalLab;
    public UILabel ticketLab;
    public UILabel redDiamondLab;

    public Transform petModel;
    public DynamicTexture petTexture;
    public UILabel petName;
    public GameObject copyStar;
    public GameObject copyPetPoint;
    public GameObject petFreeObj;
    public UILabel petFreeTime;
    public UILabel petOneResLabel;
    public UILabel petTenResLabel;
    public UILabel petOneDiamondLabel;
    public UILabel petTenDiamondLabel;

    public Transform equipModel;
    public DynamicTexture equipTexture;
    public UILabel equipName;
    public UILabel equipProps;
    public GameObject copyEquipPoint;
    public GameObject equipFreeObj;
    public UILabel equipFreeTime;
    public UILabel equipOneResLabel;
    public UILabel equipTenResLabel;
    public UILabel equipOneDiamondLabel;
    public UILabel equipTenDiamondLabel;
    /// <summary>
    /// Used for the stars as well as both dot rows. With 20, the third clone sits 40 to the right
    /// of its template.
    /// </summary>
    public int pointWidth = 20;

    /// <summary>
    /// Kept only so the next CreatePetStarItems call can destroy them.
    /// </summary>
    private List<GameObject> stars = new List<GameObject>();
    private List<BannerPointItem> petPoints = new List<BannerPointItem>();
    private List<BannerPointItem> equipPoints = new List<BannerPointItem>();

    void Awake()
    {
        Instance = this;
        copyStar.transform.localScale = Vector3.zero;
        copyPetPoint.transform.localScale = Vector3.zero;
        copyEquipPoint.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Write-only: it toggles the free-draw object, and nothing reads the value back.
    /// </summary>
    public bool petFree
    {
        set { petFreeObj.SetActive(value); }
    }

    public bool equipFree
    {
        set { equipFreeObj.SetActive(value); }
    }

    public void ChangeTap(TreasureType type)
    {
        for (int i = 0; i < taps.Length; i++)
        {
            // If taps is longer than the enum, the extra tabs never match and stay hidden.
            taps[i].SetActive(i == (int)type);
        }
    }

    public void SetMoney(int blueDiamond, int crystal, int ticket, int redDiamond)
    {
        blueDiamondLab.text = blueDiamond.ToString();
        crystalLab.text = crystal.ToString();
        ticketLab.text = ticket.ToString();
        redDiamondLab.text = redDiamond.ToString();
    }

    public void SetPetFreeTime(string time)
    {
        petFreeTime.text = time;
    }

    public void SetEquipFreeTime(string time)
    {
        equipFreeTime.text = time;
    }

    public void SetPetResCost(string one, string ten)
    {
        petOneResLabel.text = one;
        petTenResLabel.text = ten;
    }

    public void SetPetDiamondCost(string one, string ten)
    {
        petOneDiamondLabel.text = one;
        petTenDiamondLabel.text = ten;
    }

    public void SetEquipResCost(string one, string ten)
    {
        equipOneResLabel.text = one;
        equipTenResLabel.text = ten;
    }

    public void SetEquipDiamondCost(string one, string ten)
    {
        equipOneDiamondLabel.text = one;
        equipTenDiamondLabel.text = ten;
    }

    public void SetPetTexture(string texture)
    {
        petTexture.SetTexture(texture);
    }

    public void SetEquipTexture(string texture)
    {
        equipTexture.SetTexture(texture);
    }

    public void SetPetName(string name)
    {
        petName.text = name;
    }

    public void SetEquipInfo(string name, string props)
    {
        equipName.text = name;
        equipProps.text = props;
    }

    public void CreatePetStarItems(int count)
    {
        // Old stars are destroyed first, so count is the new total rather than an increase, and 0
        // leaves no stars.
        for (int i = 0; i < stars.Count; i++)
        {
            Destroy(stars[i]);
        }
        stars.Clear();
        for (int i = 0; i < count; i++)
        {
            stars.Add(Clone(copyStar, i));
        }
    }

    public void CreatePetPointItems(int count)
    {
        CreatePoints(copyPetPoint, petPoints, count);
    }

    public void CreateEquipPointItems(int count)
    {
        CreatePoints(copyEquipPoint, equipPoints, count);
    }

    public void UpdatePetPointStatus(int index)
    {
        UpdatePoints(petPoints, index);
    }

    public void UpdateEquipPointStatus(int index)
    {
        UpdatePoints(equipPoints, index);
    }

    private void CreatePoints(GameObject copy, List<BannerPointItem> points, int count)
    {
        // The list is cleared and rebuilt, so it always holds exactly count dots.
        for (int i = 0; i < points.Count; i++)
        {
            Destroy(points[i].gameObject);
        }
        points.Clear();
        for (int i = 0; i < count; i++)
        {
            // The template must carry a BannerPointItem, or GetComponent gives null and null is
            // stored in the list.
            points.Add(Clone(copy, i).GetComponent<BannerPointItem>());
        }
    }

    private void UpdatePoints(List<BannerPointItem> points, int index)
    {
        // An index outside 0 to count-1 turns every dot off.
        for (int i = 0; i < points.Count; i++)
        {
            points[i].SetPoint(i == index);
        }
    }

    private GameObject Clone(GameObject copy, int index)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        obj.transform.parent = copy.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Offsets are measured from the template, so clone 0 sits exactly on the hidden template.
        obj.transform.localPosition = copy.transform.localPosition + new Vector3(pointWidth * index, 0, 0);
        return obj;
    }
}
