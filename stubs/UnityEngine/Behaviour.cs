// Stand-in for the Unity engine (UnityEngine): Behaviour, a component that can be switched on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool live; // enabled, awake and on an active object: OnEnable was the last call

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				enabledFlag = value;
				if (go != null && go.awake)
					UpdateLive();
			}
		}

		internal virtual bool Ready { get { return true; } }

		internal void UpdateLive()
		{
			bool want = enabledFlag && !destroyed && go.awake && Ready;
			if (want == live)
				return;
			live = want;
			LiveChanged();
		}

		internal virtual void LiveChanged() { }

		internal override void Activated() { UpdateLive(); }
		internal override void Deactivated() { UpdateLive(); }

		internal override void TearDown()
		{
			if (live)
			{
				live = false;
				LiveChanged();
			}
			destroyed = true;
		}
	}
}
