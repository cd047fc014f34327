/*
 * Runs a catalogue screen of four egg buttons, four dragon buttons and three menu buttons. Start
 * fetches the sonidos component and sets each egg and dragon button from
 * controlJuegoJT.listaHuevos. It then wires click listeners that call
 * controlJuegoJT.control.changeToLevel and play sound clip 0. Egg and dragon buttons mirror each
 * other: an egg whose numPulsaciones is zero is disabled with its finished sprite, while the
 * dragon at the same index is enabled with its own. The cargarHuevo methods only record an index
 * in controlJuegoJT.ultimoHuevoSeleccionado.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlCatalogo : MonoBehaviour {

	private Image image;

	/// <summary>
	/// Buttons pair with sprites by element; actualizarHuevos maps listaHuevos indices 0 to 3 onto
	/// fuego, hielo, agua and rayo, in that order.
	/// </summary>
	public GameObject boton_huevo_fuego;
	public GameObject boton_huevo_hielo;
	public GameObject boton_huevo_agua;
	public GameObject boton_huevo_rayo;
	public Sprite tipo_fuego_finalizado;
	public Sprite tipo_hielo_finalizado;
	public Sprite tipo_agua_finalizado;
	public Sprite tipo_rayo_finalizado;

	/// <summary>
	/// Dragon buttons use the same index-to-element mapping as the egg buttons, applied in
	/// actualizarDragones.
	/// </summary>
	public GameObject boton_dragon_fuego;
	public GameObject boton_dragon_hielo;
	public GameObject boton_dragon_agua;
	public GameObject boton_dragon_rayo;
	public Sprite d_tipo_fuego_finalizado;
	public Sprite d_tipo_hielo_finalizado;
	public Sprite d_tipo_agua_finalizado;
	public Sprite d_tipo_rayo_finalizado;

	public GameObject boton_config;
	public GameObject boton_hiscore;
	public GameObject boton_salir;

	/// <summary>
	/// Set in Start from the object named "sonidos"; if that object is absent, Start throws and no
	/// listeners get added.
	/// </summary>
	private sonidos sonido;

		void OnEnable(){
		// Runs on every enable, before Start on the first one, and needs Fader.Instance to exist
		// already.
		Fader.Instance.FadeOut (1f);
	}

	void Start () {
		sonido = GameObject.Find ("sonidos").GetComponent<sonidos>();
		// Button states are set before any listener is added; listaHuevos must hold at least four
		// entries or the indexing in these methods throws.
		actualizarHuevos ();
		actualizarDragones ();

				// The lambdas capture nothing from their button, so all four egg buttons make the
				// same changeToLevel(3, 1) call.
				boton_huevo_fuego.GetComponent<Button> ().onClick.AddListener (() => {
						controlJuegoJT.control.changeToLevel (3, 1);
				});
		
				boton_huevo_hielo.GetComponent<Button> ().onClick.AddListener (() => {
						controlJuegoJT.control.changeToLevel (3, 1);
				});
		
				boton_huevo_agua.GetComponent<Button> ().onClick.AddListener (() => {
						controlJuegoJT.control.changeToLevel (3, 1);
				});
		
				boton_huevo_rayo.GetComponent<Button> ().onClick.AddListener (() => {
						controlJuegoJT.control.changeToLevel (3, 1);
				});

		// Added after the level listeners, so on a click the level change is invoked first and
		// clip 0 second.
		boton_huevo_fuego.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_huevo_hielo.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_huevo_agua.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_huevo_rayo.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});

		//DRAGONES
		if (controlJuegoJT.listaConfig [0].GetAlias () != string.Empty && controlJuegoJT.listaConfig [0].GetAlias () != "nick" && controlJuegoJT.listaConfig [0].GetAlias () != "Nick") {

			// Reached only when listaConfig[0]'s alias is non-empty and neither "nick" nor "Nick",
			// so each dragon button then loads level 4; other casings such as "NICK" also take
			// this branch.
			boton_dragon_fuego.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (4, 1);
			});
			
			boton_dragon_hielo.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (4, 1);
			});
			
			boton_dragon_agua.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (4, 1);
			});
			
			boton_dragon_rayo.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (4, 1);
			});

		} else {

			// With an empty or "nick"/"Nick" alias, the dragon buttons load level 2, the same
			// level boton_config opens. The branch is chosen once in Start, so editing the alias
			// later does not rewire them.
			boton_dragon_fuego.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (2, 1);
			});
			
			boton_dragon_hielo.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (2, 1);
			});
			
			boton_dragon_agua.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (2, 1);
			});
			
			boton_dragon_rayo.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (2, 1);
			});

		}

		boton_dragon_fuego.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_dragon_hielo.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_dragon_agua.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_dragon_rayo.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});


		//BOTONES
		boton_config.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (2, 1);
		});
		
		boton_hiscore.GetComponent<Button> ().onClick.AddListener (() => {
				controlJuegoJT.control.changeToLevel (5, 1);
		});

		// SONIDOS

		boton_config.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		boton_hiscore.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});
		// In this method boton_salir gets only the sound listener and no level change.
		boton_salir.GetComponent<Button>().onClick.AddListener(() => {
			sonido.playClip(0);
		});



	}

	/// <summary>
	/// These setters only store the index and refresh nothing. cambiaCajetines reads it every frame
	/// to highlight panels 0 to 2, so index 3 highlights none.
	/// </summary>
	public void cargarHuevoCero(){
		controlJuegoJT.ultimoHuevoSeleccionado = 0;
	}

	public void cargarHuevoUno(){
		controlJuegoJT.ultimoHuevoSeleccionado = 1;
	}

	public void cargarHuevoDos(){
		controlJuegoJT.ultimoHuevoSeleccionado = 2;
	}

	public void cargarHuevoTres(){
		controlJuegoJT.ultimoHuevoSeleccionado = 3;
	}

	/// <summary>
	/// For each index 0 to 3, a numPulsaciones of 0 shows the finished sprite and makes the button
	/// non-interactable. Any other count clears overrideSprite so the Image's own sprite shows
	/// again, and re-enables the button.
	/// </summary>
	public void actualizarHuevos(){
		if (controlJuegoJT.listaHuevos [0].numPulsaciones == 0) {
			boton_huevo_fuego.GetComponent<Button>().image.overrideSprite = tipo_fuego_finalizado;
			boton_huevo_fuego.GetComponent<Button>().interactable = false;
		} else {
			boton_huevo_fuego.GetComponent<Button>().image.overrideSprite = null;
			boton_huevo_fuego.GetComponent<Button>().interactable = true;
		}
		if (controlJuegoJT.listaHuevos [1].numPulsaciones == 0) {
			boton_huevo_hielo.GetComponent<Button>().image.overrideSprite = tipo_hielo_finalizado;
			boton_huevo_hielo.GetComponent<Button>().interactable = false;
		}
		else {
			boton_huevo_hielo.GetComponent<Button>().image.overrideSprite = null;
			boton_huevo_hielo.GetComponent<Button>().interactable = true;
		}
		if (controlJuegoJT.listaHuevos [2].numPulsaciones == 0) {
			boton_huevo_agua.GetComponent<Button>().image.overrideSprite = tipo_agua_finalizado;
			boton_huevo_agua.GetComponent<Button>().interactable = false;
		}
		else {
			boton_huevo_agua.GetComponent<Button>().image.overrideSprite = null;
			boton_huevo_agua.GetComponent<Button>().interactable = true;
		}
		if (controlJuegoJT.listaHuevos [3].numPulsaciones == 0) {
			boton_huevo_rayo.GetComponent<Button>().image.overrideSprite = tipo_rayo_finalizado;
			boton_huevo_rayo.GetComponent<Button>().interactable = false;
		}
		else {
			boton_huevo_rayo.GetComponent<Button>().image.overrideSprite = null;
			boton_huevo_rayo.GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// The inverse of actualizarHuevos on the same indices. If listaHuevos[2].numPulsaciones is 0,
	/// the agua dragon is enabled with d_tipo_agua_finalizado; at 5 it is disabled with no override
	/// sprite.
	/// </summary>
	public void actualizarDragones(){
		if (controlJuegoJT.listaHuevos [0].numPulsaciones == 0) {
			boton_dragon_fuego.GetComponent<Button>().image.overrideSprite = d_tipo_fuego_finalizado;
			boton_dragon_fuego.GetComponent<Button>().interactable = true;
		} else {
			boton_dragon_fuego.GetComponent<Button>().image.overrideSprite = null;
			boton_dragon_fuego.GetComponent<Button>().interactable = false;
		}
		if (controlJuegoJT.listaHuevos [1].numPulsaciones == 0) {
			boton_dragon_hielo.GetComponent<Button>().image.overrideSprite = d_tipo_hielo_finalizado;
			boton_dragon_hielo.GetComponent<Button>().interactable = true;
		}
		else {
			boton_dragon_hielo.GetComponent<Button>().image.overrideSprite = null;
			boton_dragon_hielo.GetComponent<Button>().interactable = false;
		}
		if (controlJuegoJT.listaHuevos [2].numPulsaciones == 0) {
			boton_dragon_agua.GetComponent<Button>().image.overrideSprite = d_tipo_agua_finalizado;
			boton_dragon_agua.GetComponent<Button>().interactable = true;
		}
		else {
			boton_dragon_agua.GetComponent<Button>().image.overrideSprite = null;
			boton_dragon_agua.GetComponent<Button>().interactable = false;
		}
		if (controlJuegoJT.listaHuevos [3].numPulsaciones == 0) {
			boton_dragon_rayo.GetComponent<Button>().image.overrideSprite = d_tipo_rayo_finalizado;
			boton_dragon_rayo.GetComponent<Button>().interactable = true;
		}
		else {
			boton_dragon_rayo.GetComponent<Button>().image.overrideSprite = null;
			boton_dragon_rayo.GetComponent<Button>().interactable = false;
		}
	}

}
