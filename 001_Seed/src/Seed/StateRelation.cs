/*
 * Holds the static pairing table that EnterCheck reads as relateion[newId, activeId].
 * BuildStateRelation sets rows 0 to 13, columns 0 to 14, to 2, so each such pairing replaces the
 * active state. Entries it does not set stay 0 and refuse.
 */
using System.Collections.Generic;
namespace Seed
{
	internal class StateRelation
	{
		public static int[,] relateion = new int[100, 100];
		public static Dictionary<string, int> nameIndex = new Dictionary<string, int>();
		public StateRelation()
		{
		}
		public static void BuildStateRelation()
		{
			for (int i = 0; i < 14; i++)
			{
				StateRelation.relateion[i, 0] = 2;
				StateRelation.relateion[i, 1] = 2;
				StateRelation.relateion[i, 2] = 2;
				StateRelation.relateion[i, 3] = 2;
				StateRelation.relateion[i, 4] = 2;
				StateRelation.relateion[i, 5] = 2;
				StateRelation.relateion[i, 6] = 2;
				StateRelation.relateion[i, 7] = 2;
				StateRelation.relateion[i, 8] = 2;
				StateRelation.relateion[i, 9] = 2;
				StateRelation.relateion[i, 10] = 2;
				StateRelation.relateion[i, 11] = 2;
				StateRelation.relateion[i, 12] = 2;
				StateRelation.relateion[i, 13] = 2;
				StateRelation.relateion[i, 14] = 2;
			}
		}
	}
}
