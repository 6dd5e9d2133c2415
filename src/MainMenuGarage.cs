using UnityEngine;

public class MainMenuGarage : MonoBehaviour
{
	public GameObject[] CarArr;
	public GameObject[] OldTyres = new GameObject[4];

	/// <summary>
	/// Wheels are children 1 to 4 of the car; on each, only the tyre at tyreIndex is shown.
	/// </summary>
	public void ResetTyres(int carId, int tyreIndex)
	{
		for(int wheel=1;wheel<=4;wheel++)
		{
			Transform w = CarArr[carId].transform.GetChild(wheel);
			for(int t=0;t<w.childCount;t++)
			{
				w.GetChild(t).gameObject.SetActive(t==tyreIndex);
			}
		}
	}
}
