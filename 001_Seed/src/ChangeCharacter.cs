using UnityEngine;
using Seed;

/// <summary>
/// Character selection: up to four role slots, filled in order; the slots left over show the
/// create button.
/// </summary>
public class ChangeCharacter : MonoBehaviour
{
    public static ChangeCharacter Instance = null;

    public UITapGroup uitapGroup;
    public UISprite[] Heads = new UISprite[4];
    public UILabel[] Names = new UILabel[4];
    public UILabel[] Levels = new UILabel[4];
    public GameObject[] CreateButtons = new GameObject[4];

    private int count = 0;

    void Awake()
    {
        Instance = this;
    }

    public void AddCharacter(int career, string name, int level)
    {
        Heads[count].spriteName = CommonTools.GetHeadIcon(career);
        Names[count].text = name;
        Levels[count].text = level.ToString();
        CreateButtons[count].SetActive(false);
        count++;
    }

    public void AutoAddCreateButton()
    {
        for (int i = count; i < CreateButtons.Length; i++)
        {
            CreateButtons[i].SetActive(true);
        }
    }
}
