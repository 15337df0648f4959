using UnityEngine;

/// <summary>
/// The level up popup: level, stamina and combat before and after, and at a promotion the old and
/// new career name beside the model. It shows after the given delay.
/// </summary>
public class LevelUp : MonoBehaviour
{
    public static LevelUp Instance = null;

    public GameObject content;
    public Transform avaterTra;
    public UILabel[] levelLab = new UILabel[2];
    public UILabel[] staminaLab = new UILabel[2];
    public UILabel[] combatLab = new UILabel[2];
    public GameObject promotion;
    public UILabel[] nameLab = new UILabel[2];

    private float time = 0;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            content.SetActive(time <= 0);
        }
    }

    public void ShowFrame(int preLevel, int level, int oldStamina, int stamina, int oldCombat, int combat, float delay)
    {
        ShowFrame(preLevel, level, oldStamina, stamina, oldCombat, combat, string.Empty, string.Empty, delay);
    }

    public void ShowFrame(int preLevel, int level, int oldStamina, int stamina, int oldCombat, int combat, string oldName, string name, float delay)
    {
        levelLab[0].text = preLevel.ToString();
        levelLab[1].text = level.ToString();
        staminaLab[0].text = oldStamina.ToString();
        staminaLab[1].text = stamina.ToString();
        combatLab[0].text = oldCombat.ToString();
        combatLab[1].text = combat.ToString();
        promotion.SetActive(!string.IsNullOrEmpty(name));
        nameLab[0].text = oldName;
        nameLab[1].text = name;
        time = delay;
        content.SetActive(delay <= 0);
    }
}
