/*
 * Holds the revive panel's widgets and sets each one from outside through Instance: showing or
 * hiding it, the texts, the diamond cost, which other revive options appear, and the countdown
 * text and bar.
 */
using UnityEngine;

/// <summary>
/// Reviving in a team fight: for diamonds, for stamina or automatically, before the countdown
/// ends.
/// </summary>
public class TeamRevive : MonoBehaviour
{
    public static TeamRevive Instance = null;

    public GameObject content;
    public UILabel reviveTitle;
    public UILabel reviveTips1;
    public UILabel diamondCost;
    public GameObject staminaRevive;
    public GameObject autoRevive;
    public UILabel reviveTime;
    public UISlider reviveTimeBar;

    void Awake()
    {
        Instance = this;
    }

    public void ShowFrame(bool show)
    {
        // Hides only the content object, so this component keeps its Instance and can show it
        // again.
        content.SetActive(show);
    }

    public void SetReviveTitle(string title)
    {
        reviveTitle.text = title;
    }

    public void SetReviveTips1(string tips)
    {
        reviveTips1.text = tips;
    }

    public void SetDiamondReviveCost(int cost)
    {
        // The cost is shown as a plain whole number.
        diamondCost.text = cost.ToString();
    }

    public void SetStaminaReviveActive(bool active)
    {
        staminaRevive.SetActive(active);
    }

    public void SetAutoReviveActive(bool active)
    {
        autoRevive.SetActive(active);
    }

    public void SetReviveTime(string time)
    {
        reviveTime.text = time;
    }

    public void SetReviveTimeBar(float value)
    {
        // The NGUI slider value runs from 0 to 1.
        reviveTimeBar.value = value;
    }
}
