using UnityEngine;

/// <summary>
/// The partner bag: paged partner cells.
/// </summary>
public class PartnerBag : MonoBehaviour
{
    public static PartnerBag Instance = null;

    public PartnerObjsController PartnerObjsController;

    void Awake()
    {
        Instance = this;
    }
}
