using UnityEngine;

/// <summary>
/// The level up and evolve effects of the sprite.
/// </summary>
public class LevelUpAndEvolve : MonoBehaviour
{
    public static LevelUpAndEvolve Instance = null;

    public GameObject levelup;
    public GameObject evolve;

    void Awake()
    {
        Instance = this;
    }
}
