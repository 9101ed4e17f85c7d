// Plain stand-in for Unity's animation module (Animation, Animator, clips and controllers), so the game's
// scripts build and run on .NET. Nothing is animated: the components remember what was played and set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Motion : Object
	{
	}

	public class AnimationClip : Motion
	{
		// Clips here are blank placeholders, so they last no time at all.
		public float length { get { return 0f; } }
	}

	public class Animation : Behaviour
	{
		AnimationClip playingClip;
		float playStart;

		public AnimationClip clip { get; }

		public bool playAutomatically { get; set; } = true;

		// A played clip counts as playing for its length.
		public bool isPlaying { get { return playingClip != null && Time.time < playStart + playingClip.length; } }

		public bool Play()
		{
			if (clip == null)
				return false;
			playingClip = clip;
			playStart = Time.time;
			return true;
		}

		// Only the default clip is known by name: the component has no other states.
		public bool Play(string animation)
		{
			if (clip == null || clip.name != animation)
				return false;
			return Play();
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// The controllers have no clips to swap here.
		public AnimationClip this[string name] { set { } }
	}

	public struct AnimatorStateInfo
	{
		readonly string name;

		internal AnimatorStateInfo(string name, float normalizedTime)
		{
			this.name = name;
			this.normalizedTime = normalizedTime;
		}

		public float normalizedTime { get; }

		public bool IsName(string name)
		{
			return this.name == name;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool applyRootMotion { get; set; }
		public float speed { get; set; } = 1f;

		// There is no state machine behind the controller, so parameters lead to no transition.
		public void SetBool(string name, bool value) { }
		public void SetInteger(string name, int value) { }

		// The states have no clips, so a state stays at the normalized time it was started at.
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			states[layer < 0 ? 0 : layer] = new AnimatorStateInfo(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo s;
			return states.TryGetValue(layerIndex, out s) ? s : new AnimatorStateInfo("", 0f);
		}

		public bool IsInTransition(int layerIndex) { return false; }

		// Recording and playback of recorded frames do nothing here.
		public void StartPlayback() { }
		public void StopPlayback() { }
	}
}
