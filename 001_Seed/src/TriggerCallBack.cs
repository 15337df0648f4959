using UnityEngine;

/// <summary>
/// Called by PropsTrigger when a player touches the pickup (owner), with the toucher (other) and the
/// pickup's netId and skillId.
/// </summary>
public delegate void TriggerCallBack(GameObject owner, GameObject other, long netId, int skillId);
