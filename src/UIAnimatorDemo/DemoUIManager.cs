/*
 * Awake hands this manager to the panel manager and then the popup manager, so both serialized
 * references must be assigned in the scene.
 */
using UnityEngine;

namespace UIAnimatorDemo
{
	public class DemoUIManager : MonoBehaviour
	{
		[SerializeField]
		private PanelManager m_panelManager;
		[SerializeField]
		private PopupManager m_popupManager;

		public PanelManager PanelManager
		{
			get
			{
				return m_panelManager;
			}
		}

		public PopupManager PopupManager
		{
			get
			{
				return m_popupManager;
			}
		}

		private void Awake()
		{	
			m_panelManager.Init(this);
			m_popupManager.Init(this);
		}
	}
}
