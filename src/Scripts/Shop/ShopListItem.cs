/*
 * Unlockable list entry whose unlocked state is saved as shoplistitem_<itemIndex> equal to 1. On
 * enable it registers with ShopController and, through it, shows or hides the shared lock panel.
 * Disabling closes that panel.
 */
using UnityEngine;

public class ShopListItem : MonoBehaviour
{

	public bool lockOnStart;
	public bool available;

	public int itemIndex;

	ShopController sc;

	void OnEnable ()
	{
		sc = ShopController.Instance;
		if (sc != null) {
			sc.SetListItem (this);
		} else {
			Debug.LogError ("ShopController not found!");
		}

		available = (PlayerPrefs.GetInt ("shoplistitem_" + itemIndex, 0) == 1);

		// Without lockOnStart the entry unlocks and saves 1. With it, a saved unlock leaves the
		// panel untouched.
		if (lockOnStart && !available) {
			Lock ();
		} else if (!lockOnStart) {
			Unlock ();
		}
	}

	void OnDisable ()
	{
		sc.CloseLockUI ();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void UpdateLockUI (bool flag)
	{
		if (sc != null) {
			sc.UpdateLockUI (flag);
		}
	}

	public void Unlock ()
	{
		available = true;
		PlayerPrefs.SetInt ("shoplistitem_" + itemIndex, 1);

		UpdateLockUI (available);
	}

	public void Lock ()
	{
		available = false;
		PlayerPrefs.SetInt ("shoplistitem_" + itemIndex, 0);

		UpdateLockUI (available);
	}

}
