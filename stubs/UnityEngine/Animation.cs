// Stand-in for Unity's engine (UnityEngine): the legacy Animation component.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Named clips, each with an AnimationState (foreach goes over them). Nothing moves: playing is the
	/// states' enabled flags and times, which the frame loop advances after Update.
	/// </summary>
	public sealed class Animation : Behaviour, IEnumerable {

		private AnimationClip defaultClip;
		private List<AnimationState> states = new List<AnimationState>();
		private List<string> queued = new List<string>();

		/// <summary>
		/// The clip Play() plays; setting it adds a state for it when there is none of that name.
		/// </summary>
		public AnimationClip clip {
			get { return defaultClip; }
			set {
				defaultClip = value;
				if (value != null && this[value.name] == null)
					AddClip(value, value.name);
			}
		}

		public void AddClip(AnimationClip clip, string newName) {
			AnimationState state = this[newName];
			if (state != null)
				states.Remove(state);
			states.Add(new AnimationState(clip, newName));
		}

		/// <summary>
		/// The state of that name, or null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				foreach (AnimationState state in states) {
					if (state.name == name)
						return state;
				}
				return null;
			}
		}

		public bool isPlaying {
			get {
				foreach (AnimationState state in states) {
					if (state.enabled)
						return true;
				}
				return false;
			}
		}

		public bool IsPlaying(string name) {
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public bool Play() {
			return defaultClip != null && Play(defaultClip.name);
		}

		/// <summary>
		/// Stops the other states of the same layer and plays this one at full weight; a state already
		/// playing goes on from where it is.
		/// </summary>
		public bool Play(string animation) {
			AnimationState state = this[animation];
			if (state == null) {
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states) {
				if (other != state && other.layer == state.layer) {
					other.enabled = false;
					other.time = 0f;
				}
			}
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		/// <summary>
		/// Plays the clip once nothing else plays any more.
		/// </summary>
		public AnimationState PlayQueued(string animation) {
			if (isPlaying)
				queued.Add(animation);
			else
				Play(animation);
			return this[animation];
		}

		/// <summary>
		/// Plays the state at full weight without stopping the others (no fade is modelled).
		/// </summary>
		public void Blend(string animation) {
			AnimationState state = this[animation];
			if (state != null) {
				state.enabled = true;
				state.weight = 1f;
			}
		}

		/// <summary>
		/// Stops every state and rewinds it.
		/// </summary>
		public void Stop() {
			foreach (AnimationState state in states) {
				state.enabled = false;
				state.time = 0f;
			}
			queued.Clear();
		}

		public void Rewind() {
			foreach (AnimationState state in states)
				state.time = 0f;
		}

		public IEnumerator GetEnumerator() {
			return states.ToArray().GetEnumerator();
		}

		/// <summary>
		/// Called by the frame loop while this component is live.
		/// </summary>
		internal void Advance(float deltaTime) {
			foreach (AnimationState state in states)
				state.Advance(deltaTime);
			if (queued.Count > 0 && !isPlaying) {
				string next = queued[0];
				queued.RemoveAt(0);
				Play(next);
			}
		}
	}
}
