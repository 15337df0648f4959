using UnityEngine;

/// <summary>
/// A floating damage number: it rises and is destroyed after lifeTime seconds. The hurt type picks
/// the colour from typeColors; under a power-up the number is shown larger.
/// </summary>
public class Damage : MonoBehaviour
{
	public TextMesh text;
	public Color[] typeColors;
	public bool isPowerUp = false;
	public float lifeTime = 1f;
	public float riseSpeed = 0.5f;

	public void Init(int type, string value)
	{
		text.text = value;
		if (type >= 0 && type < typeColors.Length)
		{
			text.color = typeColors[type];
		}
		if (isPowerUp)
		{
			transform.localScale *= 1.5f;
		}
	}

	void Update()
	{
		transform.localPosition += new Vector3(0, riseSpeed * Time.deltaTime, 0);
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0)
		{
			Destroy(gameObject);
		}
	}
}
