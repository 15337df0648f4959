// Stand-in for the Unity engine (UnityEngine): Material, a shader and its settings; it only keeps them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		/// <summary>
		/// Starts at 2000 whatever the shader; Unity returns the shader's queue until set.
		/// </summary>
		public int renderQueue { get; set; } = 2000;

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { properties["_MainTex"] = value; }
		}

		public Texture GetTexture(string propertyName)
		{
			object value;
			return properties.TryGetValue(propertyName, out value) ? value as Texture : null;
		}

		public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
		public void SetVector(string propertyName, Vector4 vector) { properties[propertyName] = vector; }
	}
}
