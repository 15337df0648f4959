/*
 * Shutdown closes the game server connection through the network manager.
 */
namespace Seed
{
    class EndFlow
    {
        public EndFlow()
        {
        }

        private void ReleaseServer()
        {
            App.game.netMgr.CloseServer();
        }

        public void Shutdown()
        {
            ReleaseServer();
        }
    }
}
