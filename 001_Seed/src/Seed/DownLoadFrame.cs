/*
 * Declares an empty GUI frame with no events or behavior.
 */
using UnityEngine;

namespace Seed
{
    class DownLoadFrame : GUIFrame
    {
		public DownLoadFrame()
		{
		}
    }
}
