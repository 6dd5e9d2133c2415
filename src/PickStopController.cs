/*
 * Runs the stop where the player parks to pick up passengers. When an object tagged PlayerColider
 * enters this trigger, it shows the loading screen and gives it this stop. ParkedVehicle then
 * hides the game UI, switches to the park camera, freezes the car onto VehiclePosition and wires
 * the door buttons. Opening the doors starts passenger boarding and, after five seconds, swaps in
 * the close button. Closing the doors runs timed steps that end in BackToGame. The container's
 * child 0 must be the open button and child 1 the close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickStopController : MonoBehaviour
{
    public LoadingParking loadingParking;
    public GameObject MainCamera;
    public GameObject ParkCamera;


    public GameObject GameUI;
    public GameObject VehiclePosition;

    public GameObject doorToggleBtnContainer;

    /// <summary>
    /// Found by the PlayerCar tag; it can still be null at Start if the car appears later.
    /// </summary>
    GameObject playerVehicle;
    public GameObject doorOpeningDialog;


    bool areDoorsOpen = false;

    void  Start()
    {
        ParkCamera.SetActive(false);
        playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");

        doorToggleBtnContainer.SetActive(false);          
    }

    void Update(){
        // While no car is found, the tag search runs again every frame, so a car spawned after
        // Start is still picked up.
        if(playerVehicle == null){
            playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
        }
    }

    public void ParkedVehicle()
    {
        GameUI.SetActive(false);
        // Turning off this stop's own trigger stops OnTriggerEnter from firing again while the car
        // is parked.
        GetComponent<BoxCollider>().enabled = false;
        ParkCamera.SetActive(true);
        // Kinematic keeps physics from moving the car away from the pose that is set next.
        playerVehicle.GetComponent<Rigidbody>().isKinematic = true;

        // set vehicle position
        playerVehicle.transform.position = VehiclePosition.transform.position;
        playerVehicle.transform.rotation = VehiclePosition.transform.rotation;

        doorToggleBtnContainer.SetActive(true);
        // Child 0 is the open button; it is shown again here because ShowCloseDoorsBtn hides it on
        // the previous stop.
        Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).GetComponent<Button>();
        busOpenDoorBtn.gameObject.SetActive(true);
        
        AssignListenerToDoorsBtn();

        doorOpeningDialog.SetActive(true);

    }    



   public void BackToGame()
    {
        GameUI.SetActive(true);
        ParkCamera.SetActive(false);
        // Gives physics control of the car again.
        playerVehicle.GetComponent<Rigidbody>().isKinematic = false;

    }

    void OnTriggerEnter (Collider other){
        if(other.gameObject.CompareTag("PlayerColider")){
            loadingParking.gameObject.SetActive(true);
            // The loading screen keeps this stop as its parking point.
            loadingParking.parkingPoint = gameObject;
            Debug.Log("playercolider");
        } else {
            Debug.Log("othercolider");
        }
    }

    public void AssignListenerToDoorsBtn(){
        Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).GetComponent<Button>();
        Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).GetComponent<Button>();

        // Old listeners are cleared first, so parking more than once does not stack handlers on
        // the same buttons.
        busOpenDoorBtn.onClick.RemoveAllListeners();
        busCloseDoorBtn.onClick.RemoveAllListeners();
        

        // The doors are collected once, when the listeners are assigned, and the lambdas below
        // capture this array.
        GameObject[] allDoors = CustomUtilities.FindGameObjectsInChilderenWithTag(playerVehicle, "VehicleDoor");

        busOpenDoorBtn.onClick.AddListener(() => {
            busOpenDoorBtn.interactable = false;
            foreach (GameObject d in allDoors){
               d.GetComponent<Animator>().SetBool("Open", true);
               d.GetComponent<Animator>().SetBool("Close", false);
            }

            areDoorsOpen = true;

            PassengersController.Instance.EnablePassengerAgents(true);
            PassengersController.Instance.DoBoardOnBus();

            // The method is looked up by name, so renaming ShowCloseDoorsBtn breaks this call
            // silently.
            Invoke("ShowCloseDoorsBtn", 5);
            Debug.Log("assigning click listener");
        });

        busCloseDoorBtn.onClick.AddListener(() => {
            busCloseDoorBtn.interactable = false;
            foreach (GameObject d in allDoors){
               d.GetComponent<Animator>().SetBool("Close", true); 
               d.GetComponent<Animator>().SetBool("Open", false);
            }
            areDoorsOpen = false;

            // These delays run from the close click: the close button hides at 5 s, both buttons
            // are interactable again at 5.2 s, and play resumes at 7 s.
            Invoke("BackToGame", 7);
            Invoke("MakeInteractableDoorsBtn", 5.2f);
            Invoke("HideCloseDoorBtn", 5);

            Debug.Log("assigning click listener");
        });

        

    }
    /// <summary>
    /// Hides the open button and shows the close button, with both made interactable again.
    /// </summary>
    void ShowCloseDoorsBtn(){
        Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).gameObject.GetComponent<Button>();
        busOpenDoorBtn.gameObject.SetActive(false);
        busOpenDoorBtn.interactable = true;

        Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();
        busCloseDoorBtn.gameObject.SetActive(true);
        busCloseDoorBtn.interactable = true;


    }
    void HideCloseDoorBtn(){
        Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();
        busCloseDoorBtn.gameObject.SetActive(false);

    }

    void MakeInteractableDoorsBtn(){
        Button busOpenDoorBtn = doorToggleBtnContainer.transform.GetChild(0).gameObject.GetComponent<Button>();
        busOpenDoorBtn.interactable = true;

        Button busCloseDoorBtn = doorToggleBtnContainer.transform.GetChild(1).gameObject.GetComponent<Button>();
        busCloseDoorBtn.interactable = true;
    }
 

}
