/*
 * A results panel named FLASH_BANG_RESULTS. Its Init passes the inherited UI manager to its menu
 * buttons.
 */
using UnityEngine;

namespace UIAnimatorDemo
{
	public class FlashBangResults : BasePanel
	{
		[SerializeField]
		private MenuButtons m_menuButtons;

		public override string PanelName
		{
			get
			{
				return PanelNames.FLASH_BANG_RESULTS;
			}
		}

		public override void Init()
		{
			m_menuButtons.Init(m_uiManager);
		}
	}
}
