/*
 * Sends the slider's value to the controlSonido music level and stores the same value in the first
 * config entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class faderMusic : MonoBehaviour {

	private Slider musicSlider;

	void Awake () {
		musicSlider = gameObject.GetComponent<Slider>();
	}

	public void faderSetMusic () {
		controlSonido.sonido.setMusicLevel(musicSlider.value);
		controlJuegoJT.listaConfig [0].setMusic (musicSlider.value);
	}
}
