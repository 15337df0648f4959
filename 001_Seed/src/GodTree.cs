using UnityEngine;

/// <summary>
/// The god tree: its picture, level and bars, the bless and harvest buttons (each with an active
/// and an inactive look) and the log.
/// </summary>
public class GodTree : MonoBehaviour
{
    public static GodTree Instance = null;

    public DynamicTexture treeTex;
    public GUIModel guiModel;
    public UILabel treeLev;
    public UILabel playerName;
    public BlessBarControl blessBarCtr;
    public TreeBarControl treeBarCtr;
    public Transform blessBtnAct;
    public Transform blessBtnDisAct;
    public Transform harvestBtnAct;
    public Transform harvestBtnDisAct;
    public GameObject harvestEffect;
    public Transform myTreeAct;
    public Transform myTreeDisAct;
    public GodTreeLogItems logItemsCtr;

    void Awake()
    {
        Instance = this;
    }
}
