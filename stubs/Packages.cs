// Stand-in of the engine packages the scripts name: navigation, post-processing, the screen
// overlay image effect and the cross-platform input manager, kept as records.

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination, velocity;
		public float speed;
		public bool isStopped;
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Resume() => isStopped = false;
		public void Stop() => isStopped = true;
	}
}

namespace UnityEngine.PostProcessing
{
	public class PostProcessingBehaviour : MonoBehaviour { }

	public class PostProcessingModel
	{
		public bool enabled;
	}

	public class PostProcessingProfile : Object
	{
		public PostProcessingModel antialiasing = new PostProcessingModel(), motionBlur = new PostProcessingModel(), vignette = new PostProcessingModel();
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class ScreenOverlay : UnityEngine.MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
	using UnityEngine;

	// The virtual axes and buttons that the on-screen controls set.
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) => Host.axes.TryGetValue(name, out var v) ? v : 0;
		public static bool GetButton(string name) => Host.held.Contains(name);
		public static bool GetButtonDown(string name) => Host.down.Contains(name);
		public static bool GetButtonUp(string name) => Host.up.Contains(name);
		public static void SetAxis(string name, float value) => Host.axes[name] = value;
		public static void SetButtonDown(string name) { Host.held.Add(name); Host.down.Add(name); }
		public static void SetButtonUp(string name) { Host.held.Remove(name); Host.up.Add(name); }
	}
}
