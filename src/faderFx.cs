/*
 * Sends the slider's value to the controlSonido fx level and stores the same value in the first
 * config entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class faderFx : MonoBehaviour {

		private Slider fxSlider;

		void Awake () {
				fxSlider = gameObject.GetComponent<Slider>();
		}

		public void faderSetFx () {
		controlSonido.sonido.setFxLevel(fxSlider.value);
		controlJuegoJT.listaConfig [0].setFx (fxSlider.value);
		}

}
