using UnityEngine;

/// <summary>
/// What the Illustration view shows.
/// </summary>
public class IllustrationUIInfo
{
	public class IllustrationInfo
	{
		public string text = string.Empty;
		public string imageName = string.Empty;
		public AudioClip audClip;
		public int timeMS;
	}
}
