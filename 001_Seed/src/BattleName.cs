/*
 * Exposes the battle name and value labels through a static Instance.
 */
using UnityEngine;

public class BattleName : MonoBehaviour
{
    public static BattleName Instance = null;

    public UILabel Name;
    public UILabel Value;

    void Awake()
    {
        Instance = this;
    }
}
