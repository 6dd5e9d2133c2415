using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject LevelCompleteScreen;

	// Sent by the drop stop when the level ends.
	public void GameCompleted()
	{
		LevelCompleteScreen.SetActive(true);
	}
}
