/*
 * Defines numeric codes for single-point input actions, input priority levels, and the abstract
 * base whose id tags each action's kind.
 */
namespace Seed
{
	public class INPUT_ACTION_ID
	{
		public const int IA_NONE = 0x00000000;
		public const int IA_ONEPOINT_CLICK = 0x00000001;
		public const int IA_ONEPOINT_DAGGLE = 0x00000002;
		public const int IA_ONEPOINT_MOVE = 0x00000003;
		public const int IA_ONEPOINT_CANCELED = 0x00000004;
	}
	
	public class InputActionPrior
	{
		public const int INPUT_TOP = 0;
		public const int INPUT_UI  = 1;
		public const int INPUT_OP  = 2;
		public const int INPUT_CO  = 3;
	}
	
	internal abstract class InputAction
	{
		public int id;
		
		protected InputAction()
		{
		}
	}
}
