/*
 * Singleton view for opening a pet skill. SetName writes the name and widens its background to the
 * label's width plus 60 units.
 */
using UnityEngine;

public class PetSkillOpen : MonoBehaviour
{
    public static PetSkillOpen Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public UILabel Namelabel;
    public UISprite NameBg;
    public UISprite Icon;
    public UILabel Describelabel;
    public DynamicTexture CostIcon;
    public UILabel CostNameLab;
    public UILabel CostNumLab;
    public Transform HintTran;

    public void SetName(string name)
    {
        Namelabel.text = name;
        NameBg.width = Namelabel.width + 60;
    }
}
