using UnityEngine;
using UnityEngine.UI;

namespace UIAnimatorDemo
{
	/// <summary>
	/// A panel's buttons, each showing the panel of the same name.
	/// </summary>
	public class MenuButtons : MonoBehaviour
	{
		[SerializeField]
		private Button m_mainMenuButton;
		[SerializeField]
		private Button m_highscoreResultsButton;
		[SerializeField]
		private Button m_flashBangResultsButton;

		public void Init(DemoUIManager a_uiManager)
		{
			m_mainMenuButton.onClick.AddListener(() => a_uiManager.PanelManager.ShowPanel(PanelNames.MAIN_MENU));
			m_highscoreResultsButton.onClick.AddListener(() => a_uiManager.PanelManager.ShowPanel(PanelNames.HIGHSCORE_RESULTS));
			m_flashBangResultsButton.onClick.AddListener(() => a_uiManager.PanelManager.ShowPanel(PanelNames.FLASH_BANG_RESULTS));
		}
	}
}
