using UnityEngine;
using DG.Tweening;

	
	public class CarLockHandler : MonoBehaviour {
		public int carNum;
		/// <summary>
		/// Defaults to 1000 unless a value is set on the component in the Inspector.
		/// </summary>
		public int price=1000;
		// Use this for initialization
		void Start () {
	
		}
	
	}
