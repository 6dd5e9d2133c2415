// The engine's part: the three scenes that the Unity editor would hold, built in code with blank
// placeholders for art, their fields set as the inspector would, and the player's clicks and the
// physics' triggers delivered to them.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Build index 0 is the menu, 1 the gameplay and 2 the shop; SceneManager.LoadScene calls the
	/// builder stored for the index it gets.
	/// </summary>
	public static void Register()
	{
		Host.Register(0, MainMenu);
		Host.Register(1, Gameplay);
		Host.Register(2, Shop);
	}

	/// <summary>
	/// Parents first, then sets the local position (x, 0, z), then the active flag; an inactive
	/// object is skipped by Find and the tag searches.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.SetParent(parent ? parent.transform : null);
		go.transform.localPosition = new Vector3(x, 0, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// During a scene build, adding a behaviour runs no Awake, so the fields the builders set
	/// afterwards are in place when the load wakes the active roots.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component
	{
		return Make(name, parent, active, tag).AddComponent<T>();
	}

	static Button MakeButton(string name, GameObject parent, Action onClick, bool active = true)
	{
		Button button = Make<Button>(name, parent, active);
		button.onClick.AddListener(() => onClick());
		return button;
	}

	/// <summary>
	/// Builds scene 0: the SelectionMenu with three screens, two hidden dialogues, a hidden
	/// spinner, buttons wired to its handlers, and four garage cars, each with a lock toggle.
	/// </summary>
	public static void MainMenu()
	{
		SelectionMenu menu = Make<SelectionMenu>("SelectionMenu");
		menu.MainMenu = Make("MainMenu");
		menu.VehicleSelection = Make("VehicleSelection");
		menu.EnvSelection = Make("EnvSelection");
		menu.totalCoinsMainMenu = Make<Text>("MainMenuCoins", menu.MainMenu);
		menu.totalCoinsVehicleSelection = Make<Text>("VehicleSelectionCoins", menu.VehicleSelection);
		menu.totalCoinsEnvoimentSelection = Make<Text>("EnvSelectionCoins", menu.EnvSelection);
		menu.mainMenuBackground = Make<Image>("Background");
		menu.BlackOut = Make("BlackOut");
		menu.MMCamera = Make("MMCamera");
		menu.VehicleSelCamera = Make("VehicleSelCamera");
		menu.PurchaseDialogue = Make("PurchaseDialogue", null, false);
		menu.InsufficentDialogue = Make("InsufficentDialogue", null, false);
		menu.LoadingScript = Make<LoadingSpin>("LoadingSpin", null, false);
		menu.gamePlayColor = Make<ColorManager>("ColorManager");
		menu.vehicleSelTransforn = Make("DisplaySpot", null, true, "Untagged", 0, 20).transform;
		MakeButton("Garage", menu.MainMenu, menu.NextClickVSelectGarage);
		MakeButton("Next", menu.VehicleSelection, menu.NextClickESelect);
		MakeButton("BackToMenu", menu.VehicleSelection, menu.BackClickVTM);
		MakeButton("UnlockAll", menu.VehicleSelection, menu.UnlockAllCars);
		MakeButton("Play", menu.EnvSelection, menu.Play);
		MakeButton("BackToGarage", menu.EnvSelection, menu.BackClickETV);
		MakeButton("Yes", menu.PurchaseDialogue, menu.YES);
		MakeButton("No", menu.PurchaseDialogue, menu.NO);
		MakeButton("Ok", menu.InsufficentDialogue, menu.OK);

		menu.mmGarage = Make<MainMenuGarage>("Garage3D");
		// A UI container under the vehicle screen holding the car toggles; PickCar reaches its
		// VehicleContentHandler through a toggle's parent.
		GameObject content = new GameObject("VehicleContent", typeof(RectTransform));
		content.transform.SetParent(menu.VehicleSelection.transform);
		content.AddComponent<VehicleContentHandler>().sMenu = menu;
		// Car i costs prices[i]: car 0 has no price, so LockController counts it as open, while
		// car 3 at 4000 stays locked until bought or unlocked all.
		int[] prices = { 0, 500, 1500, 4000 };
		menu.mmGarage.CarArr = new GameObject[prices.Length];
		for (int i = 0; i < prices.Length; i++)
		{
			// Cars stand 10 apart along x under the garage, so car 2 is at (20, 0, 0).
			GameObject car = Make("Car" + i, menu.mmGarage.gameObject, true, "Untagged", i * 10, 0);
			car.transform.eulerAngles = new Vector3(270, 90, 0);
			// Body is made first so the wheels become children 1 to 4, the indexes
			// MainMenuGarage.ResetTyres reads; each wheel holds tyres 0 to 2.
			Make("Body", car);
			for (int wheel = 1; wheel <= 4; wheel++)
			{
				GameObject w = Make("Wheel" + wheel, car);
				for (int tyre = 0; tyre < 3; tyre++)
					Make("Tyre" + tyre, w);
			}
			VehicleController vehicle = car.AddComponent<VehicleController>();
			vehicle.CarMaterial = new Material();
			vehicle.DefaultCarColor = Color.white;
			vehicle.vehicleTransform = car.transform;
			vehicle.mmg = menu.mmGarage;
			vehicle.CarId = i;
			menu.mmGarage.CarArr[i] = car;

			LockController lockController = Make<LockController>("CarToggle" + i, content);
			lockController.gameObject.AddComponent<Toggle>();
			lockController.id = i;
			lockController.price = prices[i];
		}
	}

	/// <summary>
	/// Builds scene 1: the bus with a tagged collider child and two doors, pick and drop stops at z
	/// 100 and 500, three passengers, level-complete cards, a tutorial, a road blocker and brake
	/// zones.
	/// </summary>
	public static void Gameplay()
	{
		GameObject bus = Make("Bus", null, true, "PlayerCar");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<BoxCollider>();
		Make<BoxCollider>("BusCollider", bus, true, "PlayerColider");
		Make<Animator>("FrontDoor", bus, true, "VehicleDoor");
		Make<Animator>("BackDoor", bus, true, "VehicleDoor");
		GameObject mainCamera = Make("MainCamera");
		GameObject gameUI = Make("GameUI");
		LoadingParking loadingParking = Make<LoadingParking>("LoadingParking", null, false);

		PickStopController pick = Make("PickStop", null, true, "Untagged", 0, 100).AddComponent<PickStopController>();
		pick.gameObject.AddComponent<BoxCollider>();
		pick.loadingParking = loadingParking;
		pick.MainCamera = mainCamera;
		pick.GameUI = gameUI;
		pick.ParkCamera = Make("PickParkCamera");
		// The bay is 5 along x from its stop, so the pick bay sits at (5, 0, 100) and the drop bay
		// at (5, 0, 500).
		pick.VehiclePosition = Make("PickBay", pick.gameObject, true, "Untagged", 5, 0);
		pick.doorOpeningDialog = Make("PickDoorDialog", null, false);
		pick.doorToggleBtnContainer = Make("PickDoorButtons");
		// Door buttons start inactive under an active container, so Click ignores them until they
		// are shown.
		Make<Button>("PickOpen", pick.doorToggleBtnContainer, false);
		Make<Button>("PickClose", pick.doorToggleBtnContainer, false);

		DropStopController drop = Make("DropStop", null, true, "Untagged", 0, 500).AddComponent<DropStopController>();
		drop.gameObject.AddComponent<BoxCollider>();
		drop.loadingParking = loadingParking;
		drop.MainCamera = mainCamera;
		drop.GameUI = gameUI;
		drop.ParkCamera = Make("DropParkCamera");
		drop.VehiclePosition = Make("DropBay", drop.gameObject, true, "Untagged", 5, 0);
		drop.doorOpeningDialog = Make("DropDoorDialog", null, false);
		drop.doorToggleBtnContainer = Make("DropDoorButtons");
		Make<Button>("DropOpen", drop.doorToggleBtnContainer, false);
		Make<Button>("DropClose", drop.doorToggleBtnContainer, false);

		GameObject passengers = Make<PassengersController>("Passengers", null, true).gameObject;
		for (int i = 0; i < 3; i++)
		{
			// Seat i is at local (1, 0, i - 4) on the bus, and passenger i at (10, 0, 98 + 2i), so
			// the three wait from z 98 to 102 by the pick stop.
			Make("Seat" + i, bus, true, "InBusSittingPosition", 1, i - 4);
			Make("StationDrop" + i, drop.gameObject, true, "StationDropPosition", 12, i * 2 - 2);
			GameObject passenger = Make("Passenger" + i, passengers, true, "Passenger", 10, 98 + i * 2);
			passenger.AddComponent<NavMeshAgent>();
			passenger.AddComponent<Animator>();
			passenger.AddComponent<PassengerMove>();
		}

		GameController gameController = Make<GameController>("GameController");
		// The drop stop holds the controller's object, whose GameCompleted shows the hidden
		// LevelComplete screen.
		drop.gameController = gameController.gameObject;
		gameController.LevelCompleteScreen = Make("LevelComplete", null, false);
		RandomCardGiftGenerator cards = gameController.LevelCompleteScreen.AddComponent<RandomCardGiftGenerator>();
		Make<Text>("RandomCardResult", cards.gameObject);
		cards.DoneButton = MakeButton("Done", cards.gameObject, cards.GiftMessage).gameObject;
		// Tier 0 gives 50 or 100 coins, tier 1 200 or 300, tier 2 500 or 1000; RandomCardTier
		// picks one amount at random and adds it to TotalCoins.
		cards.Tiers = new[] { new RandomCardTier { Coins = new[] { 50, 100 } }, new RandomCardTier { Coins = new[] { 200, 300 } }, new RandomCardTier { Coins = new[] { 500, 1000 } } };
		cards.Buttons = new GameObject[cards.Tiers.Length];
		for (int t = 0; t < cards.Tiers.Length; t++)
		{
			// A fresh copy each pass, so each card's lambda keeps its own tier; the loop variable
			// itself would read 3 in every lambda, past the last tier.
			int tier = t;
			cards.Buttons[t] = MakeButton("Card" + t, cards.gameObject, () => cards.GiveRandomGiftFromTier(tier)).gameObject;
		}

		TutotialManager tutorial = Make<TutotialManager>("TutorialManager");
		tutorial.EnableTutorial = true;
		tutorial.TutorialUIParent = Make("TutorialUI");
		tutorial.Tutorial = new TutorialHelp[3];
		for (int i = 0; i < tutorial.Tutorial.Length; i++)
		{
			// Step i waits 1 + i seconds, so 1, 2 and 3, and its done button reports its own step
			// index.
			tutorial.Tutorial[i] = new TutorialHelp { HelpGO = Make("Help" + i, tutorial.TutorialUIParent), Delay = 1 + i };
			int step = i;
			MakeButton("HelpDone" + i, tutorial.Tutorial[i].HelpGO, () => tutorial.TutorialHelpDidCompleted(step));
		}

		RoadBlockerDetector roadBlocker = Make<RoadBlockerDetector>("RoadBlocker");
		roadBlocker.gameObject.AddComponent<BoxCollider>();
		roadBlocker.roadBlocker = Make<Animator>("Barrier", roadBlocker.gameObject);
		Make<RCCResetScene>("ResetScene");
		RCC_AIBrakeZonesContainer brakeZones = Make<RCC_AIBrakeZonesContainer>("BrakeZones");
		for (int i = 0; i < 2; i++)
		{
			GameObject zone = Make("BrakeZone" + i, brakeZones.gameObject, true, "Untagged", 0, 200 + i * 100);
			zone.AddComponent<RCC_AIBrakeZone>();
			// Zone 0 sits at z 200 sized 10 by 2 by 20, zone 1 at z 300 sized 10 by 2 by 30.
			zone.AddComponent<BoxCollider>().size = new Vector3(10, 2, 20 + i * 10);
			brakeZones.brakeZones.Add(zone.transform);
		}
	}

	/// <summary>
	/// Builds scene 2: a shop with coin and diamond counters and three products, each given a UI
	/// row with name, prices, count, lock images and two buy buttons that pass the product's index.
	/// </summary>
	public static void Shop()
	{
		PruductPurchaseSceneHandler shop = Make<PruductPurchaseSceneHandler>("Shop");
		shop.CoinsCountDisplay = Make<Text>("Coins", shop.gameObject);
		shop.DiamondsCountDisplay = Make<Text>("Diamonds", shop.gameObject);
		// Fuel is consumable and sold for 100 coins; Horn sells for 1000 coins or 10 diamonds;
		// Gold paint for 50 diamonds only.
		shop.Products = new[] {
			new ProductInfo { ProductId = 1, ProductName = "Fuel", Consumeable = true, PurchaseWithCoins = true, PriceInCoins = 100 },
			new ProductInfo { ProductId = 2, ProductName = "Horn", PurchaseWithCoins = true, PurchaseWithDiamonds = true, PriceInCoins = 1000, PriceInDiamonds = 10 },
			new ProductInfo { ProductId = 3, ProductName = "Gold paint", PurchaseWithDiamonds = true, PriceInDiamonds = 50 },
		};
		for (int i = 0; i < shop.Products.Length; i++)
		{
			ProductUI ui = Make<ProductUI>("Product" + i, shop.gameObject);
			ui.Name = Make<Text>("Name", ui.gameObject);
			ui.PriceInCoins = Make<Text>("PriceInCoins", ui.gameObject);
			ui.PriceInDiamonds = Make<Text>("PriceInDiamonds", ui.gameObject);
			ui.ConsumablePurchasedCount = Make<Text>("Count", ui.gameObject);
			ui.NonConsumableLockedImage = Make("Locked", ui.gameObject);
			ui.NonConsumablePurchasedImage = Make("Purchased", ui.gameObject);
			shop.Products[i].Product = ui;
			shop.Products[i].DoesContainsUI = true;
			int index = i;
			MakeButton("BuyWithCoins" + i, ui.gameObject, () => shop.PurchaseWithCoins(index));
			MakeButton("BuyWithDiamonds" + i, ui.gameObject, () => shop.PurchaseWithDiamonds(index));
		}
	}

	// A click reaches a button only while it is active and interactable.
	public static bool Click(string name)
	{
		// Find returns the first object by that name, in creation order, that is active in the
		// hierarchy; a missing one gives false.
		GameObject go = GameObject.Find(name);
		Button button = go ? go.GetComponent<Button>() : null;
		if (!button || !button.isActiveAndEnabled || !button.interactable)
			return false;
		button.onClick.Invoke();
		return true;
	}

	// A car's toggle sits in a group: clicking it turns it on and the others off, then tells the list.
	public static bool PickCar(int id)
	{
		// No toggle is found while the vehicle screen is hidden, since the toggles live under it.
		GameObject go = GameObject.Find("CarToggle" + id);
		if (!go)
			return false;
		foreach (Toggle toggle in go.transform.parent.GetComponentsInChildren<Toggle>())
			toggle.isOn = toggle.gameObject == go;
		go.transform.parent.GetComponent<VehicleContentHandler>().VehicleSelect(go);
		return true;
	}

	// What the physics does when a collider enters a trigger that is enabled.
	public static void Enter(GameObject trigger, GameObject other)
	{
		// Only the trigger's enabled flag is checked, not where the other object is; no error is
		// logged when no script on the trigger handles the message.
		if (trigger.GetComponent<Collider>().enabled)
			trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}
}
