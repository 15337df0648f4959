// Stand-in for the Unity engine (UnityEngine): Mesh, geometry; only the texture coordinates are kept.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int subMeshCount { get; set; } = 1;

		public void Clear() { uv = new Vector2[0]; }

		// The combined mesh takes the texture coordinates of the parts, one after the other.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			System.Collections.Generic.List<Vector2> all = new System.Collections.Generic.List<Vector2>();
			foreach (CombineInstance part in combine)
				if (part.mesh != null)
					all.AddRange(part.mesh.uv);
			uv = all.ToArray();
			subMeshCount = mergeSubMeshes ? 1 : combine.Length;
		}
	}
}
