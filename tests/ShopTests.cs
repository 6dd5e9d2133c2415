/*
 * Checks the shop scene's price labels and its coin and diamond purchases, the settings asset's
 * defaults and setters, and the brake zone gizmos. The constructor only seeds 1500 coins and 30
 * diamonds. OpenShop loads scene 2 afterwards, so a test can store extra PlayerPrefs first. Shop
 * slot i keeps its count under the PlayerPrefs key Product(i+1).
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	public ShopTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("TotalCoins", 1500);
		PlayerPrefs.SetInt("TotalDiamonds", 30);
	}

	/// <summary>
	/// Returns the text of the child named label under product; First throws if there is no such
	/// child.
	/// </summary>
	static string Label(string product, string label) => GameObject.Find(product).transform.GetComponentsInChildren<Text>().First(t => t.name == label).text;

	void OpenShop()
	{
		SceneManager.LoadScene(2);
		Host.Run(0.1f);
	}

	[Fact]
	public void ShopShowsTotalsAndProductsAndBuysWithCoins()
	{
		OpenShop();
		Assert.Equal("1500", GameObject.Find("Coins").GetComponent<Text>().text);
		Assert.Equal("30", GameObject.Find("Diamonds").GetComponent<Text>().text);
		Assert.Equal("Horn", Label("Product1", "Name"));
		Assert.Equal("1000", Label("Product1", "PriceInCoins"));
		Assert.Equal("10", Label("Product1", "PriceInDiamonds"));
		// Product2 has no coin price label, so it cannot be bought with coins.
		Assert.Null(GameObject.Find("Product2").GetComponentsInChildren<Text>().FirstOrDefault(t => t.name == "PriceInCoins"));

		Assert.True(Scenes.Click("BuyWithCoins1"));
		Host.Run(0.1f);
		Assert.Equal("500", GameObject.Find("Coins").GetComponent<Text>().text);
		Assert.NotNull(GameObject.Find("Product1").GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == "Purchased"));
		// Slot 1 is stored under Product2; buying the Horn for 1000 leaves 500 coins and shows
		// Purchased.
		Assert.Equal(1, PlayerPrefs.GetInt("Product2"));
	}

	[Fact]
	public void PurchasesFollowCurrencyPriceAndConsumableRules()
	{
		PlayerPrefs.SetInt("Product1", 2);
		OpenShop();
		// Product0 is counted: buying it raises the stored 2 to 3 and costs 100 coins.
		Assert.Equal("2", Label("Product0", "Count"));
		Scenes.Click("BuyWithCoins0");
		Assert.Equal("3", Label("Product0", "Count"));
		Assert.Equal(3, PlayerPrefs.GetInt("Product1"));
		Assert.Equal(1400, PlayerPrefs.GetInt("TotalCoins"));

		// Clicking a currency that a slot has no price in changes nothing.
		Scenes.Click("BuyWithCoins2");
		Scenes.Click("BuyWithDiamonds0");
		Assert.Equal(1400, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(30, PlayerPrefs.GetInt("TotalDiamonds"));

		Scenes.Click("BuyWithDiamonds2");
		Assert.Equal(30, PlayerPrefs.GetInt("TotalDiamonds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Product3"));

		// Product1 is bought once for 10 diamonds, and the repeat click and the coin click leave
		// both totals and its stored 1 unchanged.
		Scenes.Click("BuyWithDiamonds1");
		Scenes.Click("BuyWithDiamonds1");
		Scenes.Click("BuyWithCoins1");
		Assert.Equal(20, PlayerPrefs.GetInt("TotalDiamonds"));
		Assert.Equal(1400, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Product2"));
	}

	[Fact]
	public void EverySettingDefaultsToItsNameAndReadsBackWhatWasSet()
	{
		MASHSettings settings = ScriptableObject.CreateInstance<MASHSettings>();
		// Each Set method is paired with a static getter named get plus the same suffix, which is
		// invoked with no target.
		foreach (MethodInfo setter in typeof(MASHSettings).GetMethods().Where(m => m.Name.StartsWith("Set")))
		{
			string field = setter.Name.Substring(3);
			MethodInfo getter = typeof(MASHSettings).GetMethod("get" + field);
			bool isText = setter.GetParameters()[0].ParameterType == typeof(string);
			// Text settings default to their own suffix name and Brand settings to default(Brand),
			// and after a set the getter must return the new value.
			Assert.Equal(isText ? field : (object)default(Brand), getter.Invoke(null, null));
			object value = isText ? "set " + field : (object)(Brand)7;
			setter.Invoke(settings, new[] { value });
			Assert.Equal(value, getter.Invoke(null, null));
		}
	}

	[Fact]
	public void BrakeZonesDrawOneTranslucentRedCubeEachAtTheZoneSizedByItsCollider()
	{
		SceneManager.LoadScene(1);
		// The list is cleared first, so only cubes drawn by this call are counted.
		Gizmos.cubes.Clear();
		GameObject.Find("BrakeZones").SendMessage("OnDrawGizmos");
		Assert.Equal(2, Gizmos.cubes.Count);
		for (int i = 0; i < 2; i++)
		{
			GameObject zone = GameObject.Find("BrakeZone" + i);
			var cube = Gizmos.cubes[i];
			// The cube's centre, mapped through its recorded matrix, must land on the zone's
			// position.
			Assert.Equal(zone.transform.position, cube.matrix.MultiplyPoint(cube.center));
			Assert.Equal(zone.GetComponent<BoxCollider>().size, cube.size);
			Assert.Equal(new Color(1, 0, 0, .25f), cube.color);
		}
	}
}
