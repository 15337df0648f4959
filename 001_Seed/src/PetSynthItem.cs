/*
 * Slot showing a synthesis item's quality background and icon.
 */
using UnityEngine;

public class PetSynthItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UISprite qulity;
    public UILabel hintLab;
    public UILabel lblNum;

    public void SetIconBg(string icon)
    {
        qulity.spriteName = icon;
    }

    public void SetIcon(string icon)
    {
        // A null or empty icon name turns on the hint label; the texture is set either way.
        SetHintLab(string.IsNullOrEmpty(icon));

        Icon.SetTexture(icon);
    }

    public void SetHintLab(bool isEnable)
    {
        hintLab.enabled = isEnable;
    }
}
