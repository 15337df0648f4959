/*
 * Backs the character creation screen and exposes itself through a static Instance set in Awake.
 * Start hides all four role effects. SetBack shows or hides BackTran by scaling it.
 */
using UnityEngine;

public class CreateCharacter : MonoBehaviour
{
    public static CreateCharacter Instance = null;
    void Awake()
    {
        Instance = this;
    }
    //角色类别
    //复选框
    public UITapGroup uiTabGroup;
    //界面开关
    public GameObject AccountObject;
    //昵称
    public UIInput NickName;
    //角色和描述
    public Transform BackTran;
    public Transform[] Introductions = new Transform[4];
    //四种角色的特效
    public GameObject[] Effect = new GameObject[4];
    //角色属性
    public UILabel[] Desc = new UILabel[4];
    public UILabel[] prop1 = new UILabel[4];
    public UILabel[] prop2 = new UILabel[4];
    public UILabel[] prop3 = new UILabel[4];

    void Start()
    {
        // Every Effect entry must be assigned, or SetActive throws.
        for (int i = 0; i < Effect.Length; i++)
        {
            Effect[i].SetActive(false);
        }
    }

    /// <summary>
    /// Hides the object by scaling it to zero while leaving it active.
    /// </summary>
    public void SetBack(bool isBack)
    {
        if (isBack)
        {
            BackTran.localScale = Vector3.one;
        }
        else
        {
            BackTran.localScale = Vector3.zero;
        }
    }
}
