/*
 * Button handlers that quit the application, load the introRiff scene, or reload the
 * canvas_Survivor scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class but : MonoBehaviour {

	public void Clicou()
	{
		Application.Quit();
	}

	public void BackToMenu ()
	{
		SceneManager.LoadScene("introRiff");
	}

	public void RestartSurvive ()
	{
		SceneManager.LoadScene("canvas_Survivor");
	}
}
