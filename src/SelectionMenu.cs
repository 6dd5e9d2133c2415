/*
 * Runs the menu flow between the main menu, vehicle selection and environment selection panels,
 * switching their cameras and showing the saved coin total in three labels. Purchase dialogue
 * buttons act on SelectedObj and SelectedObjContent, then close the dialogues. Entering vehicle
 * selection shows only the saved car at a fixed spot, and returning to the main menu puts every
 * car back at its stored position.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SelectionMenu : MonoBehaviour {
	
	public Text totalCoinsMainMenu;
	public Text totalCoinsEnvoimentSelection;
	public Text totalCoinsVehicleSelection;
	public Image mainMenuBackground;
	public GameObject PurchaseDialogue;
	public GameObject InsufficentDialogue;
	[HideInInspector]
	public GameObject SelectedObj;
	[HideInInspector]
	public GameObject SelectedObjContent;
	public LoadingSpin LoadingScript;
	public ColorManager gamePlayColor;
	public GameObject BlackOut;
	public GameObject MainMenu;
	public GameObject VehicleSelection;
	public GameObject EnvSelection;
	public MainMenuGarage mmGarage;
	public Transform vehicleSelTransforn;
	public GameObject VehicleSelCamera;
	public GameObject MMCamera;
	public bool isVehicleSelection;
	[HideInInspector]
	public int tCoins;

	/// <summary>
	/// Re-reads the saved total every frame, so the labels follow any change to it, such as after a
	/// purchase.
	/// </summary>
	void Update () {
		ResetCoins();
	}

	/// <summary>
	/// Each time the menu is enabled, it restores normal time scale, shows the main menu with its
	/// camera, and hides both selection panels, their camera and any open dialogue.
	/// </summary>
	void OnEnable () {
		Time.timeScale = 1;
		isVehicleSelection = false;
		BlackOut.SetActive (true);
		MainMenu.SetActive (true);
		VehicleSelection.SetActive (false);
		EnvSelection.SetActive (false);
		VehicleSelCamera.SetActive (false);
		MMCamera.SetActive (true);
		ResetDialouges ();
		ResetCoins ();
	}

	void ResetCoins(){
		// GetInt returns 0 for a key that was never saved, so a new player sees 0.
		tCoins = PlayerPrefs.GetInt ("TotalCoins");
		totalCoinsMainMenu.text = tCoins.ToString () ;
		totalCoinsVehicleSelection.text = tCoins.ToString () ;
		totalCoinsEnvoimentSelection.text = tCoins.ToString () ;
	}

	/// <summary>
	/// Confirm handler: marks the selected item purchased, then refreshes its content list. Each
	/// step is skipped when its reference is null.
	/// </summary>
	public void YES(){
		if(SelectedObj)
			SelectedObj.GetComponent<LockController> ().Purchased ();
		if (SelectedObjContent) {
			SelectedObjContent.GetComponent<ContentHandler> ().RefreshAfterPurchase (SelectedObj);
			SelectedObjContent.GetComponent<ContentHandler> ().RefreshIgnorePurchase ();
		}
		ResetValues ();
	}

	public void ResetValues(){
		ResetCoins();
		ResetDialouges ();
	}

	/// <summary>
	/// Declining only refreshes the content without a purchase and closes the dialogues, exactly as
	/// OK does.
	/// </summary>
	public void NO(){
		if(SelectedObjContent)
		SelectedObjContent.GetComponent<ContentHandler> ().RefreshIgnorePurchase ();
		ResetDialouges ();
	}

	public void OK(){
		if(SelectedObjContent)
		SelectedObjContent.GetComponent<ContentHandler> ().RefreshIgnorePurchase ();
		ResetDialouges ();
	}

	void ResetDialouges(){
		if (PurchaseDialogue.activeSelf) {
			PurchaseDialogue.SetActive (false);
		}

		if (InsufficentDialogue.activeSelf) {
			InsufficentDialogue.SetActive (false);
		}
	}

	/// <summary>
	/// Shows only the car whose index is saved under SelectedVehicleNum, defaulting to 0, and
	/// places it at vehicleSelTransforn. For example, a saved 2 with five cars leaves index 2
	/// active and hides the other four.
	/// </summary>
	public void NextClickVSelectGarage()
	{	
		BlackOut.SetActive (true);
		EnvSelection.SetActive (false);
		VehicleSelection.SetActive (true);
		mainMenuBackground.gameObject.SetActive (false);
		MainMenu.SetActive (false);
		MMCamera.SetActive (false);
		isVehicleSelection = true;

		if (SelectedObjContent) {
			SelectedObjContent.GetComponent<ContentHandler> ().InitContent ();
		}
		VehicleSelCamera.SetActive (true);

        int selectedCar;

		if (PlayerPrefs.HasKey("SelectedVehicleNum"))
		    selectedCar= PlayerPrefs.GetInt("SelectedVehicleNum");
        else 
            selectedCar = 0;

        // If the saved index is outside the array, every car is hidden.
        for (int i = 0; i < mmGarage.CarArr.Length; i++) {
			if (i == selectedCar) {
				mmGarage.CarArr [i].SetActive (true);
				// y is set to 1 here and set back to 0 in ResetCarForMM.
				mmGarage.CarArr [i].GetComponent<VehicleController> ().y = 1;
				mmGarage.CarArr [i].transform.position = vehicleSelTransforn.position;
				mmGarage.CarArr [i].transform.localRotation = vehicleSelTransforn.localRotation ;
			} else {
				mmGarage.CarArr [i].SetActive (false);
			}
		}
		AdInitializer.ShowStartButtonPressAdd ();
	}

	public void NextClickESelect()
	{	
		BlackOut.SetActive (true);
		EnvSelection.SetActive (true);
		VehicleSelection.SetActive (false);
		MainMenu.SetActive (false);
		VehicleSelCamera.SetActive (false);
		isVehicleSelection = false;
	}

    
    public void Play()
    {
		Debug.Log ("Env selected Vehicle " + PlayerPrefs.GetInt("SelectedVehicleNum"));
		BlackOut.SetActive (true);
		LoadingScript.GamePlayLoading();
    }

	/// <summary>
	/// Going back from environment to vehicle selection does no placement, so the car shown earlier
	/// stays where NextClickVSelectGarage put it.
	/// </summary>
	public void BackClickETV()
	{	
		BlackOut.SetActive (true);
		EnvSelection.SetActive (false);
		VehicleSelection.SetActive (true);
		MainMenu.SetActive (false);
		VehicleSelCamera.SetActive (true);
		isVehicleSelection = true;
	}

	public void BackClickVTM()
	{
		BlackOut.SetActive (true);
		EnvSelection.SetActive (false);
		VehicleSelection.SetActive (false);
		mainMenuBackground.gameObject.SetActive (true);
		MainMenu.SetActive (true);
		VehicleSelCamera.SetActive (false);
		MMCamera.SetActive (true);
		isVehicleSelection = false;
		ResetCarForMM ();
	}

	/// <summary>
	/// Reactivates every car and restores the CarPosition and CarRotation stored on its
	/// VehicleController, which undoes the placement done for vehicle selection.
	/// </summary>
	void ResetCarForMM(){
		for (int i = 0; i < mmGarage.CarArr.Length; i++) {
			mmGarage.CarArr [i].SetActive (true);
			Debug.Log ("car Position" + mmGarage.CarArr [i].GetComponent<VehicleController> ().CarPosition);
			Debug.Log ("position in reset car selection menu" + mmGarage.CarArr [i].transform.localPosition);
			Debug.Log ("i is :" + i);
			mmGarage.CarArr [i].transform.position = mmGarage.CarArr [i].GetComponent<VehicleController> ().CarPosition;
			mmGarage.CarArr [i].transform.eulerAngles = mmGarage.CarArr [i].GetComponent<VehicleController> ().CarRotation;
			mmGarage.CarArr [i].GetComponent<VehicleController> ().y = 0;
		}
	}
    
	public void UnlockAllCars()
	{
		// Only stores the flag; nothing in this class reads it.
		PlayerPrefs.SetInt ("UnlockAll",1);
	}

	public void WatchVideoAd(){
		
	}
	

}
