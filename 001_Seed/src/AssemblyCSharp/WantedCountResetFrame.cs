/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using UnityEngine;
using DG.Tweening;

namespace AssemblyCSharp
{
	public class WantedCountResetFrame
	{	
		public WantedCountResetFrame()
		{
								
		}
	}
}
