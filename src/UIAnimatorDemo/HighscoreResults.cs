using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// A results panel named HIGHSCORE_RESULTS. Its Init passes the inherited UI manager to its
	/// menu buttons.
	/// </summary>
	public class HighscoreResults : BasePanel
	{
		[SerializeField]
		private MenuButtons m_menuButtons;

		public override string PanelName
		{
			get
			{
				return PanelNames.HIGHSCORE_RESULTS;
			}
		}

		public override void Init()
		{
			m_menuButtons.Init(m_uiManager);
		}
	}
}
