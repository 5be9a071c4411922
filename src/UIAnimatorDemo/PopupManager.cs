using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// Holds the demo's popups for the DemoUIManager.
	/// </summary>
	public class PopupManager : MonoBehaviour
	{
		private DemoUIManager m_uiManager;

		public void Init(DemoUIManager a_uiManager)
		{
			m_uiManager = a_uiManager;
		}
	}
}
