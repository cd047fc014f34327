/*
 * The tests reach the catalogue through Comun's HastaCatalogo and then drive it with player
 * commands (click, frames, slide, type). They assert on objects found by path under Canvas and on
 * the static game data in controlJuegoJT. Several tests edit controlJuegoJT.listaHuevos or
 * listaConfig first and then call Reabrir, so that the catalogue's Start reads the edited data.
 * Clics counts plays on the sonidos AudioSource, so each button press is expected to play exactly
 * one sound. Scene changes are checked one or two frames after a click through
 * Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The catalogue's egg and dragon buttons, the egg slots and the settings screen.
public class CatalogoTests : Comun
{
	static Button Boton(string nombre) => Host.Find("Canvas/" + nombre).GetComponent<Button>();
	static Image Panel(int i) => Host.Find("Canvas/fondo_botones" + i).GetComponent<Image>();
	/// <summary>
	/// The sprite name of slot button i, which tells which egg the slot shows.
	/// </summary>
	static string Imagen(int i) => Host.Find("Canvas/boton" + i).GetComponent<Image>().sprite.name;
	static int Clics => Host.Find("sonidos").GetComponent<AudioSource>().playCount;

	// Reopens the catalogue so that its Start reads the data as changed by the test.
	static void Reabrir()
	{
		Host.LoadScene("catalogo");
		Host.Frames(1);
	}

	[Fact]
	public void CatalogoHuecosYAjustes()
	{
		HastaCatalogo();
		Jugador.Ejecutar("frames 60");
		Assert.True(Boton("boton_huevo_agua").interactable);
		Assert.False(Boton("boton_dragon_agua").interactable);
		// At start slot 0 is the selected slot, marked by its panel's yellow tint.
		Assert.Equal(new Color32(255, 249, 53, 255), (Color32)Panel(0).color);
		Assert.Equal(new[] { "huevo_fuego", "huevo_hielo", "huevo_agua" }, new[] { Imagen(0), Imagen(1), Imagen(2) });

		Jugador.Ejecutar("click Canvas/boton1");
		Jugador.Ejecutar("frames 1");
		Assert.Equal(Color.white, Panel(0).color);
		Assert.Equal(new Color32(255, 249, 53, 255), (Color32)Panel(1).color);
		// Slot 1 stays selected, so the first deletion removes hielo and the second removes agua,
		// which has moved up into slot 1: fuego, hielo, agua, rayo becomes fuego, agua, rayo, new
		// and then fuego, rayo, new, new.
		Jugador.Ejecutar("click Canvas/boton_eliminar");
		Jugador.Ejecutar("click Canvas/boton_eliminar");
		Assert.Equal(new[] { "fuego", "rayo", "new", "new" }, controlJuegoJT.listaHuevos.Select(h => h.elemento));
		Assert.Equal("huevo_nuevo", Imagen(2));
		Jugador.Ejecutar("click Canvas/boton2");
		// Clicking a slot that holds a new egg gives it one of the four elements; the test accepts
		// any of them, and the slot image must follow.
		Assert.Contains(controlJuegoJT.listaHuevos[2].elemento, new[] { "fuego", "hielo", "agua", "rayo" });
		Assert.Equal("huevo_" + controlJuegoJT.listaHuevos[2].elemento, Imagen(2));

		Jugador.Ejecutar("click Canvas/boton_config");
		Assert.Equal(1, Clics);
		Jugador.Ejecutar("frames 2");
		Assert.Equal("config", Application.loadedLevelName);
		// The settings' own fade clears the screen, and the scene stays until save.
		Jugador.Ejecutar("frames 90");
		Assert.Equal(0f, Host.Find("Canvas/fader").GetComponent<Image>().color.a);
		Jugador.Ejecutar("slide Canvas/fxFader -30");
		Jugador.Ejecutar("slide Canvas/musicFader -50");
		Jugador.Ejecutar("type Canvas/nickInput Ana Mar!a");
		// The mixer levels follow the sliders at once, before anything is saved.
		Assert.True(controlSonido.sonido.mixer.GetFloat("levelfx", out float fx) && fx == -30);
		Assert.True(controlSonido.sonido.mixer.GetFloat("levelmusica", out float musica) && musica == -50);
		Assert.Equal(-50, controlJuegoJT.listaConfig[0].GetMusic());
		Assert.Contains("QualitySettings.SetQualityLevel 3", Salida("slide Canvas/qualityFader 3"));
		// Restore puts fx back to 0 and the nick field back to its default text.
		Jugador.Ejecutar("click Canvas/boton_restaurar");
		Assert.Equal(0, controlJuegoJT.listaConfig[0].GetFx());
		Assert.Equal("nick", Host.Find("Canvas/nickInput/Text").GetComponent<Text>().text);
		Jugador.Ejecutar("slide Canvas/fxFader -10");
		Jugador.Ejecutar("type Canvas/nickInput Ana Mar!a");
		Jugador.Ejecutar("click Canvas/boton_save");
		Assert.Equal(1, Clics);
		Jugador.Ejecutar("frames 2");
		Assert.Equal("catalogo", Application.loadedLevelName);
		// Sanitize turns the space and the '!' each into X: "Ana Mar!a" becomes "AnaXMarXa".
		Assert.Equal("AnaXMarXa", controlJuegoJT.listaConfig[0].GetAlias());
		Assert.Equal(-10, controlJuegoJT.listaConfig[0].GetFx());
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(0, "fuego", true)]
	[InlineData(1, "hielo", false)]
	[InlineData(2, "agua", true)]
	[InlineData(3, "rayo", false)]
	public void UnHuevoTerminadoCambiaSuBotonPorElDeSuDragon(int huevo, string elemento, bool terminado)
	{
		HastaCatalogo();
		if (terminado) controlJuegoJT.listaHuevos[huevo].numPulsaciones = 0;
		// Setting 5 first means the later assertion can only pass if the click itself stored the
		// egg's index.
		controlJuegoJT.ultimoHuevoSeleccionado = 5;
		Reabrir();
		Button egg = Boton("boton_huevo_" + elemento), dragon = Boton("boton_dragon_" + elemento);
		Assert.Equal(!terminado, egg.interactable);
		Assert.Equal(terminado, dragon.interactable);
		Assert.Equal(terminado ? "huevo_" + elemento + "_finalizado" : null, egg.image.overrideSprite?.name);
		Assert.Equal(terminado ? "dragon_" + elemento + "_finalizado" : null, dragon.image.overrideSprite?.name);
		Jugador.Ejecutar("click Canvas/boton_" + (terminado ? "dragon_" : "huevo_") + elemento);
		Assert.Equal(huevo, controlJuegoJT.ultimoHuevoSeleccionado);
		Assert.Equal(1, Clics);
		Host.Frames(1);
		// With the starting settings a dragon leads to config rather than mascota, which the next
		// test ties to the alias.
		Assert.Equal(terminado ? "config" : "huevo", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("", "config")]
	[InlineData("nick", "config")]
	[InlineData("Nick", "config")]
	[InlineData("nicky", "mascota")]
	public void UnDragonVaALaMascotaSoloConAlias(string alias, string escena)
	{
		HastaCatalogo();
		controlJuegoJT.listaConfig[0] = new tipoConfig(0, 0, alias);
		// Egg 3 is rayo; with zero taps left its dragon button is the active one.
		controlJuegoJT.listaHuevos[3].numPulsaciones = 0;
		Reabrir();
		Jugador.Ejecutar("click Canvas/boton_dragon_rayo");
		Host.Frames(1);
		// An empty alias, "nick" or "Nick" all send the player to config; only another alias, such
		// as "nicky", opens the mascota scene.
		Assert.Equal(escena, Application.loadedLevelName);
	}

	[Fact]
	public void LosAjustesAbrenSinConfigGuardada()
	{
		// With no saved settings at all, the config scene must still start without script errors.
		controlJuegoJT.listaConfig.Clear();
		Host.LoadScene("config");
		Host.Frames(1);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("boton_config", "config")]
	[InlineData("boton_hiscore", "hiscore")]
	public void LosBotonesDeAjustesYPuntuacionesGuardanYCambianDeEscena(string boton, string escena)
	{
		HastaCatalogo();
		controlJuegoJT.listaHuevos[1].numPulsaciones = 77;
		Reabrir();
		Jugador.Ejecutar("click Canvas/" + boton);
		Host.Frames(1);
		Assert.Equal(escena, Application.loadedLevelName);
		// The data are rebuilt with newGame and read back with loadPlayerPrefs, so the 77 must
		// come back from what the button saved.
		partidaGuardadaJT.newGame();
		partidaGuardadaJT.loadPlayerPrefs();
		Assert.Equal(77, controlJuegoJT.listaHuevos[1].numPulsaciones);
	}

	/// <summary>
	/// With soloLetras true, every character that is not a letter or digit is replaced ("a-b_1"
	/// gives "a*b*1", and 'í' counts as a letter). With false, the tab is replaced but the space
	/// and '!' are kept. Null gives "".
	/// </summary>
	[Theory]
	[InlineData("Ana María", 'X', true, "AnaXMaría")]
	[InlineData("a-b_1", '*', true, "a*b*1")]
	[InlineData("a\tb !", '_', false, "a_b !")]
	[InlineData(null, 'X', true, "")]
	public void SanitizeCambiaLoQueNoEsLetraNiCifra(string texto, char cambio, bool soloLetras, string limpio)
	{
		Assert.Equal(limpio, controlJuegoJT.Sanitize(texto, cambio, soloLetras));
	}

	[Theory]
	[InlineData(0, "hielo", "agua", "rayo")]
	[InlineData(1, "fuego", "agua", "rayo")]
	[InlineData(2, "fuego", "hielo", "rayo")]
	public void BorrarElHuevoDeUnHuecoRellenaHastaCuatro(int hueco, string a, string b, string c)
	{
		HastaCatalogo();
		Jugador.Ejecutar("frames 2");
		Jugador.Ejecutar("click Canvas/boton" + hueco);
		Jugador.Ejecutar("click Canvas/boton_eliminar");
		Assert.Equal(new[] { a, b, c, "new" }, controlJuegoJT.listaHuevos.Select(h => h.elemento));
		Assert.Equal(new[] { "huevo_" + a, "huevo_" + b, "huevo_" + c }, new[] { Imagen(0), Imagen(1), Imagen(2) });
	}
}
