/*
 * A server tab that shows its name, carries a tag on its NGUIButtonEvent and shows one of two
 * backgrounds for its selection state. A click on an unselected tab asks ServerUI to select it.
 */
using UnityEngine;

public class ServerTag: MonoBehaviour
{
    public bool isMyServer = false;

    public UILabel nameLab;
    public UnityEngine.Transform selectBg;
    public UnityEngine.Transform unselectBg;

    private bool isSelectFlag = false;

    public void SetUI(string name, string tag, bool isSelect)
    {
        this.nameLab.text = name;
        this.gameObject.GetComponent<NGUIButtonEvent>().Tag = tag;
    }

    public void BeSelect(bool isSelect)
    {
        isSelectFlag = isSelect;
        if (isSelect)
        {
            // Visibility is switched by setting scale to 1 or 0.
            selectBg.localScale = Vector3.one;
            unselectBg.localScale = Vector3.zero;
        }
        else
        {
            selectBg.localScale = Vector3.zero;
            unselectBg.localScale = Vector3.one;
   }
    }

    void OnClick()
    {
        if (isSelectFlag == true)
            return;

        ServerUI.Instance.SelectTag(this);
    }
}
