using UnityEngine;
using UnityEngine.UI;

public class PruductPurchaseSceneHandler : MonoBehaviour
{
    public Text CoinsCountDisplay;
    public Text DiamondsCountDisplay;
	// Use this for initialization
	void Start ()
	{
		// Writes zero to the coin total every time this scene starts.
		PlayerPrefs.SetInt ("TotalCoins", 0);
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
