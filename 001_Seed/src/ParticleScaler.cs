/*
 * Multiplies the size, speed and force settings of every particle system, legacy emitter and
 * animator, and trail renderer under this object by one factor, and can also set the object's own
 * local scale to that factor.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ParticleScaler : MonoBehaviour
{
	/// <summary>
	/// Each call multiplies the current values, so calling Scale twice with 2 leaves sizes four
	/// times the original; nothing records which factor has already been applied.
	/// </summary>
	public void Scale(float particleScale, bool alsoScaleGameobject)
	{
		if (alsoScaleGameobject)
		{
			// The local scale is replaced, not multiplied, so any earlier scale on this object is
			// lost.
			base.transform.localScale = new Vector3(particleScale, particleScale, particleScale);
		}
		this.ScaleLegacySystems(particleScale);
		this.ScaleShurikenSystems(particleScale);
		this.ScaleTrailRenderers(particleScale);
	}

	private void ScaleShurikenSystems(float scaleFactor)
	{
		// GetComponentsInChildren also returns components on this object itself and, by default,
		// skips inactive children.
		ParticleSystem[] componentsInChildren = base.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			ParticleSystem particleSystem = componentsInChildren[i];
			particleSystem.startSpeed *= scaleFactor;
			particleSystem.startSize *= scaleFactor;
			particleSystem.gravityModifier *= scaleFactor;
		}
	}

	private void ScaleLegacySystems(float scaleFactor)
	{
		ParticleEmitter[] componentsInChildren = base.GetComponentsInChildren<ParticleEmitter>();
		ParticleAnimator[] componentsInChildren2 = base.GetComponentsInChildren<ParticleAnimator>();
		ParticleEmitter[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++)
		{
			ParticleEmitter particleEmitter = array[i];
			particleEmitter.minSize *= scaleFactor;
			particleEmitter.maxSize *= scaleFactor;
			particleEmitter.worldVelocity *= scaleFactor;
			particleEmitter.localVelocity *= scaleFactor;
			particleEmitter.rndVelocity *= scaleFactor;
		}
		ParticleAnimator[] array2 = componentsInChildren2;
		for (int j = 0; j < array2.Length; j++)
		{
			ParticleAnimator particleAnimator = array2[j];
			particleAnimator.force *= scaleFactor;
			particleAnimator.rndForce *= scaleFactor;
		}
	}

	private void ScaleTrailRenderers(float scaleFactor)
	{
		TrailRenderer[] componentsInChildren = base.GetComponentsInChildren<TrailRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			TrailRenderer trailRenderer = componentsInChildren[i];
			trailRenderer.startWidth *= scaleFactor;
			trailRenderer.endWidth *= scaleFactor;
		}
	}
}
