/*
 * Drives the bus level through its stops, tutorial, road blocker and restart by stepping time with
 * Host.Run and acting through Scenes.Enter and Scenes.Click, then checking scene objects, Animator
 * flags and PlayerPrefs. Each test gets a new instance whose constructor clears PlayerPrefs and
 * loads scene 1, so no saved coins, tutorial step or level settings carry over. ParkAndOpen is the
 * shared way to get a parked bus with open doors. The Run lengths in the tests bracket the timed
 * phases of each stop.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// These are the bus body and its separate collider object; the stops react to busCollider
	/// while the road blocker reacts to bus, as the tests below show.
	/// </summary>
	readonly GameObject bus, busCollider;

	public GameplayTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene(1);
		// The short run lets the loaded scene start before the tagged objects are looked up.
		Host.Run(0.1f);
		bus = GameObject.FindGameObjectWithTag("PlayerCar");
		busCollider = GameObject.FindGameObjectWithTag("PlayerColider");
	}

	/// <summary>
	/// There are three passengers, Passenger0 to Passenger2, and they are looked up again on each
	/// call so the results follow a scene reload.
	/// </summary>
	static GameObject[] Passengers() => Enumerable.Range(0, 3).Select(i => GameObject.Find("Passenger" + i)).ToArray();
	static Animator[] Doors() => new[] { "FrontDoor", "BackDoor" }.Select(d => GameObject.Find(d).GetComponent<Animator>()).ToArray();

	// Enters the stop, waits out the loading and opens the doors.
	GameObject ParkAndOpen(string stop)
	{
		GameObject stopObject = GameObject.Find(stop + "Stop");
		// The stop is entered with busCollider, because entering with the bus itself does not park
		// it (see the first test).
		Scenes.Enter(stopObject, busCollider);
		// A run of 2.1 is just past the loading wait, after which the Open button can be clicked.
		Host.Run(2.1f);
		Assert.True(Scenes.Click(stop + "Open"));
		return stopObject;
	}

	[Fact]
	public void PickStopParksTheBusAndPassengersBoardAndRideWithIt()
	{
		GameObject stop = GameObject.Find("PickStop");
		// Entering with the bus body rather than its collider must not park it, so the body stays
		// dynamic and no Open button appears.
		Scenes.Enter(stop, bus);
		Host.Run(2.1f);
		Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(GameObject.Find("PickOpen"));

		ParkAndOpen("Pick");
		// Parking snaps the bus exactly to the bay and makes its Rigidbody kinematic, so physics
		// no longer moves it while it is parked.
		Assert.Equal(GameObject.Find("PickBay").transform.position, bus.transform.position);
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		Assert.True(GameObject.Find("PickParkCamera") && !GameObject.Find("GameUI"));
		Assert.All(Doors(), d => Assert.True(d.GetBool("Open") && !d.GetBool("Close")));
		Host.Run(0.1f);
		Assert.All(Passengers(), p => Assert.Same(bus.transform, p.transform.parent));
		Assert.All(Passengers(), p => Assert.True(p.GetComponent<Animator>().GetBool("ReachedDestination")));
		// Moving the bus 50 along z moves a boarded passenger by the same 50, to three decimals,
		// which shows that the passengers ride as children of the bus.
		float z = Passengers()[0].transform.position.z;
		bus.transform.position += new Vector3(0, 0, 50);
		Assert.Equal(z + 50, Passengers()[0].transform.position.z, 3);

		// Close is refused right after opening, but after a run of 5 it is accepted and the two
		// door flags swap.
		Assert.False(Scenes.Click("PickClose"));
		Host.Run(5);
		Assert.True(Scenes.Click("PickClose"));
		Assert.All(Doors(), d => Assert.True(d.GetBool("Close") && !d.GetBool("Open")));
		// A run of 5.1 after closing removes the Close button while the bus stays kinematic; only
		// after a further 2 are the game UI and driving physics restored.
		Host.Run(5.1f);
		Assert.Null(GameObject.Find("PickClose"));
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		Host.Run(2);
		Assert.True(GameObject.Find("GameUI") && !GameObject.Find("PickParkCamera"));
		Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void DropStopLeavesPassengersAtTheStationThenTheLevelCompletesWithACard()
	{
		// At the drop stop the passengers are re-parented to the stop and seated (Stand is false),
		// with the first one exactly on StationDrop0.
		GameObject stop = ParkAndOpen("Drop");
		Host.Run(3);
		Assert.All(Passengers(), p => Assert.Same(stop.transform, p.transform.parent));
		Assert.All(Passengers(), p => Assert.False(p.GetComponent<Animator>().GetBool("Stand")));
		Assert.Equal(GameObject.Find("StationDrop0").transform.position, Passengers()[0].transform.position);
		Host.Run(2);
		Assert.True(Scenes.Click("DropClose"));
		// Runs of 6.9 and then 0.2 bracket the moment after closing when LevelComplete appears.
		Host.Run(6.9f);
		Assert.Null(GameObject.Find("LevelComplete"));
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("LevelComplete"));
		Assert.Null(GameObject.Find("Done"));

		// Seeding 100 coins before picking a card makes the payout checkable; for example, a 500
		// card must leave 600.
		PlayerPrefs.SetInt("TotalCoins", 100);
		Assert.True(Scenes.Click("Card2"));
		string won = GameObject.Find("RandomCardResult").GetComponent<Text>().text;
		Assert.Contains(won, new[] { "500", "1000" });
		Assert.Equal(100 + int.Parse(won), PlayerPrefs.GetInt("TotalCoins"));
		Assert.Null(GameObject.Find("Card0"));
		Assert.NotNull(GameObject.Find("Done"));

		RandomCardGiftGenerator cards = Object.FindObjectOfType<RandomCardGiftGenerator>();
		// With level 1 of 3 selected, the level-based gift must show 200 or 300.
		PlayerPrefs.SetInt("SelectedLevel", 1);
		PlayerPrefs.SetInt("TotalLevels", 3);
		cards.GiveRandomGiftWithSelectedLevel();
		Assert.Contains(cards.CardResultShowText.text, new[] { "200", "300" });
		// The gift's follow-up message is sent to the stop as BackToGame and level completion is
		// switched off, so clicking Done returns to play with GameUI shown.
		cards.GameObjectToRecieveMessageAfterGiftRecieve = stop;
		cards.Message = "BackToGame";
		Object.FindObjectOfType<DropStopController>().isLevelCompleteOnPassengerDrop = false;
		Assert.Null(GameObject.Find("GameUI"));
		Assert.True(Scenes.Click("Done"));
		Assert.NotNull(GameObject.Find("GameUI"));
	}

	[Fact]
	public void DropStopWithoutLevelCompleteGivesControlBack()
	{
		// Level completion is switched off before the drop, so closing the doors ends with control
		// handed back instead of the LevelComplete screen.
		Object.FindObjectOfType<DropStopController>().isLevelCompleteOnPassengerDrop = false;
		ParkAndOpen("Drop");
		Host.Run(5);
		Scenes.Click("DropClose");
		Host.Run(7.1f);
		Assert.Null(GameObject.Find("LevelComplete"));
		Assert.True(GameObject.Find("GameUI") && !GameObject.Find("DropParkCamera"));
		Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TutorialShowsTheSavedStepAfterItsDelayAndOnlyThatStepAdvances()
	{
		// Saved step 1 is stored before the reload, and Help1 must appear between 1.9 and 2.1
		// after loading.
		PlayerPrefs.SetInt("HelpToShow", 1);
		SceneManager.LoadScene(1);
		Host.Run(1.9f);
		Assert.Null(GameObject.Find("Help1"));
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("Help1"));

		// Completing a step other than the one shown changes neither the panel nor the saved step.
		Object.FindObjectOfType<TutotialManager>().TutorialHelpDidCompleted(0);
		Assert.NotNull(GameObject.Find("Help1"));
		Assert.Equal(1, PlayerPrefs.GetInt("HelpToShow"));

		// Finishing the shown step hides it and saves 2, and Help2 follows within 3.1.
		Assert.True(Scenes.Click("HelpDone1"));
		Assert.Null(GameObject.Find("Help1"));
		Assert.Equal(2, PlayerPrefs.GetInt("HelpToShow"));
		Host.Run(3.1f);
		Assert.NotNull(GameObject.Find("Help2"));

		SceneManager.LoadScene(1);
		// The tutorial is disabled before the reloaded scene is run at all, so no TutorialUI
		// appears.
		Object.FindObjectOfType<TutotialManager>().EnableTutorial = false;
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("TutorialUI"));
	}

	[Fact]
	public void RoadBlockerStartsOnlyForTheBus()
	{
		GameObject blocker = GameObject.Find("RoadBlocker");
		Animator barrier = GameObject.Find("Barrier").GetComponent<Animator>();
		Assert.False(barrier.enabled);
		// The collider object does not start the barrier animation; only the bus body does.
		Scenes.Enter(blocker, busCollider);
		Assert.False(barrier.enabled);
		Scenes.Enter(blocker, bus);
		Assert.True(barrier.enabled);
	}

	[Fact]
	public void PassengersBoardedAtThePickStopGetOffAtTheDropStopWithSpareSeatsAndDropPositions()
	{
		// A fourth seat and a fourth drop position give more slots than the three passengers, and
		// boarding and alighting must still work.
		new GameObject("Seat3") { tag = "InBusSittingPosition" }.transform.SetParent(bus.transform);
		new GameObject("StationDrop3") { tag = "StationDropPosition" }.transform.SetParent(GameObject.Find("DropStop").transform);
		ParkAndOpen("Pick");
		Host.Run(0.1f);
		Assert.All(Passengers(), p => Assert.Same(bus.transform, p.transform.parent));
		GameObject stop = ParkAndOpen("Drop");
		Host.Run(3);
		Assert.All(Passengers(), p => Assert.Same(stop.transform, p.transform.parent));
		// After alighting at the drop stop, ReachedDestination is false again.
		Assert.All(Passengers(), p => Assert.False(p.GetComponent<Animator>().GetBool("ReachedDestination")));
	}

	[Fact]
	public void ReleasingRReloadsTheSceneAsNew()
	{
		ParkAndOpen("Pick");
		// Releasing R reloads the level: the old bus is destroyed and a new one sits dynamic at
		// the origin, with the pick stop's collider enabled and the passengers back under
		// Passengers.
		Host.ReleaseKey(KeyCode.R);
		Host.Run(0.1f);
		// The check uses == because Unity's overloaded equality makes a destroyed object compare
		// equal to null even though the reference itself is not null.
		Assert.True(bus == null);
		GameObject newBus = GameObject.FindGameObjectWithTag("PlayerCar");
		Assert.NotSame(bus, newBus);
		Assert.Equal(Vector3.zero, newBus.transform.position);
		Assert.False(newBus.GetComponent<Rigidbody>().isKinematic);
		Assert.True(GameObject.Find("PickStop").GetComponent<Collider>().enabled);
		Assert.All(Passengers(), p => Assert.Equal("Passengers", p.transform.parent.name));
	}

	[Fact]
	public void ChildrenAreFoundByTagAndNameButNotWhenInactiveAndRandomizeKeepsEveryItemOnce()
	{
		// The bus has three tagged seats and exactly one Seat2, and deactivating Seat2 removes it
		// from both the tag search and the name search.
		Assert.Equal(3, CustomUtilities.FindGameObjectsInChilderenWithTag(bus, "InBusSittingPosition").Length);
		Assert.Single(CustomUtilities.FindGameObjectsInChilderenWithName(bus, "Seat2"));
		GameObject.Find("Seat2").SetActive(false);
		Assert.Equal(2, CustomUtilities.FindGameObjectsInChilderenWithTag(bus, "InBusSittingPosition").Length);
		Assert.Empty(CustomUtilities.FindGameObjectsInChilderenWithName(bus, "Seat2"));

		GameObject[] items = Enumerable.Range(0, 6).Select(i => new GameObject("Item" + i)).ToArray();
		GameObject[] shuffled = CustomUtilities.Randomize(items);
		// Sorting both arrays by name checks that the shuffle keeps each item exactly once,
		// whatever order it produced.
		Assert.Equal(items.OrderBy(i => i.name), shuffled.OrderBy(i => i.name));
	}
}
