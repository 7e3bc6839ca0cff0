// Stand-in for Unity's graphics, animation and camera types (Sprite, SpriteRenderer, Texture, Material,
// WebCamTexture, Animator, Quaternion, Color32): nothing is drawn; each change a player would see prints its line.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color32
	{
		public byte r, g, b, a;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				if (value != shown) {
					Debug.Log (name + ": sprite " + (value ? value.name : "none"));
				}
				shown = value;
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	// One stand-in camera, which shows nothing.
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices {
			get { return new[] { new WebCamDevice { name = "Stand-in camera" } }; }
		}

		public bool isPlaying { get; private set; }

		/// <summary>
		/// The requested size and frame rate are ignored; Unity takes them as requests to the
		/// camera.
		/// </summary>
		public WebCamTexture (string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			name = deviceName;
		}

		public void Play ()
		{
			isPlaying = true;
			Debug.Log (name + ": camera started");
		}

		public void Stop ()
		{
			isPlaying = false;
			Debug.Log (name + ": camera stopped");
		}
	}

	public class Animator : Component
	{
		public void SetTrigger (string name)
		{
			Debug.Log (this.name + ": trigger " + name);
		}
	}
}
