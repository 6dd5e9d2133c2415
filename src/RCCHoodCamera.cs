using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds nothing at runtime.
/// </summary>
public class RCCHoodCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
