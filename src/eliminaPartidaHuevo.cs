/*
 * Removes the selected egg from controlJuegoJT.listaHuevos, calls controlJuegoJT.newEggs, and then
 * refreshes the three cambiaImagen buttons.
 */
using UnityEngine;

public class eliminaPartidaHuevo : MonoBehaviour {
	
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
		// Only indices 0 to 2 remove anything. RemoveAt shifts later eggs down, so removing 0
		// moves old egg 1 to index 0; the buttons refresh in every case.
		switch (controlJuegoJT.ultimoHuevoSeleccionado) {
		case 0:
			controlJuegoJT.listaHuevos.RemoveAt(0);
			controlJuegoJT.newEggs();
			break;
		case 1:
			controlJuegoJT.listaHuevos.RemoveAt(1);
			controlJuegoJT.newEggs();
			break;
		case 2:
			controlJuegoJT.listaHuevos.RemoveAt(2);
			controlJuegoJT.newEggs();
			break;
		}
		script0.updateImages();
		script1.updateImages();
		script2.updateImages();
	}

}
