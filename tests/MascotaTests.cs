using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The pet scene (food, flight, life and score), and the Bezier followers and the editor's mirroring.
public class MascotaTests : Comun
{
	static Transform Dragon => GameObject.Find("micro_dragon_prefab").transform;
	static foodSpawn Comedero => GameObject.Find("foodSpawner").GetComponent<foodSpawn>();
	static tipoHuevo Huevo => controlJuegoJT.listaHuevos[0];

	// A save with the alias set and the first egg hatched at that life; its dragon button in the catalogue.
	static void HastaMascota(int vida = 50)
	{
		UnityEngine.Random.InitState(7);
		partidaGuardadaJT.newGame();
		controlJuegoJT.listaConfig[0].setAlias("Ana");
		Huevo.numPulsaciones = 0;
		Huevo.vida = vida;
		partidaGuardadaJT.savePlayerPrefs();
		HastaCatalogo();
		Host.Frames(2);
		Jugador.Ejecutar("click Canvas/boton_dragon_fuego");
		HastaEscena("mascota");
		Host.Frames(2);
	}

	// Frames until the condition holds, at most the given seconds; the life just before the last frame.
	static int Hasta(Func<bool> condicion, float segundos = 20)
	{
		int vida = Huevo.vida;
		for (int i = 0; i < segundos * 30 && !condicion(); i++) { vida = Huevo.vida; Host.Frames(1); }
		return vida;
	}

	// A cake falls, lands, the dragon bites and eats it; life, score and stock are saved.
	[Fact]
	public void LaTartaCaeYElDragonSeLaCome()
	{
		HastaMascota();
		Jugador.Ejecutar("click Canvas/boton_cake");
		Host.Frames(1);
		GameObject tarta = Comedero.listaComida[0];
		Assert.Equal("Cake(Clone)", tarta.name);
		Hasta(() => tarta.GetComponent<foodCollider>().getIsReady());
		Assert.Equal(0.25f, tarta.transform.position.y, 3);
		Assert.True(GameObject.Find("exclamation").GetComponent<Renderer>().enabled);
		Hasta(() => Dragon.GetComponent<Animator>().triggers.Contains("atacar"));
		Assert.InRange(Vector3.Distance(Dragon.position, tarta.transform.position), 2.5f, 3f);
		Assert.True(GameObject.Find("sonidos").GetComponents<AudioSource>()[3].playCount > 0);
		Material ojos = Dragon.GetComponent<Renderer>().material;
		Vector2 ojosAntes = ojos.GetTextureOffset("_MainTex");
		int vida = Hasta(() => !tarta);
		Assert.False(tarta);
		Assert.Equal(vida + 2, Huevo.vida);
		Assert.Equal(2, Huevo.puntuacion);
		Host.Frames(2);
		Transform texto = GameObject.Find("Canvas/puntuacionTXT").transform;
		Assert.Equal("2", texto.GetComponent<Text>().text);
		Assert.True(texto.localScale.y > 1.05f);
		Assert.NotEqual(ojosAntes, ojos.GetTextureOffset("_MainTex"));
		Assert.False(GameObject.Find("exclamation").GetComponent<Renderer>().enabled);
		controlJuegoJT.control.changeToLevel(1, 4);
		HastaEscena("catalogo");
		partidaGuardadaJT.loadPlayerPrefs();
		Assert.Equal(4, controlJuegoJT.listaFood[0].cake);
		Assert.Equal(2, Huevo.puntuacion);
		Assert.Empty(Host.errors);
	}

	// The dragon follows the loop, leaves it for the landed food and comes back to where it left, then goes on.
	[Fact]
	public void ElDragonDejaElCaminoYVuelveDondeLoDejo()
	{
		HastaMascota();
		Host.Frames(60);
		Func<float> radio = () => new Vector2(Dragon.position.x, Dragon.position.z).magnitude;
		Assert.InRange(radio(), 4.5f, 5.5f);
		Jugador.Ejecutar("click Canvas/boton_donut");
		Host.Frames(1);
		var comida = Comedero.listaComida[0].GetComponent<foodCollider>();
		Vector3 salida = Dragon.position;
		for (int i = 0; i < 300 && !comida.getIsReady(); i++) { salida = Dragon.position; Host.Frames(1); }
		Assert.Equal(3f, salida.y, 0);
		Hasta(() => !comida);
		Assert.True(Dragon.position.y < 1.5f);
		Hasta(() => Dragon.position == salida, 10);
		Assert.Equal(salida, Dragon.position);
		Host.Frames(15);
		Assert.InRange(radio(), 4.5f, 5.5f);
		Assert.InRange(Vector3.Distance(salida, Dragon.position), 0.5f, 4f);
	}

	// Each food adds its life (capped at 100) and score; nothing is eaten at 0 life.
	[Theory]
	[InlineData("boton_donut", 50, 4)]
	[InlineData("boton_hamegg", 50, 8)]
	[InlineData("boton_burger", 95, 10)]
	[InlineData("boton_cake", 0, 0)]
	public void CadaComidaDaSuVidaYPuntos(string boton, int vida, int puntos)
	{
		HastaMascota(vida);
		Jugador.Ejecutar("click Canvas/" + boton);
		Host.Frames(1);
		GameObject comida = Comedero.listaComida[0];
		int antes = Hasta(() => !comida);
		Assert.Equal(puntos == 0, (bool)comida);
		Assert.Equal(Math.Min(100, antes + puntos), Huevo.vida);
		Assert.Equal(puntos, Huevo.puntuacion);
	}

	[Fact]
	public void SinExistenciasElBotonNoSueltaNada()
	{
		HastaMascota();
		controlJuegoJT.listaFood[0].cake = 1;
		Jugador.Ejecutar("click Canvas/boton_cake");
		Jugador.Ejecutar("click Canvas/boton_cake");
		Host.Frames(2);
		Assert.Single(Comedero.listaComida);
		Assert.Equal(0, controlJuegoJT.listaFood[0].cake);
	}

	[Fact]
	public void SoloSeComeLaComidaMasNueva()
	{
		HastaMascota();
		Jugador.Ejecutar("click Canvas/boton_cake");
		Host.Frames(1);
		Jugador.Ejecutar("click Canvas/boton_burger");
		Host.Frames(1);
		GameObject tarta = Comedero.listaComida[0], hamburguesa = Comedero.listaComida[1];
		Hasta(() => !hamburguesa);
		Assert.True(tarta && !hamburguesa);
		Assert.Equal(10, Huevo.puntuacion);
		Hasta(() => !tarta);
		Assert.Equal(12, Huevo.puntuacion);
	}

	// Balls following "BezierCurve" by time, and a dragon going to its food while facing the followed ball.
	[Fact]
	public void LasBolasSiguenLaCurvaYElDragonVaASuComida()
	{
		Host.RegisterScene("bezier", () =>
		{
			Escenas.Curva("BezierCurve", null, 4, 5, 3);
			Escenas.Objeto("bola").AddComponent<Sphere>().TimeAhead = 0.5f;
			Escenas.Objeto("rapida").AddComponent<FastSphere>().TimeAhead = 1f;
			var buscador = Escenas.Objeto("buscador").AddComponent<posFinder>();
			buscador.transDragon = Escenas.Objeto("dragon", null, 0, 3, -10).transform;
			buscador.transComida = Escenas.Objeto("comida", null, 0, 0, 10).transform;
			buscador.transBolaSeguida = GameObject.Find("bola").transform;
		});
		Host.LoadScene("bezier");
		Host.Frames(30);
		var curva = GameObject.Find("BezierCurve").GetComponent<BezierCurveManager>();
		Transform bola = GameObject.Find("bola").transform, dragon = GameObject.Find("dragon").transform;
		Assert.Equal(curva.GetPositionAtTime(Time.time + 0.5f), bola.position);
		Assert.Equal(curva.GetPositionAtTime(Time.time * 5f + 1f), GameObject.Find("rapida").transform.position);
		Assert.Equal(3.5f, Vector3.Distance(dragon.position, new Vector3(0, 3, -10)), 3);
		Assert.Equal(new Vector3(0, -3, 20).magnitude - 3.5f, Vector3.Distance(dragon.position, new Vector3(0, 0, 10)), 3);
		Assert.True(Vector3.Distance(dragon.forward, (bola.position - dragon.position).normalized) < 1e-3f);
	}

	// A control point selected in the editor puts the other one of its waypoint opposite it.
	[Theory]
	[InlineData("left", "right")]
	[InlineData("right", "left")]
	public void ElPuntoElegidoReflejaElOtro(string elegido, string otro)
	{
		Host.RegisterScene("bezier", () => Escenas.Curva("BezierCurve", null, 4, 5, 3));
		Host.LoadScene("bezier");
		Transform punto = GameObject.Find("BezierCurve/waypoint1").transform;
		punto.Find(elegido).position = punto.position + new Vector3(1, 2, -3);
		Host.DrawGizmos(punto.Find(elegido).gameObject);
		Assert.True(Vector3.Distance(punto.position - new Vector3(1, 2, -3), punto.Find(otro).position) < 1e-4f);
	}
}
