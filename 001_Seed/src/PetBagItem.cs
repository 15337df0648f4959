/*
 * Drives one card cell in a pet grid: its name, icon, progress bar, star sprites, state-dependent
 * visuals and an optional particle frame around the icon. PetBagType clones the cell, sets ItemID
 * and then calls InitDealEventId, so both buttons carry that ID. SetStatus shows or hides parts by
 * scaling them to zero or one rather than deactivating them. SetProgress sizes the foreground bar
 * through the PercentToVal component held in Change. ShowCardEffect spawns the effect and orders
 * its render queues around the icon's draw call, and CloseCardEffect destroys it.
 */
using UnityEngine;

public class PetBagItem : MonoBehaviour 
{
	/// <summary>
    /// 卡名称
	/// </summary>
	public string Name
	{
		set
		{
			this.petName.text = value;
		}
	}

    /// <summary>
    /// 动态图标
    /// </summary>
	public DynamicTexture Icon;

	public UILabel petName;
	public UISprite pgForeground;
	public UISprite pgBackground;
	public UISprite star;

	public PercentToVal Change;
	
	public UILabel percentNumLab;
	
	public UISprite cardFrame;
	
	public DynamicTexture spiritIcon;
	
	public NGUIButtonEvent summonBtn;
	
	public NGUIButtonEvent lookupBtn;

	public enum CardState
	{
		UNSUMMONABLE,
		SUMMONABLE,
		SUMMONED,
		SUMMON_SUCCESS,
	}

	public CardState cardState;
	
	public string[] starsName;
	
	public Transform bgEffect;
	public string effectName;
	
	public Transform cardEffectNode;
	public string showEffectName;

	void Awake()
	{
		// Falls back to the PercentToVal on the foreground sprite when none is assigned;
		// SetProgress calls Change and needs it set.
		if (null == Change)
		{
			Change = (pgForeground.transform as Transform).GetComponent<PercentToVal>();
		}
	}


	void Start () 
	{
	}

    /// <summary>
    /// 按钮可用状态
    /// </summary>
    public BoxCollider buttonCollider;
	/// <summary>
	/// Turns off input by disabling the collider only, so the cell stays visible while it ignores
	/// clicks.
	/// </summary>
	public void setButtonActive(bool active)
	{
		buttonCollider.enabled=active;
	}
	
	
	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}
	
	public void SetStatus(CardState status)
	{
		cardState = status;

		switch(status)
		{
		// Leaves percentNumLab untouched, so the text last written by SetProgress stays visible.
		case CardState.UNSUMMONABLE:

			pgBackground.spriteName = "yuanhun_progressbar_gray";
			pgBackground.transform.localScale = Vector3.one;

			pgForeground.transform.localScale = Vector3.one;

			spiritIcon.transform.localScale = Vector3.one;

			
			break;

		case CardState.SUMMONABLE:
			pgBackground.spriteName = "yuanhun_progressbar_normal";
			pgBackground.transform.localScale = Vector3.one;
			
			pgForeground.transform.localScale = Vector3.one;
			
			spiritIcon.transform.localScale = Vector3.one;

			// Replaces any "cur/need" text from SetProgress, so calling SetProgress after
			// SetStatus would overwrite this text again.
			percentNumLab.text = Seed.App.game.multiLangMgr.GetText(10000181, null);
	
			break;

		case CardState.SUMMONED:

			pgBackground.transform.localScale = Vector3.zero;

			pgForeground.transform.localScale = Vector3.zero;
			
			spiritIcon.transform.localScale = Vector3.zero;

			percentNumLab.text = Seed.App.game.multiLangMgr.GetText(5465, null);

			break;

		case CardState.SUMMON_SUCCESS:

			pgBackground.transform.localScale = Vector3.zero;

			pgForeground.transform.localScale = Vector3.zero;
			
			spiritIcon.transform.localScale = Vector3.zero;
			
			percentNumLab.text = Seed.App.game.multiLangMgr.GetText(5469, null);

			break;
			
		default:
			break;
		}


	}

	public void SetProgress(int curVal, int needVal)
	{
		// Float division, so needVal 0 yields infinity or NaN instead of throwing; for example
		// 30/60 gives 0.5, which Change maps to a width truncated to int.
		float val = (float)curVal / (float)needVal;

		if(0 > curVal)
		{
			// A negative current value hides both bar sprites; this class never sets enabled back
			// to true.
			pgForeground.enabled = false;
			pgBackground.enabled = false;
		}
		else
		{
			int newVal = (int)Change.GetVal(val);
			
			pgForeground.width = newVal;
		}
		
		// Written in every case, including the negative one, for example "30/60".
		percentNumLab.text = curVal.ToString() + "/" + needVal.ToString();
	}

	public int ItemID = -1;
	/// <summary>
	/// summonBtn may be absent and is null-checked; lookupBtn must be assigned.
	/// </summary>
	public void InitDealEventId()
	{
		if (null != summonBtn)
		{
			summonBtn.Tag = ItemID.ToString();
		}

		lookupBtn.Tag = ItemID.ToString();
	}

	public void SetStar(string[] stars)
	{
		// Stored even when empty; an empty array then returns and leaves the existing star sprite
		// as it was.
		starsName = stars;

		if (0 == stars.Length)
		{
			return;
		}

		star.spriteName = stars[0];
		star.transform.localScale = Vector3.one;

		for (int i = 1; i < stars.Length; i++)
		{
			// Instantiating a component clones its whole GameObject and returns the copy's
			// UISprite; each copy is stacked below the original by i times the sprite width, for
			// example width 20 puts the third star 40 units lower.
			UISprite newStar = Instantiate(star) as UISprite;

			newStar.transform.parent = star.transform.parent;

			newStar.transform.localPosition = new Vector3(star.transform.localPosition.x
			                                          , star.transform.localPosition.y - i * star.width);
			newStar.transform.localScale = Vector3.one;
			newStar.spriteName = stars[i];
		}
	}

	public void ShowCardEffect(bool isTen)
	{
		// The prefab named by effectName is loaded through resMgr and parented under
		// cardEffectNode at the origin.
		bgEffect = (Seed.App.game.resMgr.Instantiate(effectName, false) as GameObject).transform;
		bgEffect.parent = cardEffectNode;
		bgEffect.localPosition = Vector3.zero;
		bgEffect.localScale = new Vector3(320,320,1);
		
		foreach (ParticleSystem particle in bgEffect.GetComponentsInChildren<ParticleSystem>())
		{
			// Scales particle sizes against a 640-pixel-high screen; at a height of 1280 each
			// startSize is halved.
			particle.startSize *= 640f / Screen.height;
		}
		
		if(isTen){
			// In this mode these two named children get fixed sizes that replace the screen-scaled
			// values, and the whole effect gets a non-uniform scale.
			ParticleSystem particle = bgEffect.FindChild("fx_ui_chouka_kuang1").GetComponent<ParticleSystem>();
			particle.startSize = 0.52f;
			particle = bgEffect.FindChild("fx_ui_chouka_kuang2").GetComponent<ParticleSystem>();
			particle.startSize = 0.6f;
			
			bgEffect.localScale = new Vector3(25,50,1);
			
		}

		bgEffect.gameObject.SetActive(true);
		
		UITexture cardTexture = Icon.GetComponent<UITexture>();
		Renderer[] renderers = bgEffect.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; ++i)
		{
			// Puts every renderer one queue below the icon's final render queue so the effect
			// draws behind the card texture.
			renderers[i].renderer.material.renderQueue = cardTexture.drawCall.finalRenderQueue - 1;
		}
		
		ParticleRenderer[] particleRenderers = bgEffect.GetComponentsInChildren<ParticleRenderer>();
		for (int i = 0; i < particleRenderers.Length; ++i)
		{
			for (int j = 0; j < particleRenderers[i].materials.Length; ++j)
			{
				particleRenderers[i].materials[j].renderQueue = cardTexture.drawCall.finalRenderQueue - 1;
			}
		}
		
		// This pass must follow the one above: the named child was also pushed behind the icon
		// there, and is now moved one queue above it so it draws in front.
		GameObject effect = bgEffect.FindChild("fx_ui_chouka_xingxing").gameObject;
		renderers = effect.transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; ++i)
		{
			renderers[i].renderer.material.renderQueue = cardTexture.drawCall.finalRenderQueue + 1;
		}
		
		particleRenderers = effect.GetComponentsInChildren<ParticleRenderer>();
		for (int i = 0; i < particleRenderers.Length; ++i)
		{
			for (int j = 0; j < particleRenderers[i].materials.Length; ++j)
			{
				particleRenderers[i].materials[j].renderQueue = cardTexture.drawCall.finalRenderQueue + 1;
			}
		}
	}

	public void CloseCardEffect()
	{
		// The null check and reset let this run when no effect exists or when it is called twice.
		if(null != bgEffect)
		{
			Destroy(bgEffect.gameObject);
			bgEffect = null;
		}
	}
}
