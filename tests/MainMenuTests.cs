/*
 * Exercises the main menu scene: moving between the menu, garage and environment screens,
 * selecting and buying cars with coins, and showing saved colours and tyres. Every test starts
 * with cleared PlayerPrefs, 800 coins and scene 0 loaded. The assembly-wide attribute turns off
 * parallel test runs, because all tests share the loaded scene and PlayerPrefs. Screens are
 * checked through SelectionMenu fields and cars through the garage's car array.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
	/// <summary>
	/// The menu is looked up on every use, so it refers to the menu of the currently loaded scene,
	/// also after a reload.
	/// </summary>
	SelectionMenu menu => Object.FindObjectOfType<SelectionMenu>();

	public MainMenuTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("TotalCoins", 800);
		SceneManager.LoadScene(0);
		Host.Run(0.1f);
	}

	GameObject Car(int id) => menu.mmGarage.CarArr[id];
	/// <summary>
	/// These are the names of the active cars, used to check that the garage shows only the
	/// selected car.
	/// </summary>
	string[] CarsShown() => menu.mmGarage.CarArr.Where(c => c.activeSelf).Select(c => c.name).ToArray();

	[Fact]
	public void ScreensGoFromMenuToGarageToEnvironmentAndBackThenPlay()
	{
		Assert.Equal("800", menu.totalCoinsMainMenu.text);
		Assert.True(Scenes.Click("Garage"));
		Assert.True(menu.VehicleSelection.activeSelf && !menu.MainMenu.activeSelf);
		Assert.Equal(new[] { "Car0" }, CarsShown());
		// The car on show is moved to the vehicle selection point.
		Assert.Equal(menu.vehicleSelTransforn.position, Car(0).transform.position);
		Assert.Equal("800", menu.totalCoinsVehicleSelection.text);

		Assert.True(Scenes.Click("Next"));
		Assert.True(menu.EnvSelection.activeSelf && !menu.VehicleSelection.activeSelf);
		Assert.Equal("800", menu.totalCoinsEnvoimentSelection.text);
		Assert.True(Scenes.Click("BackToGarage"));
		Assert.True(menu.VehicleSelection.activeSelf && !menu.EnvSelection.activeSelf);
		Assert.True(Scenes.Click("BackToMenu"));
		Assert.True(menu.MainMenu.activeSelf);
		// Going back to the menu shows all four cars again in their menu layout, for example Car1
		// at x 10 and Car0 turned to (270, 90, 0).
		Assert.Equal(4, CarsShown().Length);
		Assert.Equal(new Vector3(10, 0, 0), Car(1).transform.position);
		Assert.Equal(new Vector3(270, 90, 0), Car(0).transform.eulerAngles);

		Scenes.Click("Garage");
		Scenes.Click("Next");
		Assert.True(Scenes.Click("Play"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.NotNull(Object.FindObjectOfType<PickStopController>());
	}

	[Fact]
	public void OpenCarIsSelectedAndLockedCarIsBoughtWithCoins()
	{
		Scenes.Click("Garage");
		// Car 1 is locked, so picking it opens the purchase dialogue; Yes spends 500 of the 800
		// coins, leaving 300, then selects the car and unlocks its toggle.
		Assert.True(Scenes.PickCar(1));
		Assert.True(menu.PurchaseDialogue.activeSelf);
		Assert.True(Scenes.Click("Yes"));
		Assert.False(menu.PurchaseDialogue.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("300", menu.totalCoinsVehicleSelection.text);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicleNum"));
		Assert.False(GameObject.Find("CarToggle1").GetComponent<LockController>().isLock);

		// Picking a car that is already owned shows no dialogue and costs nothing.
		Assert.True(Scenes.PickCar(0));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicleNum"));
		Assert.Equal(new[] { "Car0" }, CarsShown());
		Assert.Equal(menu.vehicleSelTransforn.position, Car(0).transform.position);
		Scenes.PickCar(1);
		Assert.False(menu.PurchaseDialogue.activeSelf);
		Assert.Equal(new[] { "Car1" }, CarsShown());
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void TooFewCoinsAndNoKeepTheOldCarWhileUnlockAllOpensEveryCar()
	{
		Scenes.Click("Garage");
		// Car 2 cannot be bought with 800 coins, so only the insufficient-coins dialogue appears.
		Scenes.PickCar(2);
		Assert.True(menu.InsufficentDialogue.activeSelf);
		Assert.False(menu.PurchaseDialogue.activeSelf);
		Assert.True(Scenes.Click("Ok"));
		Assert.False(menu.InsufficentDialogue.activeSelf);

		Scenes.PickCar(1);
		Assert.False(GameObject.Find("CarToggle0").GetComponent<Toggle>().isOn);
		// No cancels the purchase and puts the toggle and the selection back on car 0, with the
		// coins unchanged.
		Assert.True(Scenes.Click("No"));
		Assert.False(menu.PurchaseDialogue.activeSelf);
		Assert.True(GameObject.Find("CarToggle0").GetComponent<Toggle>().isOn);
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicleNum"));
		Assert.Equal(800, PlayerPrefs.GetInt("TotalCoins"));

		// After UnlockAll, even car 3 can be selected without any dialogue.
		Assert.True(Scenes.Click("UnlockAll"));
		Scenes.PickCar(3);
		Assert.False(menu.PurchaseDialogue.activeSelf || menu.InsufficentDialogue.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedVehicleNum"));
		Assert.Equal(new[] { "Car3" }, CarsShown());
	}

	[Fact]
	public void CarsSpinAndShowTheirSavedColourAndTyres()
	{
		PlayerPrefs.SetInt("CarColor1", 4);
		PlayerPrefs.SetInt("CarTyre1", 2);
		// The colour and tyre for car 1 are saved before the reload, so the menu reads them when
		// it loads.
		SceneManager.LoadScene(0);
		// The angle is read before any run, so the 50-degree turn after a run of 1 is measured
		// from the moment of loading.
		float before = Car(1).transform.eulerAngles.y;
		Host.Run(1);
		Assert.Equal(Color.red, Car(1).GetComponent<VehicleController>().CarMaterial.color);
		Assert.Equal(Color.white, Car(0).GetComponent<VehicleController>().CarMaterial.color);
		// Children 1 to 4 of the car are its wheels, and on each one only the third tyre variant
		// (index 2) is active.
		for (int wheel = 1; wheel <= 4; wheel++)
		{
			Transform w = Car(1).transform.GetChild(wheel);
			Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(t => w.GetChild(t).gameObject.activeSelf));
		}
		Assert.Equal(50f, Car(1).transform.eulerAngles.y - before, 1);
	}
}
