using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

// App, the engine stand-in and the table caches are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Seed.Tests
{
    /// <summary>
    /// The game as App.Create builds it, in the scene Main expects (an object "main"), over a temp
    /// StreamingAssets folder holding static.db and dynamic.db made from the shipped SQL. Dispose
    /// shuts the game down as App does and puts the engine and App back.
    /// </summary>
    sealed class TestGame : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "seed-tests-" + Guid.NewGuid().ToString("N"));
        readonly string streamingAssets = Application.streamingAssetsPath, persistent = Application.persistentDataPath;

        public TestGame()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "persistent"));
            Application.streamingAssetsPath = Dir;
            Application.persistentDataPath = Path.Combine(Dir, "persistent");
            string shipped = Path.Combine(RepoRoot(), "001_Seed", "StreamingAssets");
            Sql("static.db", File.ReadAllText(Path.Combine(shipped, "static.sql")));
            Sql("dynamic.db", File.ReadAllText(Path.Combine(shipped, "dynamic.sql")));
            new GameObject("main");
            App.Create();
            App.game.dataBaseMgr.InitDB();
        }

        public void Sql(string db, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("URI=file:" + Path.Combine(Dir, db)))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "BEGIN;" + sql + ";COMMIT;";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Makes resName loadable through resMgr: its index line, its plain prefab file, and the
        /// dependency indexes ReadBundleIdx also opens.
        /// </summary>
        public void Prefab(string resName, params string[] lines)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "prefab"));
            File.AppendAllText(Path.Combine(Dir, "res_idx.pfb_idx"), resName + ".prefab:prefab/" + resName + ".unity3d\n");
            File.AppendAllText(Path.Combine(Dir, "bundler_dep.dep_idx"), "");
            File.AppendAllText(Path.Combine(Dir, "asset_dep.asset_dep_idx"), "");
            File.WriteAllLines(Path.Combine(Dir, "prefab", resName + ".prefab"), lines);
        }

        public void Dispose()
        {
            App.Instance.Shutdown();
            ObjectContainer.playerObjects.Clear();
            Main.UnDestoryedObjects.Clear();
            PlayerLoop.Reset();
            App.game = null;
            App.Instance = null;
            Application.streamingAssetsPath = streamingAssets;
            Application.persistentDataPath = persistent;
            Directory.Delete(Dir, true);
        }

        static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Seed.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }
}
