using UnityEngine;

[System.Serializable]
public class RandomCardTier
{
	// The coin amounts a card of this tier can give.
	public int[] Coins;

	public string GiveRandomGift()
	{
		int coins = Coins[Random.Range(0, Coins.Length)];
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
		return coins.ToString();
	}
}
