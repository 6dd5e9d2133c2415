/*
 * Shows a list of tutorial help objects one at a time and saves progress in PlayerPrefs under
 * "HelpToShow". Start hides every entry and schedules the saved index. Each entry appears after
 * its own Delay, and reporting it complete hides it and schedules the next.
 */
using UnityEngine;

public class TutotialManager : MonoBehaviour
{
	public TutorialHelp[] Tutorial;
	public int CurrentHelpToShowShownIndex = 0;

	public bool EnableTutorial = false;
	public GameObject TutorialUIParent;

	void Start()
	{
		if(!EnableTutorial) {
			TutorialUIParent.gameObject.SetActive(false);	
			return;
		}
		TutorialUIParent.gameObject.SetActive(true);	

		foreach(TutorialHelp th in Tutorial) {
			th.HelpGO.SetActive(false);
		}

		ScheduleHelpWithIndex(PlayerPrefs.GetInt("HelpToShow"));
	}

	public void ScheduleHelpWithIndex(int ind) {
		// An index past the last entry means the tutorial is finished, so nothing is scheduled.
		if(ind >= Tutorial.Length) {
			return;
		}
		CurrentHelpToShowShownIndex = ind;
		// ShowHelp is called by name after the delay and reads CurrentHelpToShowShownIndex only
		// when it fires.
		Invoke("ShowHelp", Tutorial[CurrentHelpToShowShownIndex].Delay);
	}

	public void ShowHelp()
	{
		Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(true);
	}

	public void TutorialHelpDidCompleted(int ind) {
		// A completion report for any index other than the current one is ignored.
		if(CurrentHelpToShowShownIndex == ind) {

			Tutorial[CurrentHelpToShowShownIndex].HelpGO.SetActive(false);

			CurrentHelpToShowShownIndex ++;
			PlayerPrefs.SetInt("HelpToShow", CurrentHelpToShowShownIndex);
			ScheduleHelpWithIndex(CurrentHelpToShowShownIndex);

		}
	}

	void Update()
	{
	}

}
