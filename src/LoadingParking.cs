using UnityEngine;

/// <summary>
/// Shown when the bus enters a stop; after the loading it parks the bus at parkingPoint and hides.
/// </summary>
public class LoadingParking : MonoBehaviour
{
	public GameObject parkingPoint;

	void OnEnable()
	{
		// parkingPoint is set just after this object is enabled, so it is read when the loading ends.
		Invoke("Parked", 2f);
	}

	void Parked()
	{
		parkingPoint.SendMessage("ParkedVehicle");
		gameObject.SetActive(false);
	}
}
