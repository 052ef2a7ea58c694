// Stand-in for the Unity 4 engine (UnityEngine): renderers, materials, animators, audio and particles.
// They only keep what is set on them; no rendering, animation or sound device is rebuilt.
namespace UnityEngine {
	public class Material : Object {
	}

	public class Renderer : Component {
		public Material sharedMaterial { get; set; }
	}

	public class TrailRenderer : Renderer {
		/// <summary>
		/// Only stored here; Unity destroys the trail's object once the trail fades.
		/// </summary>
		public bool autodestruct { get; set; }
	}

	public class Animator : Behaviour {
		// The state last played.
		public string state { get; private set; }

		public void Play(string stateName) {
			state = stateName;
		}
	}

	public class AudioClip : Object {
		public float length { get; set; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; internal set; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		// No particles are simulated, so there are none to clear.
		public void Clear() {
		}
	}
}
