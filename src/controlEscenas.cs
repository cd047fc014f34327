using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Loads scenes by name; in "entrada" its start button lets controlFader move on.
/// </summary>
public class controlEscenas : MonoBehaviour {

	public static void NextLevel (string escena) {
		SceneManager.LoadScene(escena);
	}

	/// <summary>
	/// The "entrada" start button: nothing else sets click or plays the fade to black there.
	/// </summary>
	public void empezar () {
		controlFader.click = true;
		controlFader.fadeSequenceIn.Play();
	}
}
