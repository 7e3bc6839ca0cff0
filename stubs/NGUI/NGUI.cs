// Stand-in for NGUI, the UI plug-in for Unity: the widgets the game's scripts use (UIButton, UILabel,
// UITexture) and RealTime. Nothing is drawn; each change a player would see prints its line.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	string sprite;
	bool enabledState = true;

	public string normalSprite {
		get { return sprite; }
		set {
			if (value != sprite) {
				Debug.Log (name + ": sprite " + value);
			}
			sprite = value;
		}
	}

	/// <summary>
	/// Only a flag here; NGUI also switches the button's collider.
	/// </summary>
	public bool isEnabled {
		get { return enabledState; }
		set {
			if (value != enabledState) {
				Debug.Log (name + (value ? ": button enabled" : ": button disabled"));
			}
			enabledState = value;
		}
	}
}

public class UILabel : MonoBehaviour
{
	string label;

	public string text {
		get { return label; }
		set {
			if (value != label) {
				Debug.Log (name + ": text " + value);
			}
			label = value;
		}
	}
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public Material material = new Material ();
}

public class RealTime : MonoBehaviour
{
	// The frame's length, unscaled by Time.timeScale.
	public static float deltaTime {
		get { return Time.unscaledDeltaTime; }
	}
}
