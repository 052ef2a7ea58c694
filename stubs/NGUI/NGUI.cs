// Stand-in for NGUI, the UI plug-in the game's menus and HUD are made of: widgets are components
// that keep their values; nothing is drawn. Whoever delivers a touch sets UICamera.currentTouch
// and sends OnClick or OnPress, as NGUI's UICamera does.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
}

public class UIButton : MonoBehaviour {
}

public class UIPanel : MonoBehaviour {
	public Vector4 clipRange;
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

// Plays while enabled; a tween of style Once stops at its end.
public class UITweener : MonoBehaviour {
	public enum Style {
		Once, Loop, PingPong
	}

	public Style style;
	public float duration = 1;
	public float tweenFactor { get; private set; }

	void Update() {
		tweenFactor += Time.deltaTime / duration;
		if (tweenFactor >= 1) {
			tweenFactor = style == Style.Once ? 1 : 0;
			enabled = style != Style.Once;
		}
	}

	public void Reset() {
		tweenFactor = 0;
	}

	public void Play(bool forward) {
		enabled = true;
	}
}

public static class NGUITools {
	// A new AudioSource playing the clip, gone when the clip ends.
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) {
		var source = new GameObject("Sound").AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.isPlaying = true;
		Object.Destroy(source.gameObject, clip.length);
		return source;
	}
}

public class UICamera {
	public class MouseOrTouch {
		public Vector2 pos;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
