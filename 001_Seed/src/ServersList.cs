using UnityEngine;

/// <summary>
/// Holds the two list controllers and exposes them through the static instance.
/// </summary>
public class ServersList : MonoBehaviour 
{
	public static ServersList Instance = null;

	/// <summary>
	/// 推荐服务器 控制器
	/// </summary>
	public ServerListController RecommendedServers;
	
	/// <summary>
	/// 所有服务器 控制器
	/// </summary>
	public ServerListController WholeServers;
	
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
	}
}
