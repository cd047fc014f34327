/*
 * Backs a settings screen. OnEnable fills the nick field from controlJuegoJT.listaConfig[0], and
 * Start loads the fx and music sliders and snapshots the saved values. restoreConfig writes those
 * snapshots back, and the save button stores the nick and changes level.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlConfig : MonoBehaviour {

	public GameObject fxFader;
	public GameObject musicFader;
	public InputField nickInput;
	public GameObject boton_save;

	private Slider fxSlider;
	private Slider musicSlider;
	private float oldvalue_fx;
	private float oldvalue_music;
	private string oldvalue_nick;
	private bool asignado;

	private sonidos sonido;

	void OnEnable () {
		if (controlJuegoJT.listaConfig.Count > 0) {
			nickInput.text = controlJuegoJT.listaConfig [0].GetAlias ();
		}
	}

	void Start () {

		sonido = GameObject.Find ("sonidos").GetComponent<sonidos>();
		fxSlider = fxFader.GetComponent<Slider>();
		musicSlider = musicFader.GetComponent<Slider>();
		nickInput = GetComponent<InputField>();

		boton_save.GetComponent<Button> ().onClick.AddListener (() => {
			// Stores the displayed Text component's text, then calls changeToLevel(1, 2); the
			// sound listener added next plays after this.
			controlJuegoJT.listaConfig [0].setAlias (nickInput.textComponent.text);
			controlJuegoJT.control.changeToLevel (1, 2);
		});

		boton_save.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});

		// Snapshots are only taken when a config entry exists; with none, restoreConfig sets both
		// sliders to 0 and the nick field to null.
		if (controlJuegoJT.listaConfig.Count > 0) {
			oldvalue_fx = controlJuegoJT.listaConfig[0].GetFx();
			oldvalue_music = controlJuegoJT.listaConfig[0].GetMusic();
			oldvalue_nick = controlJuegoJT.listaConfig[0].GetAlias();
			fxSlider.value = controlJuegoJT.listaConfig[0].GetFx();
			musicSlider.value = controlJuegoJT.listaConfig[0].GetMusic();
		}
	}

	public void restoreConfig() {
		fxSlider.value = oldvalue_fx;
		musicSlider.value = oldvalue_music;
		nickInput.text = oldvalue_nick;
	}
}
