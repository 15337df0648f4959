// Stand-in for the Unity engine (UnityEngine): Light; it lights nothing here and keeps its settings.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public float shadowBias { get; set; } = 0.05f;
		public float shadowSoftness { get; set; } = 4f;
		public float shadowSoftnessFade { get; set; } = 1f;
	}
}
