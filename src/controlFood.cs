using UnityEngine;

/// <summary>
/// Food stock in listaFood[0]: a kind can spawn while its count is above 0, and each spawn takes
/// one.
/// </summary>
public class controlFood : MonoBehaviour {

	public bool canSpawnCake () {
		return controlJuegoJT.listaFood[0].cake > 0;
	}

	public bool canSpawnDonut () {
		return controlJuegoJT.listaFood[0].donut > 0;
	}

	public bool canSpawnBurger () {
		return controlJuegoJT.listaFood[0].burger > 0;
	}

	public bool canSpawnEggburger () {
		return controlJuegoJT.listaFood[0].eggburger > 0;
	}

	public void restarCake () {
		controlJuegoJT.listaFood[0].cake--;
	}

	public void restarDonut () {
		controlJuegoJT.listaFood[0].donut--;
	}

	public void restarBurger () {
		controlJuegoJT.listaFood[0].burger--;
	}

	public void restarEggburger () {
		controlJuegoJT.listaFood[0].eggburger--;
	}
}
