using UnityEngine;

/// <summary>
/// The effect of a skill being unlocked; after time seconds it calls destoryEffectOpen.
/// </summary>
public class EffectOpenSkillLock : MonoBehaviour
{
    public delegate void DestoryEffectOpen();

    public static EffectOpenSkillLock Instance = null;

    public DestoryEffectOpen destoryEffectOpen;
    public float time = 2;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0 && destoryEffectOpen != null)
        {
            destoryEffectOpen();
            destoryEffectOpen = null;
        }
    }
}
