/*
 * Spins a garage car in LateUpdate and, at Start, applies its saved colour and tyres. The colour
 * index comes from "CarColor" plus CarId, and the tyre index from "CarTyre" plus CarId, which is
 * passed to mmg.ResetTyres.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{
    public float speed = 50f;
    public float x, z;
    [HideInInspector]
    public float angle = 90f;
    public float y = 1f;
    [HideInInspector]
    public Vector3 CarPosition;
    [HideInInspector]
    public Vector3 CarRotation;
    public Material CarMaterial;
    public int matIndex=0;
    public Color DefaultCarColor;

    public TextMesh NumPlateTextFront, NumPlateTextBack;
	public MainMenuGarage mmg;
	public Transform vehicleTransform;
	public int CarId=0;

	void Start () {

		// Records vehicleTransform's starting position and Euler rotation.
		CarPosition = new Vector3 (vehicleTransform.transform.position.x, vehicleTransform.transform.position.y, vehicleTransform.transform.position.z);
		CarRotation = vehicleTransform.transform.eulerAngles;
		UpdateCarFeatures ();
		Debug.Log ("start position......");
		Debug.Log ("car Position"+CarPosition);
	}

	void UpdateCarFeatures()
	{
		UpdateCarColors();
		UpdateCarTyres ();
	}
	void UpdateCarTyres()
	{
		int selectedIndex = PlayerPrefs.GetInt ("CarTyre"+CarId);
		mmg.ResetTyres(CarId,selectedIndex);
	}
	void UpdateCarColors()
	{
		// At most one UpdatingColor call matches colorNum; a missing key gives 0 and
		// DefaultCarColor, and a value outside 0 to 9 leaves the material as it is.
		int colorNum = PlayerPrefs.GetInt ("CarColor"+CarId);
		UpdatingColor(colorNum,DefaultCarColor,0);
		UpdatingColor(colorNum,Color.green,1);
		UpdatingColor(colorNum,Color.blue,2);
		UpdatingColor(colorNum,Color.white,3);
        UpdatingColor(colorNum, Color.red, 4);
        UpdatingColor(colorNum, Color.yellow, 5);
        UpdatingColor(colorNum, Color.cyan, 6);
        UpdatingColor(colorNum, Color.magenta, 7);
        UpdatingColor(colorNum, Color.grey, 8);
        UpdatingColor(colorNum, Color.black, 9);

    }

    void UpdatingColor(int selColorNum, Color color, int colorIndex)
    {
        if (selColorNum == colorIndex)
        {
            CarMaterial.color = color;
        }
    }

    public void ResetFun()
    {
        // Sets an absolute rotation and discards any spin built up in LateUpdate.
        transform.eulerAngles = new Vector3(270, angle, 0);
    }

    void LateUpdate()
    {
        Vector3 rotation = new Vector3(x,y,z);
        // With y = -0.75 and speed 50, the car turns 37.5 degrees per second the negative way
        // around its local y axis.
        transform.Rotate(rotation* speed*Time.deltaTime);
    }
}
