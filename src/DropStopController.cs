using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one bus stop: the trigger starts parking, then park camera, door buttons, passenger drop,
/// and the level ends or play resumes.
/// </summary>
public class DropStopController : MonoBehaviour {
	
	//reference to the game controller
	public GameObject gameController;
	//refeence to the loadingparking screen before the vehciel parks
	public LoadingParking loadingParking;
	//camera's which need to on off
	public GameObject MainCamera;
	public GameObject ParkCamera;
	//references to disable the gameui
	public GameObject GameUI;
	/// <summary>
	/// Transform the bus is snapped to when parked.
	/// </summary>
	public GameObject VehiclePosition;
	//container for holding the open and close door toggle button
	public GameObject doorToggleBtnContainer;

	//refence for the player vehicle.
	private GameObject playerVehicle;
	public GameObject doorOpeningDialog;
	private bool areDoorsOpen;
	/// <summary>
	/// When true, closing the doors ends the level instead of giving control back to the player.
	/// </summary>
	public bool isLevelCompleteOnPassengerDrop = true;

	// Use this for initialization
	void Start () {
		ParkCamera.SetActive(false);
		// The vehicle may spawn after this Start, so Update keeps looking for it.
		playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
	}
	
	// Update is called once per frame
	void Update () {
		if(playerVehicle == null)
		{
			playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		}
	}

	//to perfor actions once the player vehicle has stopped at the stop
	public void ParkedVehicle()
	{
		// Kinematic first so physics cannot move the bus off the spot it is placed on.
		GameUI.SetActive(false);
		ParkCamera.SetActive(true);
		playerVehicle.GetComponent<Rigidbody>().isKinematic = true;
		playerVehicle.transform.position = VehiclePosition.transform.position;
		playerVehicle.transform.rotation = VehiclePosition.transform.rotation;
		
		// Child 0 of the container must be the open button and child 1 the close button.
		Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).GetComponent<Button>();
		busOpenDoorBtn.gameObject.SetActive(true);
		busOpenDoorBtn.interactable = true;
		AssignListenerToDoorsBtn();

		doorOpeningDialog.SetActive(true);
	}
	
	public void BackToGame()
	{
		if(isLevelCompleteOnPassengerDrop)
		{
			print ("Level completed here");
			// Sends the message by name, so gameController needs a GameCompleted method.
			gameController.SendMessage("GameCompleted");
		}
		else
		{
			GameUI.SetActive(true);
			ParkCamera.SetActive(false);
			playerVehicle.GetComponent<Rigidbody>().isKinematic = false;
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("PlayerColider"))
		{
			//the stop triggers only once
			gameObject.GetComponent<BoxCollider>().enabled = false;
			if(playerVehicle == null)
			{
				playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
			}
			print ("playercolider");
			//enabling the global loading dialog
			loadingParking.gameObject.SetActive(true);
			//passing the currentstop to the loading parking for which it will do the animation
			loadingParking.parkingPoint = this.gameObject;
		}
		else{
			print ("othercolider");
		}
	}

	//assering onclick action/ or listner to the doors toggle (open and close) buttons
	public void AssignListenerToDoorsBtn()
	{
		Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).GetComponent<Button>();
		Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).GetComponent<Button>();

		// Clears old listeners so a second park does not run the door actions twice.
		busOpenDoorBtn.onClick.RemoveAllListeners();
		busCloseDoorBtn.onClick.RemoveAllListeners();

		// The door list is taken once here; doors added to the bus later are not animated.
		GameObject[] allDoors = CustomUtilities.FindGameObjectsInChilderenWithTag(playerVehicle, "VehicleDoor");

		busOpenDoorBtn.onClick.AddListener(() => {
			
			busOpenDoorBtn.interactable = false;
			foreach(GameObject door in allDoors)
			{
				door.GetComponent<Animator>().SetBool("Open", true);
				door.GetComponent<Animator>().SetBool("Close", false);
			}
			areDoorsOpen = true;
			// Agents are turned on just before the drop so passengers can path to the station.
			PassengersController.Instance.EnablePassengerAgents (true);
			PassengersController.Instance.DoDropFromBus();
			
			// 5 s after opening, the open button is hidden and the close button shown.
			Invoke ("ShowCloseDoorsBtn", 5f);
		});

		busCloseDoorBtn.onClick.AddListener(() => {
			
			busCloseDoorBtn.interactable = false;
			
			foreach(GameObject door in allDoors)
			{
				door.GetComponent<Animator>().SetBool("Close", true);
				door.GetComponent<Animator>().SetBool("Open", false);
			}
			areDoorsOpen = false;
			print ("Working alright till here");

			Invoke("HideCloseDoorBtn", 5f);
			// Close button hides at 5 s and play resumes or the level ends at 7 s, 2 s after.
			Invoke ("BackToGame", 7f);
		});	
	}

	void ShowCloseDoorsBtn()
	{
		Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).gameObject.GetComponent<Button>();	
		busOpenDoorBtn.gameObject.SetActive(false);

		Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();	
		busCloseDoorBtn.gameObject.SetActive(true);
		busCloseDoorBtn.interactable = true;
	}

	void HideCloseDoorBtn()
	{
		Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();	
		busCloseDoorBtn.gameObject.SetActive(false);
	}

	void MakeInteractableDoorsBtn()
	{
		Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).gameObject.GetComponent<Button>();
		Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();	

		busOpenDoorBtn.interactable = true;
		busCloseDoorBtn.interactable = true;
	}
}
