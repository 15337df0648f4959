using UnityEngine;

namespace Seed
{
	internal class Debug
	{
	}
}
