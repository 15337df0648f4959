/*
 * One attribute row. It shows active/inactive and lock faces, the current value against its
 * maximum and the name, and colours the value by where it falls between min and max.
 */
using UnityEngine;

public class ConstellationStarInfoAtt : MonoBehaviour {

    public Transform activeTra;
    public Transform unactiveTra;

    public Transform lockTra;
    public Transform unlockTra;

    public UILabel valueLab;
    public UILabel valueMaxLab;
    public UILabel nameLab;
    

    Color32 colorWhite = new Color32(255, 255, 255, 255);
    Color32 colorGreen = new Color32(78,255,0,255);
    Color32 colorBlue = new Color32(0, 132, 255, 255);
    Color32 colorPurple = new Color32(188, 44, 255, 255);
    Color32 colorOrange = new Color32(255, 120, 0, 255);


    public void SetInfo(bool isActive, bool islock, int curValue, int valueMax, int valueMin, string name)
    {
        // Inactive rows only swap faces; the value and name labels keep their previous text.
        if (isActive)
        {
            activeTra.localScale = Vector3.one;
            unactiveTra.localScale = Vector3.zero;
            if (islock)
            {
                lockTra.localScale = Vector3.one;
                unlockTra.localScale = Vector3.zero;
            }
            else
            {
                lockTra.localScale = Vector3.zero;
                unlockTra.localScale = Vector3.one;
            }

            valueLab.text = curValue.ToString();
            valueMaxLab.text = valueMax.ToString();
            valueLab.color = GetValueColor(curValue, valueMax, valueMin);

            nameLab.text = name;
        }
        else
        {
            activeTra.localScale = Vector3.zero;
            unactiveTra.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Splits [min, max] into quarters using float bounds. For min 10 and max 50: 10–19 is green,
    /// 20–29 blue, 30–39 purple and 40–50 orange.
    /// </summary>
    Color32 GetValueColor(int v, int vMax, int vMin)
    {
        int vTotal = vMax - vMin;

        if (v >= vMin && v < ((float)vMin) + vTotal * 0.25f)
        {
            return colorGreen;
        }else if (v >= ((float)vMin)+vTotal * 0.25f && v < ((float)vMin) + vTotal * 0.5f)
        {
            return colorBlue;
        }else if (v >= ((float)vMin)+vTotal * 0.5f && v < ((float)vMin) + vTotal * 0.75f)
        {
            return colorPurple;
        }else if (v >= ((float)vMin)+vTotal * 0.75f && v <= vMax)
        {
            return colorOrange;
        }
        // White is for values outside [min, max], including every value when max is below min.
        // When min equals max, that one value falls into the last branch and shows orange.
        return colorWhite;
        
    }
}
