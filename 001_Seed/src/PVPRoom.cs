/*
 * Exposes the room screen's labels through a static Instance, assigned in Awake, so other code can
 * fill them in.
 */
using UnityEngine;

public class PVPRoom : MonoBehaviour 
{
	public UILabel ChatMessage;
	public UILabel SingleNum;
	public UILabel TeamNum;
	public UILabel RewardTimes;
	public UILabel RoomPlayer;

	public static PVPRoom Instance = null;

	void Awake()
	{
		Instance = this;
	}
}
