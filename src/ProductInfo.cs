/*
 * Tracks one store item's price, currency options and purchase count, and shows them on an
 * optional ProductUI. The count is saved in PlayerPrefs under "Product" plus ProductId, and coin
 * and diamond balances are read from and written to the shared "TotalCoins" and "TotalDiamonds"
 * keys. Init loads the saved count and refreshes the UI, and should run before any purchase so the
 * ownership check in CanPurchase sees the stored value. A successful TryPurchase call raises the
 * count through UpdatePurchase and subtracts the price from the matching balance.
 */
using UnityEngine;

[System.Serializable]
public class ProductInfo
{
	public int ProductId;
	public string ProductName;
	public bool Consumeable;
	public int PurchasedCount;

	public bool PurchaseWithCoins;
	public bool PurchaseWithDiamonds;

	public int PriceInCoins;
	public int PriceInDiamonds;

	public ProductUI Product;

	public bool DoesContainsUI;
	
	public ProductInfo() {}

	public void Init()
	{
		Debug.Log("Counstructor");
		// For ProductId 3 the key is "Product3"; GetInt returns 0 for a missing key, so a new
		// product starts with no purchases.
		string key = "Product" + ProductId;
		PurchasedCount = PlayerPrefs.GetInt(key);

		RefreshUI();
	}

	/// <summary>
	/// Returns false with nothing changed if coins are not allowed, the price is above the balance,
	/// or CanPurchase refuses; for example, price 100 and balance 250 give a count one higher and a
	/// balance of 150.
	/// </summary>
	public bool TryPurchaseWithCoins() {
		int total = PlayerPrefs.GetInt("TotalCoins");
		Debug.Log("Trying To Purchase " +ProductId+ " Price  " +PriceInCoins + " Total Coins " + total);

		if(!PurchaseWithCoins) { 
			Debug.Log("Out 1");
			return false;
		}
		if(PriceInCoins > total) {
			Debug.Log("Out 2");
			return false;
		}
			
		if(!CanPurchase()) {
			Debug.Log("Out 3");
			return false;
		}
		UpdatePurchase();
		// The balance is read from PlayerPrefs again here rather than taken from total.
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PriceInCoins);
		return true;
	}

	/// <summary>
	/// Runs the same three checks as the coin path, against "TotalDiamonds" and PriceInDiamonds.
	/// </summary>
	public bool TryPurchaseWithDiamonds() {
		Debug.Log("Trying To Purchase " +ProductId+ " Price  " +PriceInDiamonds );

		if(!PurchaseWithDiamonds) { 
			Debug.Log("Out 1");
			return false;
		}
		int total = PlayerPrefs.GetInt("TotalDiamonds");
		if(PriceInDiamonds > total) {
			Debug.Log("Out 2");
			return false;
		}

		if(!CanPurchase()) {
			Debug.Log("Out 3");
			return false;
		}
		PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") - PriceInDiamonds);
		UpdatePurchase();
		return true;
	}

	public void UpdatePurchase() {
		string key = "Product" + ProductId;
			
		// The count is raised in memory, shown, and then saved, so the UI and the stored value
		// agree after the call.
		PurchasedCount ++;
		RefreshUI();

		PlayerPrefs.SetInt(key, PurchasedCount);
		Debug.Log("Updating Product " + key + PlayerPrefs.GetInt(key));
	}

	public void RefreshUI()
	{
		// Every access to Product sits behind this check, so Product can stay unassigned when
		// DoesContainsUI is false.
		if(!DoesContainsUI) {
			return;
		}
		Product.Name.text = ProductName;
		// Consumables show the number bought; non-consumables hide the count and show the
		// purchased image once the count is not zero.
		if(Consumeable) {
			Product.ConsumablePurchasedCount.text = PurchasedCount.ToString();
			if(Product.NonConsumableLockedImage != null) 
				Product.NonConsumableLockedImage.SetActive(false);
			if(Product.NonConsumablePurchasedImage != null) 
				Product.NonConsumablePurchasedImage.SetActive(false);
		}
		else {
            if (Product.ConsumablePurchasedCount != null)
                Product.ConsumablePurchasedCount.gameObject.SetActive(false);
			if (PurchasedCount!= 0) {
				Product.NonConsumableLockedImage.SetActive(false);
				Product.NonConsumablePurchasedImage.SetActive(true);
			}
			else {
				Product.NonConsumablePurchasedImage.SetActive(false);
			}
		}
		// The price label of a currency that cannot be used is hidden instead of filled in.
		if(PurchaseWithCoins) { 
			Product.PriceInCoins.text = PriceInCoins.ToString();
		}
		else {
			if(Product.PriceInCoins != null)
				Product.PriceInCoins.gameObject.SetActive(false);
		}

		if(PurchaseWithDiamonds) { 
			Product.PriceInDiamonds.text = PriceInDiamonds.ToString();
		}
		else {
			if(Product.PriceInDiamonds != null)
				Product.PriceInDiamonds.gameObject.SetActive(false);
		}
	}

	public bool CanPurchase() {
		// A non-consumable can be bought only while its count is 0; a consumable can always be
		// bought again.
		if(!Consumeable) {
			if(PurchasedCount != 0) {
				Debug.Log("Non-Consumable Already Purchased, Cannot Purchase More");
				return false;
			}
		}
		else {

		}
		return true;
	}

}
