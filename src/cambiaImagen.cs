/*
 * Shows on a button the sprite for one egg's element in controlJuegoJT.listaHuevos, picking the
 * egg by the digits in the GameObject's name. Start sets it once. updateImages repeats the same
 * lookup with logging, and crearPartidaHuevo and eliminaPartidaHuevo call it after they change the
 * egg list.
 */
using UnityEngine;
using UnityEngine.UI;

public class cambiaImagen : MonoBehaviour {

	private Image image;

	public Sprite tipo_nuevo;
	public Sprite tipo_fuego;
	public Sprite tipo_agua;
	public Sprite tipo_rayo;
	public Sprite tipo_hielo;
	
	private Sprite tipo;
	private string numeroboton;
	private int numeroConvertido;
	
	// Use this for initialization
	void Start () {
		image = this.gameObject.GetComponentInChildren<Image>();
		// Everything after the first five characters is parsed as the egg index, so a
		// six-character name ending in 2 reads egg 2; a non-numeric suffix makes int.Parse throw.
		numeroboton = this.gameObject.name.Substring (5);
		numeroConvertido = int.Parse (numeroboton);
		// The sprite is only chosen when a controlJuegoJT exists in the scene; otherwise a message
		// is logged and the image keeps its current sprite.
		if (FindObjectOfType<controlJuegoJT> ()) {
			// An element string outside these five leaves tipo unchanged, which is null on the
			// first call.
			switch (controlJuegoJT.listaHuevos [numeroConvertido].getEggElement ()) {
			case "new":
				tipo = tipo_nuevo;
				break;
			case "fuego":
				tipo = tipo_fuego;
				break;
			case "hielo":
				tipo = tipo_hielo;
				break;
			case "agua":
				tipo = tipo_agua;
				break;
			case "rayo":
				tipo = tipo_rayo;
				break;
			}
			image.sprite = tipo;
		} else {
			Debug.Log ("no hay - cargar escena / ventana ERROR");
		}
	}

	public void updateImages(){
		Debug.Log ("debugAndroid ->> LLAMO A UPDATEIMAGES <<-");
		// Recomputed on each call rather than reusing the value from Start.
		numeroboton = this.gameObject.name.Substring (5);
		numeroConvertido = int.Parse (numeroboton);
		Debug.Log ("debugAndroid ->> ACTUALIZAMOS EL BOTON <<-");
		if (FindObjectOfType<controlJuegoJT> ()) {
			Debug.Log ("debugAndroid ->> EXISTE controlJuegoJT <<-");
			Debug.Log ("debugAndroid ->> WTF1: " + controlJuegoJT.listaHuevos + " <<-");
			Debug.Log ("debugAndroid ->> WTF2: " + numeroConvertido + " <<-");
			Debug.Log ("debugAndroid ->> WTF4: " + controlJuegoJT.listaHuevos [0].getEggElement () + " <<-");
			switch (controlJuegoJT.listaHuevos [numeroConvertido].getEggElement ()) {
			case "new":
				Debug.Log ("debugAndroid ->> '' <<-");
				tipo = tipo_nuevo;
				break;
			case "fuego":
				Debug.Log ("debugAndroid ->> FUEGO <<-");
				tipo = tipo_fuego;
				break;
			case "agua":
				Debug.Log ("debugAndroid ->> AGUA <<-");
				tipo = tipo_agua;
				break;
			case "rayo":
				Debug.Log ("debugAndroid ->> RAYO <<-");
				tipo = tipo_rayo;
				break;
			case "hielo":
				Debug.Log ("debugAndroid ->> HIELO <<-");
				tipo = tipo_hielo;
				break;
			}
			image.sprite = tipo;
			Debug.Log ("debugAndroid ->> IMAGEN CAMBIADA <<-");
		} else {
			Debug.Log ("no hay - cargar escena / ventana ERROR");
		}
	}
}
