/*
 * Each test enters the egg scene from the catalogue through Entrar, which first sets every egg's
 * tap count, and then drives it with player commands (touch, tap, click, frames) or direct calls.
 * The tests check the selected egg's numPulsaciones, play counts on the sound sources, and objects
 * found by path. Hasta runs frames until a condition holds, bounded in game time, so timed events
 * such as the shatter, the bonus objects and the bonus buttons are awaited rather than counted to
 * the frame. The constructor also resets the controlButton and botonFbControl statics.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The egg scene (theme, taps, the shatter and the dragon), its bonus objects and its bonus buttons.
public class HuevoTests : Comun, IDisposable
{
	// Game statics as a fresh start of the app has them.
	public HuevoTests()
	{
		controlButton.mustStop = false;
		botonFbControl.clickado = false;
	}

	// No script may have thrown during the test.
	void IDisposable.Dispose()
	{
		var errores = Host.errors.Select(e => e.Message).ToList();
		Dispose();
		Assert.Empty(errores);
	}

	/// <summary>
	/// The egg whose index the catalogue click stored.
	/// </summary>
	static tipoHuevo Huevo => controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado];
	/// <summary>
	/// Play count of the clip-th AudioSource on the sounds object; in these tests 1 is the tap, 0
	/// the idle tremble, 2 the back button and 3 the bomb.
	/// </summary>
	static int Sonado(int clip) => Host.Find("3/controladores/sonidos").GetComponents<AudioSource>()[clip].playCount;
	static bool Hay(string ruta) => Host.Find(ruta) != null;

	static void Hasta(Func<bool> condicion, float segundos)
	{
		// Runs at most segundos / frameTime frames, then checks once more so that a timeout fails
		// the test.
		for (int i = 0; i < segundos / Host.frameTime && !condicion(); i++) Host.Frames(1);
		Assert.True(condicion());
	}

	// Through the catalogue's egg button into the egg scene, every egg with that many taps; its Start has not run yet.
	static void Entrar(int pulsaciones, string elemento = "fuego")
	{
		HastaCatalogo();
		foreach (tipoHuevo h in controlJuegoJT.listaHuevos) h.numPulsaciones = pulsaciones;
		Jugador.Ejecutar("frames 1");
		Jugador.Ejecutar("click Canvas/boton_huevo_" + elemento);
		HastaEscena("huevo");
	}

	static GameObject Soltar(string prefab, float y)
	{
		var go = (GameObject)GameObject.Instantiate(Resources.Load(prefab));
		go.transform.position = new Vector3(0.6f, y, 0);
		return go;
	}

	[Fact]
	public void TocarHastaQueNaceElDragon()
	{
		Entrar(3);
		DateTime antes = DateTime.Now;
		// Three touches take the count from 3 to 0, each one playing the tap sound.
		Jugador.Ejecutar("touch 200 600 3");
		Assert.Equal(0, Huevo.numPulsaciones);
		Assert.Equal(3, Sonado(1));
		Hasta(() => Hay("Triangle 0"), 5);
		// The shatter makes exactly eight triangles, numbered 0 to 7, and runs the game at half
		// speed.
		Assert.True(Hay("Triangle 7") && !Hay("Triangle 8"));
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(Hay("Canvas/boton_atras") || Hay("Canvas/AdButton(Clone)"));
		partidaGuardadaJT.loadPlayerPrefs();
		// The finished egg is saved at once, stamped with a creation time no earlier than the
		// touch.
		Assert.True(Huevo.numPulsaciones == 0 && Huevo.creado >= antes);
		Jugador.Ejecutar("frames 100");
		Assert.False(Hay("Triangle 0") || Hay("3/huevo"));
		Assert.True(Host.Find("3/dragon").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		HastaEscena("catalogo", 15);
		Assert.StartsWith("egg 0: fuego - 0 - " + Huevo.creado + " - ", Salida("eggs"));
	}

	[Fact]
	public void EstrellasBombasYCofres()
	{
		// 1000 taps keep the egg from hatching, so the bonus objects keep coming.
		Entrar(1000);
		Hasta(() => Hay("estrella(Clone)") || Hay("bomba(Clone)"), 21);
		Jugador.Ejecutar("frames 100");
		Assert.False(Hay("estrella(Clone)") || Hay("bomba(Clone)"));
		GameObject bomba = Soltar("bomba", 0.3f), estrella = Soltar("estrella", -0.3f);
		Jugador.Ejecutar("tap bomba(Clone)");
		// A bomb tap counts as one tap and adds 200: 1000 - 1 + 200 = 1199.
		Assert.Equal(1000 - 1 + 200, Huevo.numPulsaciones);
		Assert.Equal("+200", GameObject.Find("bonusBomb(Clone)").GetComponent<Text>().text);
		Assert.Equal(1, Sonado(3));
		Jugador.Ejecutar("tap estrella(Clone)");
		// A star tap removes one tap and 200 more: 1199 - 1 - 200 = 998.
		Assert.Equal(1199 - 1 - 200, Huevo.numPulsaciones);
		Assert.Equal("-200", GameObject.Find("bonusStar").GetComponent<Text>().text);
		// The implicit bool is false for destroyed objects, so this checks that both taps
		// destroyed their objects.
		Assert.False(bomba || estrella);

		var cofre = new GameObject("cofre");
		cofre.transform.position = new Vector3(0.6f, 0, 0);
		cofre.transform.localScale = Vector3.one * 0.3f;
		cofre.AddComponent<Animator>();
		cofre.AddComponent<BoxCollider>();
		cofre.AddComponent<cofreController>();
		Jugador.Ejecutar("tap cofre");
		Assert.Contains("abrire", cofre.GetComponent<Animator>().triggers);
		bomba = Soltar("bomba", 0.3f);
		estrella = Soltar("estrella", -0.3f);
		// After the chest opens, dropped bombs and stars still exist 80 frames later but are gone
		// by frame 100, while the chest itself stays.
		Jugador.Ejecutar("frames 80");
		Assert.True(bomba && estrella);
		Jugador.Ejecutar("frames 20");
		Assert.False(bomba || estrella);
		Assert.True(cofre);
	}

	[Fact]
	public void AnuncioTwitterYFacebook()
	{
		Entrar(100000);
		Jugador.Ejecutar("frames 1");
		Jugador.Ejecutar("click Canvas/AdButton(Clone)");
		// The ad button takes 30000 taps off: 100000 becomes 70000.
		Assert.Equal(70000, Huevo.numPulsaciones);
		Hasta(() => Hay("Canvas/TwButton(Clone)"), 12);
		Hasta(() => Hay("Canvas/FbButton(Clone)"), 12);
		Jugador.Ejecutar("frames 30");
		Jugador.Ejecutar("click Canvas/FbButton(Clone)");
		Jugador.Ejecutar("click Canvas/FbButton(Clone)");
		Transform canvas = Host.Find("Canvas").transform;
		Assert.Equal("boton_atras_fb", canvas.GetChild(canvas.childCount - 1).name);
		// The second Facebook click adds no second controller, and the back button it brings is
		// the canvas's last child.
		Assert.Single(canvas.Cast<Transform>(), t => t.name == "FBController(Clone)");
		Jugador.Ejecutar("frames 450");
		Assert.True(Hay("Canvas/FbButton(Clone)"));
		// The next visit brings the whole cycle again.
		Jugador.Ejecutar("click Canvas/boton_atras");
		HastaEscena("catalogo", 2);
		Jugador.Ejecutar("frames 1");
		Jugador.Ejecutar("click Canvas/boton_huevo_fuego");
		HastaEscena("huevo");
		foreach (string boton in new[] { "AdButton", "TwButton", "FbButton" }) Hasta(() => Hay("Canvas/" + boton + "(Clone)"), 12);
	}

	[Theory]
	[InlineData(100, 1)]
	[InlineData(620, -1)]
	public void ElToqueEmpujaHaciaSuLado(float x, int lado)
	{
		Entrar(10);
		Jugador.Ejecutar("frames 1");
		Jugador.Ejecutar("touch " + x + " 640");
		Assert.Equal(9, Huevo.numPulsaciones);
		// A touch on the left (x 100) turns the egg's forward vector to +x, and one on the right
		// (x 620) turns it to -x.
		Assert.Equal(lado, Math.Sign(Host.Find("3/huevo").transform.forward.x));
		Assert.Equal(1, Sonado(1));
		Assert.True(controlClickEffect.myRenderer.enabled);
		Jugador.Ejecutar("frames 5");
		Assert.False(controlClickEffect.myRenderer.enabled);
	}

	[Fact]
	public void QuietoTiemblaYAtrasVuelveAlCatalogo()
	{
		Entrar(10);
		Jugador.Ejecutar("frames 140");
		// 140 frames without a touch make the egg tremble once, with clip 0.
		Assert.Equal(1, Sonado(0));
		Jugador.Ejecutar("click Canvas/boton_atras");
		Assert.Equal(1, Sonado(2));
		HastaEscena("catalogo", 1);
		Assert.Equal(10, Huevo.numPulsaciones);
	}

	[Fact]
	public void BajoCeroSeQuedaEnCeroYSeVanLosBotones()
	{
		Entrar(10);
		Jugador.Ejecutar("frames 1");
		Jugador.Ejecutar("click Canvas/AdButton(Clone)");
		Jugador.Ejecutar("frames 1");
		// 10 taps minus the ad's 30000 stop at 0 rather than going negative.
		Assert.Equal(0, Huevo.numPulsaciones);
		Assert.False(Hay("Canvas/AdButton(Clone)") || Hay("Canvas/boton_atras") || Hay("3/controladores/controlButton"));
		// The bonus controller's component is removed while its object stays.
		Assert.Null(Host.Find("3/controladores/bonusController").GetComponent<bonusController>());
	}

	[Theory]
	[InlineData(1, -30000)]
	[InlineData(2, -15000)]
	[InlineData(3, -20000)]
	public void BonusSegunElBoton(int boton, int bonus)
	{
		Entrar(100000);
		Jugador.Ejecutar("frames 1");
		// Calls the bonus directly: button 1 gives -30000, 2 gives -15000 and 3 gives -20000.
		controlButton.buttonsNumber = boton;
		controlButton.applyBonus();
		Assert.Equal(100000 + bonus, Huevo.numPulsaciones);
	}

	[Fact]
	public void BotonesPorTurnoDiezSegundosCadaUno()
	{
		Entrar(100000);
		// The buttons come in turn and the cycle starts again with the ad; each must appear within
		// one second of the last one leaving, sit at the screen's centre after 285 frames and be
		// gone within two seconds more.
		foreach (string boton in new[] { "AdButton", "TwButton", "FbButton", "AdButton" })
		{
			string ruta = "Canvas/" + boton + "(Clone)";
			Hasta(() => Hay(ruta), 1);
			Jugador.Ejecutar("frames 285");
			Assert.Equal(Screen.width / 2, Host.Find(ruta).transform.position.x, 1);
			Hasta(() => !Hay(ruta), 2);
		}
	}

	[Theory]
	[InlineData("fuego", "Fuego")]
	[InlineData("hielo", "Hielo")]
	[InlineData("agua", "Agua")]
	[InlineData("rayo", "Rayo")]
	public void TemaYParticulasPorElemento(string elemento, string campo)
	{
		Entrar(1, elemento);
		Jugador.Ejecutar("frames 1");
		Assert.Equal("huevo_" + elemento, Host.Find("3/huevo").GetComponent<Renderer>().material.name);
		Assert.Equal("fondo_" + elemento, Host.Find("3/fondo").GetComponent<Renderer>().material.GetTexture(0).name);
		Assert.True(Host.Find("3/bloque_" + elemento + "/particulas_" + elemento).activeSelf);
		var split = Host.Find("3/huevo").GetComponent<SplitMeshIntoTriangles>();
		// Reflection collects every field of SplitMeshIntoTriangles whose name starts with
		// "Particulas" plus the element, so that each of the element's systems can be checked
		// after the shatter.
		var sistemas = typeof(SplitMeshIntoTriangles).GetFields().Where(f => f.Name.StartsWith("Particulas" + campo)).Select(f => (ParticleSystem)f.GetValue(split)).ToList();
		Jugador.Ejecutar("touch 200 600");
		Hasta(() => Hay("Triangle 0"), 5);
		Assert.All(sistemas, s => Assert.True(s.isStopped));
	}

	[Fact]
	public void UnElementoDesconocidoDejaElHuevoEntero()
	{
		Entrar(1);
		// An element the scene does not know: the count still drops to 0, but the egg stays whole,
		// no dragon shows and the scene does not change.
		Huevo.elemento = "piedra";
		Jugador.Ejecutar("touch 200 600");
		Jugador.Ejecutar("frames 450");
		Assert.Equal(0, Huevo.numPulsaciones);
		Assert.True(Host.Find("3/huevo").GetComponent<Renderer>().enabled);
		Assert.False(Hay("Triangle 0") || Host.Find("3/dragon").activeSelf);
		Assert.Equal("huevo", Application.loadedLevelName);
	}
}
