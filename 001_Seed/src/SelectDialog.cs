/*
 * Holds the title, details and two button labels of a dialog, published as Instance in Awake.
 */
using UnityEngine;

public class SelectDialog : MonoBehaviour
{
    public static SelectDialog Instance = null;
    public UILabel Title;
    public UILabel Details;
    public UILabel Button1;
    public UILabel Button2;

    void Awake()
    {
        Instance = this;
    }
}
