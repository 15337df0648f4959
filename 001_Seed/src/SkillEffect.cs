using UnityEngine;

/// <summary>
/// The effect on a skill button when its cooldown ends: a short flash, then the glow of a ready
/// skill. bcool is the cooling state last shown.
/// </summary>
public class SkillEffect : MonoBehaviour
{
	public GameObject flashEffect;
	public GameObject unCoolEffect;
	public bool bcool = true;
	public float flashTime = 0.5f;

	private float flashLeft = 0;

	public void Play()
	{
		flashLeft = flashTime;
		unCoolEffect.transform.localScale = Vector3.zero;
	}

	void Update()
	{
		if (flashLeft <= 0)
		{
			return;
		}
		flashLeft -= Time.deltaTime;
		if (flashLeft <= 0)
		{
			flashEffect.transform.localScale = Vector3.zero;
			unCoolEffect.transform.localScale = Vector3.one;
		}
	}
}
