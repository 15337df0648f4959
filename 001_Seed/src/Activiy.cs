/*
 * Push message whose start value is 20 and whose text is a fixed greeting.
 */
using UnityEngine;

/// <summary>
/// 推送活动消息
/// </summary>
public class Activiy : Seed.PushMsg
{

	public override int start() {
		return 20;
	}

	public override string context() {
		return "hello Activity";
	}
}
