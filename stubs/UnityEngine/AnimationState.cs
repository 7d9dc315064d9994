// Stand-in for Unity's engine (UnityEngine): the playing state of one clip in a legacy Animation.
using System;

namespace UnityEngine {

	/// <summary>
	/// Playing while enabled; its time advances by the frame's deltaTime times speed until the clip's
	/// length, where it stops and rewinds (clips play once). Copied with its Animation by Instantiate.
	/// </summary>
	[Serializable]
	public sealed class AnimationState : TrackedReference {

		private readonly AnimationClip stateClip;
		private readonly string stateName;
		private bool playing;
		private float stateTime;
		private float stateSpeed = 1f;
		private float stateWeight;
		private int stateLayer;

		internal AnimationState(AnimationClip clip, string name) {
			stateClip = clip;
			stateName = name;
		}

		public AnimationClip clip {
			get { return stateClip; }
		}

		public string name {
			get { return stateName; }
		}

		public bool enabled {
			get { return playing; }
			set { playing = value; }
		}

		/// <summary>
		/// Seconds into the clip.
		/// </summary>
		public float time {
			get { return stateTime; }
			set { stateTime = value; }
		}

		public float length {
			get { return stateClip.length; }
		}

		public float speed {
			get { return stateSpeed; }
			set { stateSpeed = value; }
		}

		public float weight {
			get { return stateWeight; }
			set { stateWeight = value; }
		}

		public int layer {
			get { return stateLayer; }
			set { stateLayer = value; }
		}

		/// <summary>
		/// Moves the time on; at the end of the clip the state stops and rewinds.
		/// </summary>
		internal void Advance(float deltaTime) {
			if (!playing)
				return;
			stateTime += deltaTime * stateSpeed;
			if (stateTime >= stateClip.length || stateTime < 0f) {
				playing = false;
				stateTime = 0f;
			}
		}
	}
}
