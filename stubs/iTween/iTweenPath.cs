// Stand-in for the iTween plug-in: iTweenPath, a named list of nodes that a scene object holds and iTween.MoveTo follows.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName] = this; }

	void OnDisable() { paths.Remove(pathName); }

	// the nodes of the enabled path of that name, else null
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		return paths.TryGetValue(requestedName, out path) ? path.nodes.ToArray() : null;
	}
}
