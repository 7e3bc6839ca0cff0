/*
 * Shop hub that holds the player's currency, saved in PlayerPrefs under shopcurrency, and toggles
 * the shop, purchase dialog and lock panels. ShopItem calls SetShopItem and ShowDialog. DialogYes
 * then checks the price and lets the item buy itself, which deducts through AddCurrency. It plays
 * a success or deny sound on a 2D AudioSource created in Awake.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{

	public static ShopController Instance;

	public bool clearPrefsOnStart;

	public int currency;
	public UILabel currencyLabel;
	public UILabel buyPriceLabel;

	public ShopListItem currentListItem;
	public ShopItem currentShopItem;

	public GameObject shopUI;
	public GameObject dialogUI;
	public GameObject lockUI;

	public AudioClip successSound;
	public AudioClip denySound;

	public AudioSource aSource;

	void Awake ()
	{
		Instance = this;

		// Wipes every saved preference, not only shop data, before currency is read.
		if (clearPrefsOnStart) {
			PlayerPrefs.DeleteAll ();
		}

		currency = PlayerPrefs.GetInt ("shopcurrency", 0);

		UpdateCurrencyUI ();

		InitAudioSource ();
	}

	// Use this for initialization
	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void InitAudioSource ()
	{
		aSource = gameObject.AddComponent<AudioSource> ();
		aSource.spatialBlend = 0; // 2D sound
	}

	public void AddCurrency (int value)
	{
		currency += value;
		SaveCurrency ();
		UpdateCurrencyUI ();
	}

	/// <summary>
	/// flag means available, so the lock panel shows when it is false.
	/// </summary>
	public void UpdateLockUI (bool flag)
	{
		lockUI.SetActive (!flag);
	}

	public void CloseLockUI ()
	{
		lockUI.SetActive (false);
	}

	public void SetListItem (ShopListItem item)
	{
		if (currentListItem != item) {
			currentListItem = item;
		}
	}

	public void SetShopItem (ShopItem item)
	{
		if (currentShopItem != item) {
			currentShopItem = item;
			buyPriceLabel.text = currentShopItem.price.ToString ();
		}
	}

	public void ShowDialog ()
	{
		dialogUI.SetActive (true);
	}

	public void CloseDialog ()
	{
		dialogUI.SetActive (false);
	}

	/// <summary>
	/// Needs SetShopItem to have picked an item first. The item's own Buy repeats the price check
	/// and deducts the cost.
	/// </summary>
	public void DialogYes ()
	{
		if (CanBuy (currentShopItem.price)) {
			CloseDialog ();
			currentShopItem.Buy ();
			UpdateCurrencyUI ();
			PlaySound (successSound);
		} else {

			PlaySound (denySound);
		}
	}

	public void ShowShop ()
	{
		shopUI.SetActive (true);
	}

	public void CloseShop ()
	{
		shopUI.SetActive (false);
	}

	public void UpdateCurrencyUI ()
	{
		currencyLabel.text = currency.ToString ();
	}

	/// <summary>
	/// A balance equal to the price is enough, so 100 buys a 100-coin item.
	/// </summary>
	public bool CanBuy (int price)
	{
		if (currency >= price) {
			return true;
		} else {
			return false;
		}
	}

	public void PlaySound (AudioClip clip)
	{
		aSource.PlayOneShot (clip);
	}

	public void SaveCurrency ()
	{
		PlayerPrefs.SetInt ("shopcurrency", currency);
	}

}
