namespace UIAnimatorCore
{
	/// <summary>
	/// One stage of an animation setup.
	/// </summary>
	[System.Serializable]
	public class AnimationStage
	{
	}

	/// <summary>
	/// The kind of animation that an action plays.
	/// </summary>
	public enum AnimSetupType
	{
	}
}
