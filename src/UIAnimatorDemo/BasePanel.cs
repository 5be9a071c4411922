using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// A demo panel that the PanelManager shows by its name.
	/// </summary>
	public abstract class BasePanel : MonoBehaviour
	{
		protected internal DemoUIManager m_uiManager;

		public virtual bool IsDefaultPanel
		{
			get
			{
				return false;
			}
		}

		public abstract string PanelName { get; }

		public abstract void Init();
	}
}
