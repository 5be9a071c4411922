/*
 * Holds a serializable animation made of an ordered list of stages, plus events for its start and
 * finish. The constructor seeds one default stage, so a newly built setup has one stage rather
 * than none.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;


namespace UIAnimatorCore
{
	[System.Serializable]
	public class AnimationSetup
	{
		[SerializeField]
		private List<AnimationStage> m_animationStages;

		[SerializeField]
		private UnityEvent m_onStartAction;

		[SerializeField]
		private UnityEvent m_onFinishedAction;

		public AnimationSetup()
		{
			// The constructor does not create the two events, so they stay null until assigned or
			// deserialized.
			m_animationStages = new List<AnimationStage>{ new AnimationStage() };
		}

		/// <summary>
		/// Returns the list itself rather than a copy, so changes made by callers alter the setup.
		/// </summary>
		public List<AnimationStage> AnimationStages
		{
			get 
			{
				return m_animationStages;
			}
		}

		public UnityEvent OnFinishedAction
		{
			get 
			{
				return m_onFinishedAction;
			}
		}

		public UnityEvent OnStartAction
		{
			get 
			{
				return m_onStartAction;
			}
		}
	}
}
