/*
 * Root of the pet screen: a static Instance holding references to its sub-panels, write-only
 * setters for the coin and diamond labels, and a level-up effect that hides itself.
 * showLevelUpEffect(true) activates the effect and starts the timer, and Update turns it off once
 * effectCD (2) seconds have passed.
 */
using UnityEngine;


public class Pet : MonoBehaviour {
    private const int effectCD = 2;
	public PetItemsControl petItemsControl;
    public PetFightItemsControl petFightItemsControl;
    public PetOwnSkillItemsControl petOwnSkillItemsControl;
    public PetInfo petInfo;
    public PetCultureControl petCultureControl;
    public PetEquipItemsControl petEquipItemsControl;
    public PetEvolution petEvolution;

	public Transform Model;

    public PetDestiny destiny;

    public PetSacrograph sacrograph;
    public NGUIButtonEvent tipEvent;
    public UILabel coinlabel;
    public UILabel diamondlabel;
    public GameObject levelup;
    public GUIModel guiModel;

    private float timer;
    private bool hasShowEffect;

	public static Pet  Instance = null;

    public string Coinlabel {
        set { coinlabel.text = value; }
    }
    public string Diamondlabel
    {
        set { diamondlabel.text = value; }
    }

	void Awake () {
		Instance = this;
	}

    void Update() {
        if(hasShowEffect)
        {
            timer += UnityEngine.Time.deltaTime;
            // timer only runs while the effect is shown and is reset when it expires.
            if(timer >= effectCD)
            {
                hasShowEffect = false;
                timer = 0;
                showLevelUpEffect(false);
            }
        }
    }

    public void setPetInfoObjActive(bool active) {
        if (active) {
            petOwnSkillItemsControl.transform.localScale = Vector3.one;
            // Toggles petInfo's grandparent transform, so the whole group above petInfo is shown
            // or hidden together with the skill list.
            petInfo.transform.parent.parent.localScale = Vector3.one;
        } else {
            petOwnSkillItemsControl.transform.localScale = Vector3.zero;
            petInfo.transform.parent.parent.localScale = Vector3.zero;
        }
    }

    public void showLevelUpEffect(bool show)
    {
        levelup.SetActive(show);
        guiModel.UpCount = 0;
        hasShowEffect = show;
    }
}
