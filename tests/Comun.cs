using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh, with the player's scenes and prefabs and its own empty PlayerPrefs file.
public abstract class Comun : IDisposable
{
	protected Comun()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "huevos-test-" + Guid.NewGuid() + ".json"));
		Host.Reset();
		// The game's static flags start as in a fresh process.
		DG.Tweening.DOTween.defaultAutoPlay = DG.Tweening.AutoPlay.All;
		controlFader.click = controlFader.cargado = false;
		Escenas.Registrar();
	}

	public void Dispose() => File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));

	// Runs frames until the scene is loaded, or fails after the given seconds of game time.
	protected static void HastaEscena(string escena, float segundos = 30)
	{
		for (int i = 0; i < segundos / Host.frameTime && Application.loadedLevelName != escena; i++) Host.Frames(1);
		Assert.Equal(escena, Application.loadedLevelName);
	}

	// What the player prints for one command.
	protected static string Salida(string orden)
	{
		TextWriter consola = Console.Out;
		var salida = new StringWriter();
		Console.SetOut(salida);
		Jugador.Ejecutar(orden);
		Console.SetOut(consola);
		return salida.ToString();
	}

	// From the logo, through the entrada start button and the loading scene, to the catalogue.
	protected static void HastaCatalogo()
	{
		Host.LoadScene("logo");
		HastaEscena("entrada");
		Host.Frames(60);
		Jugador.Ejecutar("click Canvas/boton_empezar");
		HastaEscena("catalogo");
	}
}
