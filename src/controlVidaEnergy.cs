using System.Collections;
using UnityEngine;

/// <summary>
/// The dragon's life: the selected egg's vida, up to 100, drained slowly down to 0.
/// </summary>
public class controlVidaEnergy : MonoBehaviour {

	private int maxVida = 100;
	private bool drenando;

	void Start () {
		StartCoroutine("killDragon");
	}

	// Quita 1 de vida cada 3 segundos hasta llegar a 0.
	IEnumerator killDragon () {
		drenando = true;
		while (getVida() > 0) {
			yield return new WaitForSeconds(3f);
			addVida(getVida() > 0 ? -1 : 0);
		}
		drenando = false;
	}

	// Vuelve a drenar solo si el drenaje se habia parado.
	public void continueKillDragon () {
		if (!drenando) {
			StartCoroutine("killDragon");
		}
	}

	public int getVida () {
		return controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].vida;
	}

	public void setVida (int vida) {
		controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].vida = vida;
	}

	public void addVida (int cantidad) {
		setVida(getVida() + cantidad);
	}

	public int getMaxVida () {
		return maxVida;
	}
}
