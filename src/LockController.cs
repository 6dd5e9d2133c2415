using UnityEngine;
using DG.Tweening;

	
	public class LockController : MonoBehaviour {
		public int id;
		/// <summary>
		/// Defaults to 1000 unless a value is set on the component in the Inspector.
		/// </summary>
		public int price=1000;
		/// <summary>
		/// A car with no price is open; a priced one opens once bought or after Unlock all.
		/// </summary>
		public bool isLock {
			get { return price > 0 && PlayerPrefs.GetInt("CarUnlocked"+id) == 0 && PlayerPrefs.GetInt("UnlockAll") == 0; }
		}
		// Use this for initialization
		void Start () {
	
		}

		public void Purchased () {
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - price);
			PlayerPrefs.SetInt("CarUnlocked"+id, 1);
		}
	
	}
