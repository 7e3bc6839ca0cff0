/*
 * Menu button that deactivates itself at start when the android flag is off and opens the Android
 * URL on click.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
	public bool android = true;
	public bool IOS = true;
	public bool WP8 = true;

	public string andoidURL;
	public string iosURL;
	public string wp8URL;

	void Start ()
	{
		if (!android) {
			gameObject.SetActive (false);
		}
	}

	void OnClick ()
	{
		Application.OpenURL (andoidURL);
	}
}
