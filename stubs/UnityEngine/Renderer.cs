// Stand-in for the Unity engine (UnityEngine): Renderer, draws nothing here; it keeps its materials (at first one blank
// material with a blank shader).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] mats;

		public bool enabled { get; set; }
		public Bounds bounds { get; set; }

		public Material material
		{
			get { return materials[0]; }
			set { materials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get { return mats ?? (mats = new Material[] { new Material(Shader.Find(string.Empty)) { name = name } }); }
			set { mats = value; }
		}
	}
}
