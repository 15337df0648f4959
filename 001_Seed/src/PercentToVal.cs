/*
 * Maps linearly between a fraction and the range minVal to maxVal, in both directions and without
 * clamping.
 */
using UnityEngine;

/// <summary>
/// 百分比与数值互相换算
/// </summary>
public class PercentToVal : MonoBehaviour {

    public float minVal;
    public float maxVal = 1;

    void Start () {
	
	}

    void Update () {
	
	}

    /// <summary>
    /// 获取值
    /// </summary>
    public float GetVal(float percent) {
        // Example: min 10 and max 20 give GetVal(0.25) = 12.5 and GetPercent(12.5) = 0.25.
        return minVal + (maxVal - minVal) * percent;
    }

    /// <summary>
    /// 获取百分比
    /// </summary>
    public float GetPercent(float curVal) {
        // If maxVal equals minVal, this float division gives infinity or NaN.
        return (curVal - minVal) / (maxVal - minVal);
    }
}
