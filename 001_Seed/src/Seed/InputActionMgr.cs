using System.Collections.Generic;

namespace Seed
{
	/// <summary>
	/// Collects the input actions InputMgr reads in a frame and, in Execute, hands each of them to
	/// every active listener, lower prior first (InputActionPrior.INPUT_TOP comes first).
	/// </summary>
	internal class InputActionMgr
	{
		private List<InputAction> actions = new List<InputAction>();
		private List<InputActionListener> listeners = new List<InputActionListener>();
		
		public void AddInputAction(InputAction action)
		{
			actions.Add(action);
		}
		
		public void RegisterListener(InputActionListener listener)
		{
			if (listeners.Contains(listener))
			{
				return;
			}
			// Inserted after the listeners of the same or lower prior, so equal priors keep their
			// order of registration.
			int i = 0;
			while (i < listeners.Count && listeners[i].prior <= listener.prior)
			{
				i++;
			}
			listeners.Insert(i, listener);
		}
		
		public void UnRegisterListener(InputActionListener listener)
		{
			listeners.Remove(listener);
		}
		
		public void Execute()
		{
			// Copies first: a callback may register or remove listeners, or add actions for the
			// next frame.
			List<InputAction> current = new List<InputAction>(actions);
			actions.Clear();
			foreach (InputAction action in current)
			{
				foreach (InputActionListener listener in listeners.ToArray())
				{
					if (listener.active && listener.callBack != null)
					{
						listener.callBack(action);
					}
				}
			}
		}
	}
}
