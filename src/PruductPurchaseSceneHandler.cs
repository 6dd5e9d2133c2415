using UnityEngine;
using UnityEngine.UI;

public class PruductPurchaseSceneHandler : MonoBehaviour
{
    public Text CoinsCountDisplay;
    public Text DiamondsCountDisplay;
    public ProductInfo[] Products;
	// Use this for initialization
	void Start ()
	{
		foreach (ProductInfo product in Products) {
			product.Init ();
		}
	}

	// Called by a product's buttons with the product's place in Products.
	public void PurchaseWithCoins (int index)
	{
		Products [index].TryPurchaseWithCoins ();
	}

	public void PurchaseWithDiamonds (int index)
	{
		Products [index].TryPurchaseWithDiamonds ();
	}

	// Update is called once per frame
	void Update ()
	{
        // Reads both totals every frame, so changes made elsewhere show at once; a missing key
        // shows 0.
        CoinsCountDisplay.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
        DiamondsCountDisplay.text = PlayerPrefs.GetInt ("TotalDiamonds").ToString ();
	}
}
