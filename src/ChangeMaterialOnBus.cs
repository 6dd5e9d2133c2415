using UnityEngine;
using DG.Tweening;

public class ChangeMaterialOnBus : MonoBehaviour {
	
	public Material[] materialArray;
	public int index;

	// Use this for initialization
	void Start () {
		Debug.Log ("in the change material");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
