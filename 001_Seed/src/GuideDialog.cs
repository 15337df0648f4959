using UnityEngine;

/// <summary>
/// The dialog of a guide step.
/// </summary>
public class GuideDialog : MonoBehaviour
{
    public static GuideDialog Instance = null;

    public UILabel Text;
    public GUIModel guimodel;
    public BoxCollider boxCollider;

    void Awake()
    {
        Instance = this;
    }
}
