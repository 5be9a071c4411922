using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// The panel that reports itself as the default, named MAIN_MENU. Its Init passes the inherited
	/// UI manager to its menu buttons.
	/// </summary>
	public class MainMenu : BasePanel
	{
		[SerializeField]
		private MenuButtons m_menuButtons;

		public override bool IsDefaultPanel
		{
			get
			{
				return true;
			}
		}

		public override string PanelName
		{
			get
			{
				return PanelNames.MAIN_MENU;
			}
		}

		public override void Init()
		{
			m_menuButtons.Init(m_uiManager);
		}
	}
}
