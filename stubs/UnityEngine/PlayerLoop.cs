// Stand-in for the Unity engine (UnityEngine): PlayerLoop, the entry through which the host (the player
// stand-in) drives the engine. The game itself never calls it.
//   PlayerLoop.Step(delta)  runs one frame of `delta` seconds: the clock moves (Time), then come Start (scripts
//                           not started yet), FixedUpdate (as many fixed steps as fit, each followed by the trigger
//                           contacts), Update, the NavMeshAgents' walking, the Invoke calls
//                           that are due, the coroutines whose wait is over, LateUpdate, OnGUI; then the objects
//                           Destroy()ed for this frame go, and a level asked for by Application.LoadLevel loads.
//   PlayerLoop.LevelLoader  is called when a level loads, after the old scene (less DontDestroyOnLoad objects)
//                           is gone, with the level's name (or null) and index (or -1): the host lays it out.
//   PlayerLoop.Quit()       sends OnApplicationQuit, then destroys every object (OnDisable, OnDestroy).
//   PlayerLoop.Reset()      destroys every object, drops all pending work and sets the game clock back to 0
//                           (the real time since the start goes on, as it does in one process).
//   PlayerLoop.SendMessage(object, method, text)
//                           what the engine's Java side does for the native code's UnityPlayer.UnitySendMessage: from
//                           any thread, the text goes to that method of the active object of that name at the start
//                           of the next frame.
//   Application.Quit() only sets PlayerLoop.QuitRequested; the host then calls Quit() and stops.
// Exceptions in messages are logged (Debug.LogException) and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<string[]> sent = new List<string[]>();
		static bool levelPending;
		static string levelName;
		static int levelIndex;

		public static Action<string, int> LevelLoader;
		public static bool QuitRequested { get; internal set; }
		internal static int frameCount;

		public static void Step(float delta)
		{
			frameCount++;
			Time.realtimeSinceStartup += delta;
			float frameDelta = delta * Time.timeScale;
			Time.time += frameDelta;
			Time.deltaTime = frameDelta;
			Delivers();
			Starts();
			Time.deltaTime = Time.fixedDeltaTime;
			while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = frameDelta;
			Starts();
			Each("Update");
			NavMeshAgent.Walk(frameDelta);
			foreach (Invocation call in invokes.ToArray())
				if (call.at <= Time.time && invokes.Remove(call) && !call.owner.destroyed)
					call.owner.Message(call.method, null, false);
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready)
					c.Advance();
			routines.RemoveAll(c => c.done);
			Each("LateUpdate");
			GUI.Pass(true);
			Each("OnGUI");
			GUI.Pass(false);
			List<KeyValuePair<Object, float>> due = doomed.FindAll(d => d.Value <= Time.time);
			doomed.RemoveAll(d => d.Value <= Time.time);
			foreach (KeyValuePair<Object, float> d in due)
				d.Key.DestroyNow();
			if (levelPending)
				LoadLevel();
			scripts.RemoveAll(s => s.destroyed);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
					mb.Message("OnApplicationQuit", null, false);
			DestroyAll(true);
		}

		public static void Reset()
		{
			DestroyAll(true);
			Time.time = Time.deltaTime = Time.fixedTime = 0f;
			Time.timeScale = 1f;
			frameCount = 0;
			QuitRequested = false;
			levelPending = false;
			Application.isLoadingLevel = false;
		}

		static void DestroyAll(bool withKept)
		{
			foreach (GameObject root in GameObject.sceneRoots.ToArray())
				if (withKept || !root.keepOnLoad)
					root.DestroyNow();
			if (!withKept)
				return;
			doomed.Clear();
			lock (sent)
				sent.Clear();
			invokes.Clear();
			routines.Clear();
			scripts.Clear();
		}

		public static void SendMessage(string objectName, string methodName, string message)
		{
			lock (sent)
				sent.Add(new string[] { objectName, methodName, message });
		}

		static void Delivers()
		{
			string[][] due;
			lock (sent)
			{
				due = sent.ToArray();
				sent.Clear();
			}
			foreach (string[] message in due)
			{
				GameObject target = GameObject.Find(message[0]);
				if (target == null)
					Debug.LogWarning("SendMessage: object " + message[0] + " not found");
				else
					target.SendMessage(message[1], message[2]);
			}
		}

		static void Starts()
		{
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (mb.live && !mb.started && !mb.destroyed)
				{
					mb.started = true;
					mb.Message("Start", null, false);
				}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (mb.live && mb.started && !mb.destroyed)
					mb.Message(message, null, false);
		}

		static void LoadLevel()
		{
			levelPending = false;
			DestroyAll(false);
			if (LevelLoader != null)
				LevelLoader(levelName, levelIndex);
			Application.isLoadingLevel = false;
		}

		internal static void RequestLevel(string name, int index)
		{
			levelPending = true;
			levelName = name;
			levelIndex = index;
			Application.isLoadingLevel = true;
		}

		internal static void Register(MonoBehaviour mb) { scripts.Add(mb); }

		internal static void Unregister(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			invokes.RemoveAll(i => i.owner == (object)mb);
		}

		internal static void QueueDestroy(Object obj, float at) { doomed.Add(new KeyValuePair<Object, float>(obj, at)); }

		internal static void AddCoroutine(Coroutine c) { routines.Add(c); }

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in routines)
				if (c.owner == (object)mb)
					c.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float at)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = at });
		}
	}
}
