/*
 * salir quits the application; destroySave first deletes all PlayerPrefs, then starts and saves a
 * new game before quitting.
 */
using UnityEngine;

public class salirjuego : MonoBehaviour {

	public void salir(){
		Application.Quit ();
	}

	public void destroySave(){
		PlayerPrefs.DeleteAll();
		partidaGuardadaJT.newGame();
		partidaGuardadaJT.savePlayerPrefs();
		Application.Quit ();
	}

}
