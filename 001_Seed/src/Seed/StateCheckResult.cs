/*
 * Names the three EnterCheck results: refuse is 0, insert is 1 and replace is 2.
 */
namespace Seed
{
	internal class StateCheckResult
	{
		public const int refuse = 0;
		public const int insert = 1;
		public const int replace = 2;
		public StateCheckResult()
		{
		}
	}
}
