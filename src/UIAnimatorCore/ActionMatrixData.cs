/*
 * Holds one serializable animation action: its setup type, a start delay and an enabled flag. The
 * private fields are marked for serialization and read and written through properties.
 */
using UnityEngine;


namespace UIAnimatorCore
{ 
	[System.Serializable]
	public class ActionMatrixData
	{
		[SerializeField]
		private AnimSetupType m_animType;

		[SerializeField]
		private float m_delay;

		[SerializeField]
		private bool m_enabled = true;

		public ActionMatrixData()
		{}

		/// <summary>
		/// Lets callers create an entry that starts disabled; the parameterless constructor leaves
		/// it enabled.
		/// </summary>
		public ActionMatrixData(bool a_enabledByDefault)
		{
			m_enabled = a_enabledByDefault;
		}

		public bool IsEnabled
		{
			get
			{
				return m_enabled;
			}

			set
			{
				m_enabled = value;
			}
		}

		public AnimSetupType AnimType
		{
			get
			{
				return m_animType;
			}

			set
			{
				m_animType = value;
			}
		}

		public float Delay
		{
			get
			{
				return m_delay;
			}

			set
			{
				m_delay = value;
			}
		}
	}
}
