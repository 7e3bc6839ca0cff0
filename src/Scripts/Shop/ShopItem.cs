/*
 * Purchasable item whose stock is saved in PlayerPrefs as shopitem_<itemIndex>_quantity. OnEnable
 * reloads the count and locks the item at maxQuantity. Buy increments the count, spends the price
 * through ShopController and may unlock a linked ShopListItem. UseItem consumes one.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{

	public ShopListItem unlockableItem;

	public int maxQuantity = 9;

	public bool available;

	public int itemIndex;

	public int price = 100;

	public int currentQuantity;

	public UILabel priceLabel;
	public UILabel quantityLabel;

	public bool hideQuantityOnDisable;

	ShopController sc;

	public GameObject lockUI;

	public UIButton buyButton;

	void OnEnable ()
	{
		if (buyButton == null) {
			buyButton = GetComponent<UIButton> ();
		}
		currentQuantity = PlayerPrefs.GetInt ("shopitem_" + itemIndex + "_quantity", 0);
		// Available while 0 <= count < max, so with max 9 a saved count of 9 locks the item.
		available = (currentQuantity >= 0 && currentQuantity < maxQuantity);

		if (!available)
			Lock ();
		else
			Unlock ();

		UpdatePriceLabel ();
	}

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		sc = ShopController.Instance;
		if (sc == null) {
			Debug.LogError ("ShopController not found!");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void UpdateQuantityLabel ()
	{
		if (quantityLabel) {
			quantityLabel.text = currentQuantity.ToString ();
		}

	}

	void UpdatePriceLabel ()
	{
		if (priceLabel) {
			priceLabel.text = price.ToString ();
		}

	}

	public void ShowDialog ()
	{
		sc.SetShopItem (this);
		sc.ShowDialog ();
	}

	public void Buy ()
	{
		// The call is ignored unless the item is available, the funds cover the price and stock is
		// below the cap.
		if (available && sc.CanBuy (price) && (currentQuantity < maxQuantity)) {

			currentQuantity ++;
			PlayerPrefs.SetInt ("shopitem_" + itemIndex + "_quantity", currentQuantity);

			sc.AddCurrency (-price);

			UpdateQuantityLabel ();

			// Reaching the cap locks the item, and UseItem does not unlock it; only OnEnable
			// rereads the count.
			if (currentQuantity == maxQuantity) {
				Lock ();
			}

			if (unlockableItem != null && !unlockableItem.available) {
				unlockableItem.Unlock ();
			}
		}
	}

	public void Unlock ()
	{
		available = true;
		UpdateQuantityLabel ();
		UpdateLockUI (available);
	}

	public void Lock ()
	{
		available = false;
		UpdateLockUI (available);
	}

	/// <summary>
	/// flag true means buyable. It hides the lock overlay, enables the button and, with
	/// hideQuantityOnDisable, shows the labels.
	/// </summary>
	void UpdateLockUI (bool flag)
	{
		if (lockUI != null) {
			lockUI.SetActive (!flag);
		}

		if (buyButton != null) {
			buyButton.isEnabled = flag;
		}

		if (hideQuantityOnDisable) {
			if (quantityLabel) {
				quantityLabel.gameObject.SetActive (flag);
			}
			if (priceLabel) {
				priceLabel.gameObject.SetActive (flag);
			}
		}
	}

	public void UseItem ()
	{
		if (currentQuantity > 0) {
			currentQuantity --;
			UpdateQuantityLabel ();
			PlayerPrefs.SetInt ("shopitem_" + itemIndex + "_quantity", currentQuantity);
		}

	}

}
