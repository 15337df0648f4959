using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Base of every screen. GUIMgr creates it, sets Root to the instantiated prefab, then calls
	/// RegisterEvents once; Start runs each time the frame is shown, Update every frame while it
	/// is registered, shown or not.
	/// </summary>
	public class GUIFrame
	{
		public GameObject Root;
		
		// Panel depth offset GUIMgr adds on show and subtracts on close.
		public int increase_depth;
		
		private bool active;
		private bool enable = true;
		
		/// <summary>
		/// Showing or hiding the frame also shows or hides its Root.
		/// </summary>
		public bool Active
		{
			get { return active; }
			set
			{
				active = value;
				if (Root != null)
				{
					Root.SetActive(value);
				}
			}
		}
		
		public virtual bool Enable
		{
			get { return enable; }
			set { enable = value; }
		}
		
		public virtual void RegisterEvents()
		{
		}
		
		public virtual void UnRegisteEvents()
		{
		}
		
		public virtual void Start()
		{
		}
		
		public virtual void Update()
		{
		}
		
		public virtual void LateUpdate()
		{
		}
		
		public virtual void FixedUpdate()
		{
		}
		
		public virtual void GUIUpdate()
		{
		}
		
		/// <summary>
		/// Called by GUIMgr.Shutdown: the frame drops its events and its Instance.
		/// </summary>
		public void Shutdown()
		{
			UnRegisteEvents();
		}
	}
}
