using UnityEngine;

[System.Serializable]
public class TutorialHelp
{
	public GameObject HelpGO;
	// Seconds before the step shows.
	public float Delay;
}
