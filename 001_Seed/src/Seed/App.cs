namespace Seed
{
    /// <summary>
    /// The application object Main drives: it holds the one Game and hands every Unity hook on to it.
    /// </summary>
    class App
    {
        public static App Instance = null;
        public static Game game = null;

        /// <summary>
        /// App.game is set before Game.Start runs, because managers reach each other through it.
        /// </summary>
        public static void Create()
        {
            Instance = new App();
            game = new Game();
        }

        public void Start()
        {
            game.Start();
        }

        public void Update()
        {
            game.Update();
        }

        public void FixedUpdate()
        {
            game.FixedUpdate();
        }

        public void LateUpdate()
        {
            game.LateUpdate();
        }

        public void OnGUI()
        {
            game.OnGUI();
        }

        public void Pause(bool flag)
        {
            game.Pause(flag);
        }

        public void Shutdown()
        {
            game.ShutDown();
        }
    }
}
