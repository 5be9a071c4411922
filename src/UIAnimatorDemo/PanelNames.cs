using UnityEngine;

namespace UIAnimatorDemo
{
	/// <summary>
	/// Holds the shared string keys that each panel returns from its PanelName property.
	/// </summary>
	class PanelNames
	{
		public const string MAIN_MENU = "MAIN_MENU";
		public const string HIGHSCORE_RESULTS = "HIGHSCORE_RESULTS";
		public const string FLASH_BANG_RESULTS = "FLASH_BANG_RESULTS";
	}
}
