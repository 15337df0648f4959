/*
 * Sends "PetEffectAnimationPlayEnded" with no payload to the GUI manager when OnPlayEnded runs.
 */
using UnityEngine;

public class PetEffectAnimationEvent : MonoBehaviour {
	
	void OnPlayEnded()
	{
		Seed.App.game.guiMgr.sendEvnet("PetEffectAnimationPlayEnded", null);
	}
}
