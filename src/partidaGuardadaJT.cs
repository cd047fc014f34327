using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// Saves the four lists of controlJuegoJT as one tipoSave, in Base64, under a single PlayerPrefs
/// key, and reads them back.
/// </summary>
public static class partidaGuardadaJT {

	private const string clave = "partidaGuardada";

	public static void newGame () {
		controlJuegoJT.listaConfig = new List<tipoConfig> { new tipoConfig(0, 0, "nick") };
		controlJuegoJT.listaHuevos = new List<tipoHuevo> {
			new tipoHuevo("fuego", 100000),
			new tipoHuevo("hielo", 100000),
			new tipoHuevo("agua", 100000),
			new tipoHuevo("rayo", 100000)
		};
		controlJuegoJT.listaFood = new List<tipoFood> { new tipoFood(5, 5, 5, 5) };
		controlJuegoJT.listaFoodBonus = new List<tipoFoodBonus> { new tipoFoodBonus(false, false, false) };
		controlJuegoJT.ultimoHuevoSeleccionado = 0;
	}

	public static void savePlayerPrefs () {
		tipoSave partida = new tipoSave(controlJuegoJT.listaConfig, controlJuegoJT.listaHuevos, controlJuegoJT.listaFood, controlJuegoJT.listaFoodBonus);
		PlayerPrefs.SetString(clave, Convert.ToBase64String(serializadorDeDatos.aByte(partida)));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// With no save, or one the binder refuses, a new game starts instead.
	/// </summary>
	public static void loadPlayerPrefs () {
		if (!PlayerPrefs.HasKey(clave)) {
			newGame();
			return;
		}
		tipoSave partida;
		try {
			partida = (tipoSave)serializadorDeDatos.desdeByte(Convert.FromBase64String(PlayerPrefs.GetString(clave)));
		} catch (SerializationException) {
			Debug.Log("Partida guardada no valida, empezamos de nuevo");
			newGame();
			return;
		}
		controlJuegoJT.listaConfig = copiar<tipoConfig>(partida.GetConfig());
		controlJuegoJT.listaHuevos = copiar<tipoHuevo>(partida.GetEggs());
		controlJuegoJT.listaFood = copiar<tipoFood>(partida.GetFood());
		controlJuegoJT.listaFoodBonus = copiar<tipoFoodBonus>(partida.GetFoodBonus());
	}

	// Copia una lista sin tipo en una lista tipada.
	private static List<T> copiar<T> (IList lista) {
		List<T> copia = new List<T>();
		foreach (T elemento in lista) {
			copia.Add(elemento);
		}
		return copia;
	}
}
