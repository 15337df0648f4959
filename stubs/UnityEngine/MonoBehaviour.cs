// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, the base of game scripts. The engine calls
// their message methods by name (Awake, OnEnable, Start, Update, ..., OnDestroy) through reflection;
// PlayerLoop drives the per-frame ones, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		internal bool awoken;
		internal bool started;

		internal override bool Ready { get { return awoken; } }

		internal override void Activated()
		{
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Register(this);
				Message("Awake", null, false);
			}
			base.Activated();
		}

		internal override void Deactivated()
		{
			base.Deactivated();
			PlayerLoop.StopCoroutines(this);
		}

		internal override void LiveChanged() { Message(live ? "OnEnable" : "OnDisable", null, false); }

		internal override void TearDown()
		{
			if (live)
			{
				live = false;
				LiveChanged();
			}
			if (awoken)
				Message("OnDestroy", null, false);
			destroyed = true;
			PlayerLoop.Unregister(this);
		}

		// The methods named `name` with at most one parameter, the most derived class first.
		static MethodInfo[] Methods(Type type, string name)
		{
			lock (methodCache)
			{
				Dictionary<string, MethodInfo[]> byName;
				if (!methodCache.TryGetValue(type, out byName))
					methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
				MethodInfo[] found;
				if (!byName.TryGetValue(name, out found))
				{
					List<MethodInfo> list = new List<MethodInfo>();
					for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
								list.Add(m);
					byName[name] = found = list.ToArray();
				}
				return found;
			}
		}


		// Calls the message method `name` (with `value` when it takes a parameter). An exception is logged, as
		// Unity does; a method that returns IEnumerator runs as a coroutine. False when there is no such method.
		internal bool Message(string name, object value, bool hasValue)
		{
			MethodInfo[] methods = Methods(GetType(), name);
			if (methods.Length == 0)
				return false;
			MethodInfo pick = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{
					pick = m;
					break;
				}
				if (pick == null || ps.Length == 0 && pick.GetParameters().Length == 1)
					pick = m;
			}
			object[] args = null;
			ParameterInfo[] parameters = pick.GetParameters();
			if (parameters.Length == 1)
			{
				Type pt = parameters[0].ParameterType;
				args = new object[] { value != null || !pt.IsValueType ? value : Activator.CreateInstance(pt) };
			}
			try
			{
				IEnumerator routine = pick.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (routine != null)
					StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		public static void print(object message) { Debug.Log(message); }

		// Runs the routine at once up to its first yield, then on each frame once what it yielded is done.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("no coroutine on the inactive " + name);
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			PlayerLoop.AddCoroutine(c);
			c.Advance();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			foreach (MethodInfo m in Methods(GetType(), methodName))
				if (m.GetParameters().Length == 0 && typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
					return StartCoroutine((IEnumerator)m.Invoke(this, null));
			Debug.LogError("no coroutine " + methodName + " on " + name);
			return null;
		}

		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, Time.time + time); }
	}
}
