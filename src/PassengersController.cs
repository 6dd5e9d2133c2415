using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AI;

/// <summary>
/// Scene singleton for the passengers under this object: boards them onto the bus and sends them to
/// the station.
/// </summary>
public class PassengersController : MonoBehaviour
{
	//container for all the passengers ( childeren of this gameObject)
	GameObject[] allPassengers;
	
	//references for the player vehicle and drop stop;
	GameObject playerVehicle;
	GameObject dropStop;
	public static PassengersController Instance{ get; set;}

	void Awake(){
		// Set in Awake so other scripts can use Instance from their own Start.
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	
		allPassengers = CustomUtilities.FindGameObjectsInChilderenWithTag(gameObject, "Passenger");
		playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		// Needs a DropStopController in the scene; if there is none, this line throws.
		dropStop = FindObjectOfType<DropStopController> ().gameObject;
		// Agents stay off until the doors open.
		EnablePassengerAgents (false);
	}
	
	// Update is called once per frame
	void Update () {
		if(playerVehicle == null)
		{
			playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		}
	}

	//enable or disable the passenger navmesh agents
	public void EnablePassengerAgents(bool enable){
		foreach(GameObject passenger in allPassengers)
		{
			passenger.GetComponent<NavMeshAgent> ().enabled = enable;
		}
	}

	public void DoBoardOnBus()
	{
		//get the booking positions on the bus
		GameObject[] inBusSeats = CustomUtilities.FindGameObjectsInChilderenWithTag(playerVehicle, "InBusSittingPosition");
		print ("Before: " + inBusSeats);
		//shuffle
		inBusSeats = CustomUtilities.Randomize (inBusSeats);
		print ("After: " + inBusSeats);
		//go through all the points and instruct the passengers to go on them sequentially
		for(int i = 0; i < inBusSeats.Length && i < allPassengers.Length; i++)
		{
			//the current passenger
			PassengerMove _passenger = allPassengers[i].GetComponent<PassengerMove>();
			
			//change the passenger destination to the current booking seat
			_passenger.ResetDestination(inBusSeats[i].transform);

			// Replaces any listener from an earlier walk with this one.
			_passenger.OnReachedDestination.RemoveAllListeners();
			_passenger.OnReachedDestination.AddListener(()=>{
				_passenger.GetComponent<Animator>().SetBool("ReachedDestination", true);
				// Parenting to the bus makes the passenger ride with it.
				_passenger.transform.SetParent(playerVehicle.transform);
			});
		}
	}

	public void DoDropFromBus()
	{
		foreach (GameObject p in allPassengers) {
			Animator anim = p.GetComponent<Animator>();
			anim.SetBool ("ReachedDestination", false);
			anim.SetBool ("Stand", true);
		}

		// 2.7 s gives the stand-up animation time before passengers walk off.
		Invoke ("DropFromBus", 2.7f);
	}

	private void DropFromBus()
	{
		//get the drop positions at the station
		GameObject[] stationDropPos = CustomUtilities.FindGameObjectsInChilderenWithTag(dropStop, "StationDropPosition");
		//go through all the points and instruct the passengers to go on them sequentially
		for(int i = 0; i < stationDropPos.Length && i < allPassengers.Length; i++)
		{
			//the current passenger
			PassengerMove _passenger = allPassengers[i].GetComponent<PassengerMove>();
			
			//change the passenger destination to the current drop position
			_passenger.ResetDestination(stationDropPos[i].transform);

			_passenger.OnReachedDestination.RemoveAllListeners();
			_passenger.OnReachedDestination.AddListener(()=>{
				_passenger.GetComponent<Animator>().SetBool("Stand", false);
				// Reparenting to the stop leaves passengers behind when the bus drives away.
				_passenger.transform.SetParent(dropStop.transform);
			});
		}
	}
}
