/*
 * Loads part of the database, then holds the flow until both static flags are true.
 * LoadDataOverFlow sets the data flag and announces game start.
 */
namespace Seed
{
    class StartGameServerFlow : SeedFlow
    {
        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : StartGameServerFlow");
            isStartGameServer = false;
            Debuger.Log("StartGameServerFlow");

			App.game.dataBaseMgr.LoadPartData();
        }

        public override bool WaitFlow()
        {
            return isStartGameServer && isLoadDataOver;
        }

        public static bool isStartGameServer = false;
		/// <summary>
		/// EnterFlow does not reset this flag.
		/// </summary>
		public static bool isLoadDataOver = false;
		public override void LoadDataOverFlow()
		{
			isLoadDataOver = true;
			MsgShared.SendGameOnStart ();
		}
    }
}
