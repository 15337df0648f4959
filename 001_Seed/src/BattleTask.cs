/*
 * Switches the task panel between three states by scaling the label and three buttons to one or
 * zero. Close hides the label, ShowOne shows only the base line, and ShowAll also shows the star-2
 * and star-3 lines. Each state leaves exactly one button visible.
 */
using UnityEngine;

public class BattleTask : MonoBehaviour {
    public Transform labelTra;
    public UISprite labelSpr;
    public Transform closeButton;
    public Transform openOneButton;
    public Transform openAllButton;

    public UILabel baseLab;
    public UILabel star2Lab;
    public Transform star2LabTra;
    public UILabel star3Lab;
    public Transform star3LabTra;

    public static BattleTask Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public void Close()
    {
        labelTra.localScale = Vector3.zero;
        closeButton.localScale = Vector3.one;
        openOneButton.localScale = Vector3.zero;
        openAllButton.localScale = Vector3.zero;
    }

    public void ShowOne()
    {
        labelTra.localScale = Vector3.one;
        // The background width follows the base label plus 60 units; the height is 30 for one line
        // and 70 when the star lines show.
        labelSpr.width = baseLab.width + 60;
        labelSpr.height = 30;
        star2LabTra.gameObject.SetActive(false);
        star3LabTra.gameObject.SetActive(false);

        closeButton.localScale = Vector3.zero;
        openOneButton.localScale = Vector3.one;
        openAllButton.localScale = Vector3.zero;
    }

    public void ShowAll()
    {
        labelTra.localScale = Vector3.one;
        labelSpr.width = baseLab.width + 60;
        labelSpr.height = 70;
        star2LabTra.gameObject.SetActive(true);
        star3LabTra.gameObject.SetActive(true);

        closeButton.localScale = Vector3.zero;
        openOneButton.localScale = Vector3.zero;
        openAllButton.localScale = Vector3.one;
    }
}
