// Stand-in for the Unity engine (UnityEngine): Light; it lights nothing here and keeps its settings.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public LightType type { get; set; }
		public Color color { get; set; }
		public float intensity { get; set; }
		public int cullingMask { get; set; }
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; }
		public float shadowBias { get; set; }
		public float shadowSoftness { get; set; }
		public float shadowSoftnessFade { get; set; }
	}
}
