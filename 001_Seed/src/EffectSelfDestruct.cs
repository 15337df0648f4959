/*
 * Destroys its own GameObject once a countdown armed by SetInfo runs out; until armed, Update does
 * nothing.
 */
using System;
using UnityEngine;
public class EffectSelfDestruct : MonoBehaviour
{
	private float countDownTime;

	private bool countDonwFlag;

	public void SetInfo(float time)
	{
		this.countDonwFlag = true;
		this.countDownTime = time;
	}

	private void Update()
	{
		if (!this.countDonwFlag)
		{
			return;
		}
		if (this.countDownTime > 0f)
		{
			this.countDownTime -= Time.deltaTime;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
