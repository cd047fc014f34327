using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet dragon ("micro_dragon_prefab"): its sounds, its score, and happy eyes after eating.
/// </summary>
public class controlAnimDragon : MonoBehaviour {

	public sonidos sonido;
	public Material ojosMat;

	// Offsets de la textura de los ojos, como en controlHuevo.showPet.
	private Vector2 offsetCentro = new Vector2(0.12f, -0.02f);
	private Vector2 offsetFeliz = new Vector2(0.36f, -0.02f);

	void Start () {
		if (sonido == null) {
			sonido = GameObject.Find("sonidos").GetComponent<sonidos>();
		}
	}

	public void addScore (int n) {
		controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].puntuacion += n;
		GameObject.Find("Canvas/puntuacionTXT").GetComponent<Text>().text = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].puntuacion.ToString();
	}

	// Started by name from foodCollider.
	IEnumerator animOjosFeliz () {
		ojosMat.SetTextureOffset("_MainTex", offsetFeliz);
		yield return new WaitForSeconds(1f);
		ojosMat.SetTextureOffset("_MainTex", offsetCentro);
	}
}
