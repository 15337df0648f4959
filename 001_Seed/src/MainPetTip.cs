using UnityEngine;

/// <summary>
/// The tip of the main screen announcing a new pet (Trans_PetTip) or pet souls gained
/// (Trans_PetSoulTip); PetTipLogic fills it.
/// </summary>
public class MainPetTip : MonoBehaviour
{
	public Transform Trans_PetTip;
	public UILabel Label_PetName;
	public DynamicTexture Texture_PetIcon;
	public UISprite Sprite_PetBorder;

	public Transform Trans_PetSoulTip;
	public UILabel Label_PetSoulName;
	public UILabel Label_PetSoulNum;
	public DynamicTexture Texture_PetSoulIcon;
	public UISprite Sprite_PetSoulBorder;
}
