/*
 * Shows its own object, then loads build index 1, the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSpin : MonoBehaviour
{
	public void GamePlayLoading()
	{
		gameObject.SetActive(true);
		SceneManager.LoadScene(1);
	}
}
