/*
 * Runs the vehicle picker, where child i of this object is a Toggle for vehicle number i, the same
 * number stored in "SelectedVehicleNum". InitContent turns on the saved vehicle's toggle and
 * scrolls the strip to it. A click on a locked vehicle opens sMenu's purchase or
 * insufficient-coins dialogue; a click on an unlocked one saves it as selected and swaps the car
 * shown in the garage. After a purchase, RefreshAfterPurchase selects the bought car and collects
 * its tyre objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleContentHandler : ContentHandler
{
	public SelectionMenu sMenu;
	public RectTransform T;

	void Start()
	{
		InitContent();
	}

	public override void InitContent() {
		T = GetComponent<RectTransform>();
		int vehicleSelected=PlayerPrefs.GetInt("SelectedVehicleNum");
		for(int i=0;i<gameObject.transform.childCount;i++) {
			GameObject childGO = gameObject.transform.GetChild(i).gameObject;
			if(i==vehicleSelected)
			{
				if(childGO.GetComponent<Toggle>().isOn==false)
					childGO.GetComponent<Toggle>().isOn = true;

				// For example, vehicle 0 gives an x of (0 - 1.5) * -200 = 300, and vehicle 3 gives
				// -300.
				T.anchoredPosition = new Vector2((vehicleSelected-1.5f) * -200f,T.anchoredPosition.y); 
			}
			else
			{
				childGO.GetComponent<Toggle>().isOn = false;
			}
		}
		
	}


	public void VehicleSelect(GameObject obj)
	{
		VehicleLockController (obj);
	}



	private void VehicleLockController(GameObject obj)
	{

		// The clicked object and its parent container are stored on sMenu before either branch
		// runs.
		sMenu.SelectedObj = obj;
		sMenu.SelectedObjContent = obj.transform.parent.gameObject;
		int total = PlayerPrefs.GetInt("TotalCoins");
		if(obj.GetComponent<LockController>().isLock == true) {
			// A locked vehicle only opens a dialogue chosen by comparing coins with
			// LockController.price; no coins are taken here.
			if(total >= obj.GetComponent<LockController>().price) {
				sMenu.PurchaseDialogue.SetActive(true);
				
			}
			else {
				sMenu.InsufficentDialogue.SetActive(true);
				
			}
		}
		else {


			// The previous number is read before it is overwritten, so the old car can be hidden
			// and its rotation copied.
			int prevVehicle=PlayerPrefs.GetInt("SelectedVehicleNum");

			PlayerPrefs.SetInt("SelectedVehicleNum",obj.GetComponent<LockController>().id);
			if(sMenu.isVehicleSelection)
			{

				if(sMenu.mmGarage.CarArr[prevVehicle].activeSelf)
				{
					sMenu.mmGarage.CarArr[prevVehicle].SetActive(false);
				}
				
				
				
				sMenu.mmGarage.CarArr[obj.GetComponent<LockController>().id].SetActive(true);
				// Sets the new car's spin about its y axis; VehicleController multiplies this by
				// speed every frame.
				sMenu.mmGarage.CarArr[obj.GetComponent<LockController>().id].GetComponent<VehicleController>().y=-0.75f;
				
				
				sMenu.mmGarage.CarArr[obj.GetComponent<LockController>().id].transform.localPosition=sMenu.vehicleSelTransforn.localPosition;
				// The new car takes the previous car's rotation so the view does not jump; when
				// the same vehicle is clicked, both indexes point to the same car.
				sMenu.mmGarage.CarArr[obj.GetComponent<LockController>().id].transform.rotation=sMenu.mmGarage.CarArr[prevVehicle].transform.rotation;
				
			}
		}
		
	}
	public override void RefreshAfterPurchase(GameObject o) {
		PlayerPrefs.SetInt("SelectedVehicleNum",o.GetComponent<LockController>().id);

		int vehicleSelected=PlayerPrefs.GetInt("SelectedVehicleNum");

		// Only the bought vehicle is left active in the garage.
		for(int i=0;i<sMenu.mmGarage.CarArr.Length;i++)
		{
			if(i==vehicleSelected)
			{
				sMenu.mmGarage.CarArr[i].SetActive(true);
			}
			else
			{
				sMenu.mmGarage.CarArr[i].SetActive(false);
			}
		}
		
		// Children 1 to 4 of the selected car each give their first child as a tyre, filling
		// OldTyres slots 0 to 3.
		for(int index=1;index<=4;index++)
		{   
			sMenu.mmGarage.OldTyres[index-1]= sMenu.mmGarage.CarArr[vehicleSelected].transform.GetChild(index).GetChild(0).gameObject;
		}
	}


	public override void RefreshIgnorePurchase()
	{
		Debug.Log ("Selected vehicle number: "+PlayerPrefs.GetInt("SelectedVehicleNum"));
		// Turns on the toggle of the saved vehicle if it is off.
		if (transform.GetChild (PlayerPrefs.GetInt ("SelectedVehicleNum")).GetComponent<Toggle> ().isOn == false)
			transform.GetChild (PlayerPrefs.GetInt ("SelectedVehicleNum")).GetComponent<Toggle> ().isOn = true;
	}

}
