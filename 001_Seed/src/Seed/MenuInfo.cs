/*
 * Holds one menu entry's state; when no function name is passed, the constructor fills it from the
 * menu configuration by id, or leaves it empty if no row matches.
 */
namespace Seed
{
	internal class MenuInfo
	{
		public int Id;
		public int Num;
		public int OpenTimes;
		public string Function = string.Empty;
		public int LeftTime = -1;

		public MenuInfo(int _Id, int _Num, int leftTime = -1, string _Function = "")
		{
			Id = _Id;
			Num = _Num;
			Function = _Function;
			LeftTime = leftTime;

			if(string.IsNullOrEmpty(Function))
			{
				var data = s_menu_info.GetDataById(Id);
				if(data != null)
				{
					this.Function = data.function;
				}
			}
		}
	}
}
