/*
 * Drives the game through the test host from the logo scene to the catalogue and checks what a
 * save carries across a restart. A save holding a rejected type is dropped for a fresh game, and
 * serializadorDeDatos.desdeByte accepts or refuses payloads by type. The salir and borrar buttons
 * are checked for what each leaves in PlayerPrefs when the game closes. Each test starts from the
 * helpers of Comun, such as HastaCatalogo and HastaEscena.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Empty serializable type that the tests below use as the type a loaded save or payload must not
/// accept.
/// </summary>
[Serializable] public class Ajeno { }

// Logo, entrada, loading and the catalogue; the save written and read back; the binder; salirjuego.
public class InicioTests : Comun
{
	/// <summary>
	/// Alpha of the fader image, so 0 means the scene shows fully uncovered.
	/// </summary>
	static float Negro => Host.Find("Canvas/fader").GetComponent<Image>().color.a;

	[Fact]
	public void ElArranqueLlegaAlCatalogoTrasElBotonDeEmpezar()
	{
		Host.LoadScene("logo");
		Jugador.Ejecutar("frames 30");
		// Thirty frames in, the logo fade is partway, neither clear nor fully covering.
		Assert.InRange(Negro, 0.05f, 0.95f);
		Jugador.Ejecutar("frames 120");
		Assert.Equal("logo", Application.loadedLevelName);
		HastaEscena("entrada", 3);
		Jugador.Ejecutar("frames 300");
		Assert.Equal("entrada", Application.loadedLevelName);
		// By now the entrada fade has finished to exactly zero alpha.
		Assert.Equal(0f, Negro);
		Jugador.Ejecutar("click Canvas/boton_empezar");
		HastaEscena("loading", 4);
		// The loading scene already holds a new game, whose alias is "nick".
		Assert.Equal("nick", controlJuegoJT.listaConfig[0].GetAlias());
		HastaEscena("catalogo", 6);
		Assert.NotNull(Host.Find("controlJuegoJT"));
		Assert.NotNull(Host.Find("controlSonido"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LaPartidaGuardadaSeLeeEnElSiguienteArranque()
	{
		HastaCatalogo();
		var config = controlJuegoJT.listaConfig[0];
		config.setFx(-20);
		config.setMusic(-35);
		config.setAlias("Ana");
		controlJuegoJT.listaHuevos[2].numPulsaciones = 1234;
		controlJuegoJT.listaFood[0].cake = 2;
		partidaGuardadaJT.savePlayerPrefs();

		// Resetting the host and calling newGame before loading puts every value back to its
		// default. Any value checked afterwards can only have come from the saved PlayerPrefs
		// string.
		Host.Reset();
		Escenas.Registrar();
		partidaGuardadaJT.newGame();
		HastaCatalogo();
		Assert.Equal("Ana", controlJuegoJT.listaConfig[0].GetAlias());
		Assert.Equal(1234, controlJuegoJT.listaHuevos[2].numPulsaciones);
		// The eggs come back in the order they were written, not re-sorted.
		Assert.Equal(new[] { "fuego", "hielo", "agua", "rayo" }, controlJuegoJT.listaHuevos.ConvertAll(h => h.elemento));
		Assert.Equal(2, controlJuegoJT.listaFood[0].cake);
		// The fx and music levels of the loaded config are pushed into the audio mixer.
		Assert.True(controlSonido.sonido.mixer.GetFloat("levelfx", out float fx) && fx == -20);
		Assert.True(controlSonido.sonido.mixer.GetFloat("levelmusica", out float musica) && musica == -35);
	}

	[Fact]
	public void UnaPartidaConUnTipoRechazadoEmpiezaDeNuevo()
	{
		// The egg list holds an Ajeno, and the save is stored base64-encoded under the key the
		// game reads.
		var partida = new tipoSave(new List<tipoConfig> { new tipoConfig(-5, -5, "Eva") }, new ArrayList { new Ajeno() }, new ArrayList(), new ArrayList());
		PlayerPrefs.SetString("partidaGuardada", Convert.ToBase64String(serializadorDeDatos.aByte(partida)));
		PlayerPrefs.Save();
		HastaCatalogo();
		// The save is dropped without a logged error, so defaults remain: alias "nick" and every
		// egg at 100000.
		Assert.Equal("nick", controlJuegoJT.listaConfig[0].GetAlias());
		Assert.All(controlJuegoJT.listaHuevos, h => Assert.Equal(100000, h.numPulsaciones));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("juego", true)]
	[InlineData("colecciones", true)]
	[InlineData("otro ensamblado", false)]
	[InlineData("lista de otro ensamblado", false)]
	[InlineData("delegado", false)]
	public void ElBinderSoloDejaPasarTiposDelJuegoYDelSistema(string caso, bool pasa)
	{
		partidaGuardadaJT.newGame();
		// "otro ensamblado" and "delegado" both fall to the default arm and serialize a bare
		// Ajeno.
		object valor = caso switch
		{
			"juego" => new tipoSave(controlJuegoJT.listaConfig, controlJuegoJT.listaHuevos, controlJuegoJT.listaFood, controlJuegoJT.listaFoodBonus),
			"colecciones" => new Dictionary<string, List<int[]>> { ["a"] = new List<int[]> { new[] { 1 } } },
			"lista de otro ensamblado" => new List<Ajeno> { new Ajeno() },
			_ => new Ajeno(),
		};
		// The delegate case writes the object under the name of a delegate type of the core library.
		var bf = new BinaryFormatter { Binder = new Renombrar(caso == "delegado" ? typeof(Action) : null) };
		var flujo = new MemoryStream();
		bf.Serialize(flujo, valor);
		Exception error = Record.Exception(() => serializadorDeDatos.desdeByte(flujo.ToArray()));
		Assert.Equal(pasa, error == null);
		if (!pasa) Assert.IsType<SerializationException>(error);
	}

	/// <summary>
	/// Sets the names the formatter writes. When an output name is null, the type's own name is
	/// kept. Only Ajeno is renamed, and only when a type to borrow is given.
	/// </summary>
	class Renombrar : SerializationBinder
	{
		readonly Type como;
		public Renombrar(Type como) { this.como = como; }
		public override Type BindToType(string assemblyName, string typeName) => null;
		public override void BindToName(Type tipo, out string assemblyName, out string typeName)
		{
			assemblyName = tipo == typeof(Ajeno) && como != null ? como.Assembly.FullName : null;
			typeName = tipo == typeof(Ajeno) && como != null ? como.FullName : null;
		}
	}

	/// <summary>
	/// Both buttons quit the game. After salir the alias "Ana" is read back, so it was saved. After
	/// borrar the save reads as a new game with alias "nick".
	/// </summary>
	[Theory]
	[InlineData("boton_salir", "Ana")]
	[InlineData("boton_borrar", "nick")]
	public void SalirGuardaYCierraElJuegoYBorrarEmpiezaUnaPartidaNueva(string boton, string alias)
	{
		HastaCatalogo();
		controlJuegoJT.listaConfig[0].setAlias("Ana");
		Jugador.Ejecutar("click Canvas/" + boton);
		Assert.True(Host.quitRequested);
		partidaGuardadaJT.loadPlayerPrefs();
		Assert.Equal(alias, controlJuegoJT.listaConfig[0].GetAlias());
		Assert.Equal(4, controlJuegoJT.listaHuevos.Count);
	}
}
