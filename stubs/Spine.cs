// Stand-in for Spine's runtime: a skeleton animation keeps the animation it was asked to play and its speed.
namespace Spine
{
	public class AnimationState
	{
		public string current;

		public void SetAnimation (int trackIndex, string animationName, bool loop)
		{
			current = animationName;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public AnimationState state = new AnimationState ();
		public float timeScale = 1;
	}
}
