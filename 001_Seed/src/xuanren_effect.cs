/*
 * Replays up to four effect objects. Start hides each template and keeps an inactive copy beside
 * it. PlayEffect then either hides the copies or replaces each one with a fresh active instance of
 * its template, and PlayEffectBack does the same for the fourth effect alone. A slot whose
 * template was null at Start never gets a copy, and both play methods skip it.
 */
using System;
using UnityEngine;

internal class xuanren_effect : MonoBehaviour
{
	public void Start()
	{
		// The template is deactivated first, so this Instantiate and every later one produce an
		// inactive copy that stays hidden until SetActive(true).
		if (this.effect1 != null)
		{
			this.effect1.SetActive(false);
			this.effectClone1 = (UnityEngine.Object.Instantiate(this.effect1) as GameObject);
			// Assigning parent keeps the world transform, so the local values are copied
			// afterward. The world position and rotation are set last, so the copy ends up where
			// the template is.
			this.effectClone1.transform.parent = this.effect1.transform.parent;
			this.effectClone1.transform.localPosition = this.effect1.transform.localPosition;
			this.effectClone1.transform.localRotation = this.effect1.transform.localRotation;
			this.effectClone1.transform.localScale = this.effect1.transform.localScale;
			this.effectClone1.transform.position = this.effect1.transform.position;
			this.effectClone1.transform.rotation = this.effect1.transform.rotation;
			this.effectClone1.SetActive(false);
		}
		if (this.effect2 != null)
		{
			this.effect2.SetActive(false);
			this.effectClone2 = (UnityEngine.Object.Instantiate(this.effect2) as GameObject);
			this.effectClone2.transform.parent = this.effect2.transform.parent;
			this.effectClone2.transform.localPosition = this.effect2.transform.localPosition;
			this.effectClone2.transform.localRotation = this.effect2.transform.localRotation;
			this.effectClone2.transform.localScale = this.effect2.transform.localScale;
			this.effectClone2.transform.position = this.effect2.transform.position;
			this.effectClone2.transform.rotation = this.effect2.transform.rotation;
			this.effectClone2.SetActive(false);
		}
		if (this.effect3 != null)
		{
			this.effect3.SetActive(false);
			this.effectClone3 = (UnityEngine.Object.Instantiate(this.effect3) as GameObject);
			this.effectClone3.transform.parent = this.effect3.transform.parent;
			this.effectClone3.transform.localPosition = this.effect3.transform.localPosition;
			this.effectClone3.transform.localRotation = this.effect3.transform.localRotation;
			this.effectClone3.transform.localScale = this.effect3.transform.localScale;
			this.effectClone3.transform.position = this.effect3.transform.position;
			this.effectClone3.transform.rotation = this.effect3.transform.rotation;
			this.effectClone3.SetActive(false);
		}
		if (this.effect4 != null)
		{
			this.effect4.SetActive(false);
			this.effectClone4 = (UnityEngine.Object.Instantiate(this.effect4) as GameObject);
			this.effectClone4.transform.parent = this.effect4.transform.parent;
			this.effectClone4.transform.localPosition = this.effect4.transform.localPosition;
			this.effectClone4.transform.localRotation = this.effect4.transform.localRotation;
			this.effectClone4.transform.localScale = this.effect4.transform.localScale;
			this.effectClone4.transform.position = this.effect4.transform.position;
			this.effectClone4.transform.rotation = this.effect4.transform.rotation;
			this.effectClone4.SetActive(false);
		}
	}

	/// <summary>
	/// false hides each existing copy. true destroys each copy and spawns a new active instance, so
	/// the effect starts over from its initial state on every call. The templates themselves stay
	/// inactive.
	/// </summary>
	public void PlayEffect(bool flag)
	{
		if (this.effectClone1 != null)
		{
			if (!flag)
			{
				this.effectClone1.SetActive(false);
			}
			else
			{
				// The first slot destroys the old copy before spawning; the other slots spawn
				// first and destroy afterward. Either way the field ends up holding the new
				// instance.
				this.effectClone1.SetActive(false);
				UnityEngine.Object.Destroy(this.effectClone1);
				this.effectClone1 = (UnityEngine.Object.Instantiate(this.effect1) as GameObject);
				this.effectClone1.SetActive(true);
				this.effectClone1.transform.parent = this.effect1.transform.parent;
				this.effectClone1.transform.localPosition = this.effect1.transform.localPosition;
				this.effectClone1.transform.localRotation = this.effect1.transform.localRotation;
				this.effectClone1.transform.localScale = this.effect1.transform.localScale;
				this.effectClone1.transform.position = this.effect1.transform.position;
				this.effectClone1.transform.rotation = this.effect1.transform.rotation;
			}
		}
		if (this.effectClone2 != null)
		{
			if (!flag)
			{
				this.effectClone2.SetActive(false);
			}
			else
			{
				this.effectClone2.SetActive(false);
				GameObject gameObject = UnityEngine.Object.Instantiate(this.effect2) as GameObject;
				gameObject.SetActive(true);
				gameObject.transform.parent = this.effect2.transform.parent;
				gameObject.transform.localPosition = this.effect2.transform.localPosition;
				gameObject.transform.localRotation = this.effect2.transform.localRotation;
				gameObject.transform.localScale = this.effect2.transform.localScale;
				gameObject.transform.position = this.effect2.transform.position;
				gameObject.transform.rotation = this.effect2.transform.rotation;
				UnityEngine.Object.Destroy(this.effectClone2);
				this.effectClone2 = gameObject;
			}
		}
		if (this.effectClone3 != null)
		{
			if (!flag)
			{
				this.effectClone3.SetActive(false);
			}
			else
			{
				this.effectClone3.SetActive(false);
				GameObject gameObject2 = UnityEngine.Object.Instantiate(this.effect3) as GameObject;
				gameObject2.SetActive(true);
				gameObject2.transform.parent = this.effect3.transform.parent;
				gameObject2.transform.localPosition = this.effect3.transform.localPosition;
				gameObject2.transform.localRotation = this.effect3.transform.localRotation;
				gameObject2.transform.localScale = this.effect3.transform.localScale;
				gameObject2.transform.position = this.effect3.transform.position;
				gameObject2.transform.rotation = this.effect3.transform.rotation;
				UnityEngine.Object.Destroy(this.effectClone3);
				this.effectClone3 = gameObject2;
			}
		}
		if (this.effectClone4 != null)
		{
			if (!flag)
			{
				this.effectClone4.SetActive(false);
			}
			else
			{
				this.effectClone4.SetActive(false);
				GameObject gameObject3 = UnityEngine.Object.Instantiate(this.effect4) as GameObject;
				gameObject3.SetActive(true);
				gameObject3.transform.parent = this.effect4.transform.parent;
				gameObject3.transform.localPosition = this.effect4.transform.localPosition;
				gameObject3.transform.localRotation = this.effect4.transform.localRotation;
				gameObject3.transform.localScale = this.effect4.transform.localScale;
				gameObject3.transform.position = this.effect4.transform.position;
				gameObject3.transform.rotation = this.effect4.transform.rotation;
				UnityEngine.Object.Destroy(this.effectClone4);
				this.effectClone4 = gameObject3;
			}
		}
	}

	/// <summary>
	/// Hides or restarts only the fourth effect, using the same steps as PlayEffect.
	/// </summary>
	public void PlayEffectBack(bool flag)
	{
		if (this.effectClone4 != null)
		{
			if (!flag)
			{
				this.effectClone4.SetActive(false);
			}
			else
			{
				this.effectClone4.SetActive(false);
				GameObject gameObject = UnityEngine.Object.Instantiate(this.effect4) as GameObject;
				gameObject.SetActive(true);
				gameObject.transform.parent = this.effect4.transform.parent;
				gameObject.transform.localPosition = this.effect4.transform.localPosition;
				gameObject.transform.localRotation = this.effect4.transform.localRotation;
				gameObject.transform.localScale = this.effect4.transform.localScale;
				gameObject.transform.position = this.effect4.transform.position;
				gameObject.transform.rotation = this.effect4.transform.rotation;
				UnityEngine.Object.Destroy(this.effectClone4);
				this.effectClone4 = gameObject;
			}
		}
	}

	public void Updata()
	{
	}

	/// <summary>
	/// Public templates that can be assigned in the Inspector; they are kept inactive after Start.
	/// </summary>
	public GameObject effect1;

	public GameObject effect2;

	public GameObject effect3;

	public GameObject effect4;

	/// <summary>
	/// Current playable copies, replaced on each PlayEffect(true); null when the matching template
	/// was null at Start.
	/// </summary>
	public GameObject effectClone1;

	public GameObject effectClone2;

	public GameObject effectClone3;

	public GameObject effectClone4;
}
