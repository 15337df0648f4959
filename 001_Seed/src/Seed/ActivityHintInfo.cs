/*
 * Plain data holder that pairs an activity name with two hour/minute pairs, all set once by the
 * constructor.
 */
namespace Seed
{
    using UnityEngine;
	
   
	
	public class ActivityHintInfo
	{
		public ActivityHintInfo(string activityName, int hour1, int min1, int hour2, int min2)
		{
			this.activityName = activityName;
			this.hour1 = hour1;
			this.hour2 = hour2;
			this.min1 = min1;
			this.min2 = min2;
		}
		
		public string activityName = string.Empty;
		public int hour1;
		public int min1;
		public int hour2;
		public int min2;
		
	}
}
