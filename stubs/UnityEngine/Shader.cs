// Stand-in for the Unity engine (UnityEngine): Shader; Find gives one shader object per name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			lock (shaders)
			{
				Shader shader;
				if (!shaders.TryGetValue(name, out shader) || shader == null)
					shaders[name] = shader = new Shader { name = name };
				return shader;
			}
		}
	}
}
