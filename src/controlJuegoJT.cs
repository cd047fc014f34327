using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds the game data and changes scenes. Lives in "loading" and is kept across scene loads like
/// controlSonido; any later duplicate destroys itself.
/// </summary>
public class controlJuegoJT : MonoBehaviour {

	public static controlJuegoJT control;

	public static List<tipoHuevo> listaHuevos = new List<tipoHuevo>();
	public static List<tipoConfig> listaConfig = new List<tipoConfig>();
	public static List<tipoFood> listaFood = new List<tipoFood>();
	public static List<tipoFoodBonus> listaFoodBonus = new List<tipoFoodBonus>();
	public static int ultimoHuevoSeleccionado;

	void Awake () {
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
		} else if (control != this) {
			Destroy(gameObject);
			return;
		}
		partidaGuardadaJT.loadPlayerPrefs();
		controlSonido.sonido.setFxLevel(listaConfig[0].GetFx());
		controlSonido.sonido.setMusicLevel(listaConfig[0].GetMusic());
		// Partida cargada: la escena loading ya puede pasar a catalogo.
		controlFader.cargado = true;
	}

	/// <summary>
	/// In "loading" controlFader never plays its own fade to black, so it is played here once the
	/// reveal has finished.
	/// </summary>
	IEnumerator Start () {
		// Un frame de espera: controlFader crea sus secuencias en su propio Start.
		yield return null;
		yield return controlFader.fadeSequenceOut.WaitForCompletion();
		controlFader.fadeSequenceIn.Play();
	}

	/// <summary>
	/// Saves, then loads the scene of level nivel; actual is the level being left.
	/// </summary>
	public void changeToLevel (int nivel, int actual) {
		partidaGuardadaJT.savePlayerPrefs();
		switch (nivel) {
		case 1:
			controlEscenas.NextLevel("catalogo");
			break;
		case 2:
			controlEscenas.NextLevel("config");
			break;
		case 3:
			controlEscenas.NextLevel("huevo");
			break;
		case 4:
			controlEscenas.NextLevel("mascota");
			break;
		case 5:
			controlEscenas.NextLevel("hiscore");
			break;
		}
	}

	// Lo que no acaba en un cambio de escena se guarda al salir.
	void OnApplicationQuit () {
		partidaGuardadaJT.savePlayerPrefs();
	}

	// Rellena la lista con huevos nuevos hasta tener cuatro.
	public static void newEggs () {
		while (listaHuevos.Count < 4) {
			listaHuevos.Add(new tipoHuevo("new", 100000));
		}
	}

	/// <summary>
	/// Every character outside letters and digits becomes replacement; with lettersAndDigitsOnly
	/// false, only control characters do. Null gives "".
	/// </summary>
	public static string Sanitize (string text, char replacement, bool lettersAndDigitsOnly) {
		if (text == null) {
			return "";
		}
		StringBuilder limpio = new StringBuilder(text.Length);
		foreach (char c in text) {
			if (lettersAndDigitsOnly ? !char.IsLetterOrDigit(c) : char.IsControl(c)) {
				limpio.Append(replacement);
			} else {
				limpio.Append(c);
			}
		}
		return limpio.ToString();
	}
}
