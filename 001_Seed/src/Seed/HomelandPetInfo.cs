/*
 * Holds one pet's ID, combat, icon, quality and mapped state for guard listings.
 */
using UnityEngine;

namespace Seed
{
	class HomelandPetInfo
	{
		public int id;
		public int combat;
		public string icon;
		public string quality;
		public int state;
	}
}
