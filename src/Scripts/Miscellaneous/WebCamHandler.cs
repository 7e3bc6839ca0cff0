using System.Collections;
using UnityEngine;

public class WebCamHandler : MonoBehaviour
{
	public static WebCamHandler Instance;

	public bool iosFix;

	public int requestWidth = 320;
	public int requestHeight = 240;

	private WebCamTexture webcam;
	private UITexture texture;
	WebCamDevice[] devices;
	string deviceName;
	WebCamTexture wct;
	string resultString;
	bool update;
	private Color32[] data;
	private Quaternion baseRotation;


	void Awake ()
	{
		Instance = this;
		texture = GetComponent<UITexture> ();
		IOSFix ();
		SwitchOffIfWP8 ();
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		yield return Application.RequestUserAuthorization (UserAuthorization.WebCam);
		if (Application.HasUserAuthorization (UserAuthorization.WebCam) && WebCamTexture.devices.Length > 0) {

			devices = WebCamTexture.devices;
			deviceName = devices [0].name;
			wct = new WebCamTexture (deviceName, requestWidth, requestHeight, 24);
			texture.mainTexture = wct;
			texture.material.mainTexture = wct;
			baseRotation = transform.rotation;

			wct.Play ();

			resultString = "no problems";

		} else {
			resultString = "no permission!";
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void StartWebCam ()
	{
		if (wct != null && !wct.isPlaying) {
			wct.Play ();
		}
	}

	public void StopWebCam ()
	{
		if (wct != null && wct.isPlaying) {
			wct.Stop ();
		}
	}

	void IOSFix ()
	{
#if UNITY_IOS
		baseRotation = Quaternion.Euler (0, 0, -90);
		if (iosFix)
			transform.rotation = baseRotation;
#endif
	}

	void SwitchOffIfWP8 ()
	{
#if UNITY_WP8
		if (Application.platform == RuntimePlatform.WP8Player) {
			gameObject.SetActive (false);
		}
#endif
	}
}
