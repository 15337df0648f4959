/*
 * Plays the evolution-success effect for a fixed two seconds and sets the skill ids on the current
 * and next skill items. showEvolutionEffect(true) activates the effect object and starts the
 * countdown. While it runs, Update adds frame time and calls showEvolutionEffect(false) once
 * effectCD seconds have passed.
 */
using UnityEngine;
using DG.Tweening;

public class PetEvolutionSuccess : MonoBehaviour
{
    private const int effectCD = 2;

    public UILabel[] prop;
    public UISprite curSkillBg;
    public UISprite nextSkillBg;
    
    public UILabel curLvLab;
    public UILabel nextLvLab;

    public Transform SkillTran;
    //特效开始
    public GameObject evolve;
    public GUIModel guiModel;
    private float timer;
    private bool hasShowEffect;
    //特效结束

    public PetEvolutionSkillItem curSkill;
    public PetEvolutionSkillItem nextSkill;

    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance ran Awake last.
    /// </summary>
    public static PetEvolutionSuccess Instance = null;
    void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (hasShowEffect)
        {
            timer += Time.deltaTime;
            if (timer >= effectCD)
            {
                hasShowEffect = false;
                // timer is reset only here, when the countdown expires; a hide requested earlier
                // leaves elapsed time in place for the next show.
                timer = 0;
                showEvolutionEffect(false);
            }
        }
    }

    public void showEvolutionEffect(bool show)
    {
        evolve.SetActive(show);
        guiModel.UpCount = 0;
        hasShowEffect = show;
    }

    public void SetSkillIds(int cur,int next)
    {
        curSkill.SetSkillId(cur);
        nextSkill.SetSkillId(next);
    }
}
