// The start: loads the main menu as the engine would and plays one session as a player would,
// printing one line a step with what the game then shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		// 800 coins cover car 1 at 500 and leave 300, short of car 2's 1500.
		PlayerPrefs.SetInt("TotalCoins", 800);
		SceneManager.LoadScene(0);
		// One second is 50 frames of 0.02 seconds, in which each behaviour gets Start and then its
		// Updates.
		Host.Run(1);
		Step("Main menu");
		Scenes.Click("Garage");
		Host.Run(1);
		Step("Garage opened");
		Scenes.PickCar(1);
		Step("Picked car 1 (priced 500)");
		Scenes.Click("Yes");
		Step("Bought car 1");
		Scenes.PickCar(2);
		Step("Picked car 2 (priced 1500)");
		Scenes.Click("Ok");
		Scenes.Click("Next");
		Step("Environment selection");
		Scenes.Click("Play");
		Host.Run(1);
		Step("Gameplay loaded");

		GameObject bus = GameObject.FindGameObjectWithTag("PlayerCar");
		GameObject busCollider = GameObject.FindGameObjectWithTag("PlayerColider");
		foreach (string stop in new[] { "Pick", "Drop" })
		{
			GameObject stopObject = GameObject.Find(stop + "Stop");
			bus.transform.position = stopObject.transform.position;
			Scenes.Enter(stopObject, busCollider);
			// 2.5 seconds outlasts the two seconds LoadingParking waits, once shown, before it
			// parks the bus.
			Host.Run(2.5f);
			Step("Parked at the " + stop.ToLower() + " stop");
			// The door buttons start inactive, so this click takes effect only if the stop has
			// shown them; a false result from Click is ignored here.
			Scenes.Click(stop + "Open");
			Host.Run(5);
			Step("Doors opened");
			Scenes.Click(stop + "Close");
			Host.Run(7.5f);
			Step("Doors closed");
		}
		Scenes.Click("Card1");
		Step("Card picked");
	}

	static void Step(string what)
	{
		string shows = "";
		SelectionMenu menu = UnityEngine.Object.FindObjectOfType<SelectionMenu>();
		// After a load of another scene the menu's objects are destroyed, so the gameplay steps
		// take the else branch.
		if (menu)
		{
			// The last active entry wins, so an open dialogue is named over the screen behind it.
			string screen = new[] { menu.MainMenu, menu.VehicleSelection, menu.EnvSelection, menu.PurchaseDialogue, menu.InsufficentDialogue }
				.Where(s => s.activeSelf).Select(s => s.name).LastOrDefault();
			string cars = string.Join(",", menu.mmGarage.CarArr.Where(c => c.activeSelf).Select(c => c.name));
			shows = "screen " + screen + ", cars shown " + cars + ", selected car " + PlayerPrefs.GetInt("SelectedVehicleNum");
		}
		else
		{
			GameObject bus = GameObject.FindGameObjectWithTag("PlayerCar");
			string places = string.Join(", ", Enumerable.Range(0, 3).Select(i => GameObject.Find("Passenger" + i)).Select(p => p.name + " at " + p.transform.parent.name));
			shows = "bus at " + bus.transform.position + (bus.GetComponent<Rigidbody>().isKinematic ? " (held)" : " (driving)") + ", " + places;
			// Find skips inactive objects, so the result text is found only once the
			// level-complete screen is shown.
			GameObject card = GameObject.Find("RandomCardResult");
			if (card)
				shows += ", level complete, card: " + (card.GetComponent<Text>().text ?? "not picked");
		}
		Console.WriteLine("== " + what + ": " + shows + ", coins " + PlayerPrefs.GetInt("TotalCoins"));
	}
}
