/*
 * When the selected egg's element is still "new", gives it a random element and then refreshes the
 * three cambiaImagen buttons from the updated list.
 */
using UnityEngine;
using System.Collections;

public class crearPartidaHuevo : MonoBehaviour {

	public GameObject boton0;
	public GameObject boton1;
	public GameObject boton2;

	cambiaImagen script0;
	cambiaImagen script1;
	cambiaImagen script2;
	
	// Use this for initialization
	void Start () {
		script0 = boton0.GetComponent<cambiaImagen> ();
		script1 = boton1.GetComponent<cambiaImagen> ();
		script2 = boton2.GetComponent<cambiaImagen> ();
	}

	public void actualizarImagenes () {
		// Each case makes the same assignment, and only indices 0 to 2 match. With
		// ultimoHuevoSeleccionado at 3 and a "new" egg, nothing is reassigned, but the three
		// buttons still refresh.
		if (controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento == "new") {
			switch (controlJuegoJT.ultimoHuevoSeleccionado) {
				case 0:
					controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento = randElement();
				break;
				case 1:
					controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento = randElement();
				break;
				case 2:
					controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento = randElement();
				break;
			}
			script0.updateImages();
			script1.updateImages();
			script2.updateImages();
		}
	}
	
	private string randElement(){
		ArrayList objectName = new ArrayList ();
		
		objectName.Add ("fuego");//0
		objectName.Add ("hielo");//1
		objectName.Add ("agua");//2
		objectName.Add ("rayo");//3
		// The integer Random.Range excludes 4, so randomPos is 0 to 3 and each of the four
		// elements is equally likely.
		int randomPos = Random.Range (0, 4);
		
		return objectName [randomPos].ToString();
	}

}
