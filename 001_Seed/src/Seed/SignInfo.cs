/*
 * Plain holder for sign-in state: current sign day, cansign value and month.
 */
namespace Seed
{
	public class SignInfo 
	{
		public int curSignDay;
		public int cansign;
		public int month;
	}
}
