using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// Shows one demo panel at a time, the default one first.
	/// </summary>
	public class PanelManager : MonoBehaviour
	{
		[SerializeField]
		private BasePanel[] m_panels;

		public void Init(DemoUIManager a_uiManager)
		{
			foreach (BasePanel panel in m_panels)
			{
				panel.m_uiManager = a_uiManager;
				panel.Init();
				panel.gameObject.SetActive(panel.IsDefaultPanel);
			}
		}

		public void ShowPanel(string a_panelName)
		{
			foreach (BasePanel panel in m_panels)
			{
				panel.gameObject.SetActive(panel.PanelName == a_panelName);
			}
		}
	}
}
