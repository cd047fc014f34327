/*
 * Covers per-scene screen orientation and the escape key, the camera depth component, and the
 * Basics and Sequences tween demos. It also covers faderInOut, the sounds and the single
 * controlSonido, and how tipoHuevo and tipoPet sort and print. The tween and fade checks step a
 * fixed number of host frames and compare positions at those points.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Orientation, back key and camera depth; the DOTween demos, faderInOut, sounds and the data types.
public class VariosTests : Comun
{
	/// <summary>
	/// Tweens end near their targets rather than exactly on them, so a 0.01 distance counts as
	/// equal. On failure, both vectors are shown.
	/// </summary>
	static void Cerca(Vector3 esperado, Vector3 real) => Assert.True(Vector3.Distance(esperado, real) < 0.01f, esperado + " != " + real);

	[Fact]
	public void OrientacionPorEscenaYTeclaAtras()
	{
		HastaCatalogo();
		// The catalogue allows portrait only.
		Assert.False(Screen.autorotateToLandscapeLeft);
		Assert.True(Screen.autorotateToPortrait);
		controlJuegoJT.control.changeToLevel(4, 1);
		HastaEscena("mascota");
		Host.Frames(2);
		GameObject aviso = Host.Find("Canvas/rotationTXT");
		// The rotation notice hides only in LandscapeRight and shows again for LandscapeLeft.
		Assert.True(aviso.activeSelf);
		Jugador.Ejecutar("rotate LandscapeRight");
		Assert.False(aviso.activeSelf);
		Jugador.Ejecutar("rotate LandscapeLeft");
		Assert.True(aviso.activeSelf);
		Jugador.Ejecutar("rotate Portrait");
		// A portrait request leaves the orientation at LandscapeLeft in this scene.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Jugador.Ejecutar("key escape");
		Assert.True(Host.quitRequested);
	}

	/// <summary>
	/// Depth is added when the camera had none, and DepthNormals is left unchanged.
	/// </summary>
	[Theory]
	[InlineData(DepthTextureMode.None, DepthTextureMode.Depth)]
	[InlineData(DepthTextureMode.DepthNormals, DepthTextureMode.DepthNormals)]
	public void ProfundidadDeCamara(DepthTextureMode antes, DepthTextureMode despues)
	{
		var cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.depthTextureMode = antes;
		cam.gameObject.AddComponent<EnableCameraDepthInForward>();
		Host.Frames(1);
		Assert.Equal(despues, cam.depthTextureMode);
	}

	[Fact]
	public void BasicsVaYVuelve()
	{
		Transform a = new GameObject("cubeA").transform, b = new GameObject("cubeB").transform;
		b.position = new Vector3(1, 0, 0);
		var demo = new GameObject("demo").AddComponent<Basics>();
		demo.cubeA = a;
		demo.cubeB = b;
		// Both cubes move by the same offset (-2, 2, 0): a from the origin and b from (1, 0, 0) to
		// (-1, 2, 0). Then a returns, and later lies three quarters of the way out again.
		Host.Frames(31);
		Cerca(new Vector3(-2, 2, 0), a.position);
		Cerca(new Vector3(-1, 2, 0), b.position);
		Host.Frames(30);
		Cerca(Vector3.zero, a.position);
		Host.Frames(45);
		Cerca(new Vector3(-1.5f, 1.5f, 0), a.position);
	}

	[Fact]
	public void SequencesTerminaDondeEmpezo()
	{
		Transform t = new GameObject("target").transform;
		new GameObject("demo").AddComponent<Sequences>().target = t;
		// Mid-sequence the target is at (4, 2, 0), turned 135 degrees and squashed to 0.2 in y.
		// The sequence then ends back at the origin with unit scale and stays there.
		Host.Frames(61);
		Cerca(new Vector3(4, 2, 0), t.position);
		Assert.Equal(135f, t.eulerAngles.y, 1);
		Assert.Equal(0.2f, t.localScale.y, 2);
		Host.Frames(180);
		Cerca(Vector3.zero, t.position);
		Assert.Equal(1f, t.localScale.y, 2);
		Host.Frames(30);
		Cerca(Vector3.zero, t.position);
	}

	[Fact]
	public void FaderInOutAclaraYOscurece()
	{
		Image imagen = null;
		Host.RegisterScene("logo", () => imagen = new GameObject("fader").AddComponent<Image>());
		Host.LoadScene("logo");
		// Added after the scene loads, the fader starts black, clears and disables its image.
		// Later it names "entrada" as the next scene while covering, then clears again.
		imagen.gameObject.AddComponent<faderInOut>();
		Assert.Equal(Color.black, imagen.color);
		Host.Frames(30);
		Assert.Equal(Color.clear, imagen.color);
		Assert.False(imagen.enabled);
		Host.Frames(52);
		Assert.Equal("entrada", faderInOut.proximaEscena);
		Assert.True(imagen.enabled);
		Assert.InRange(imagen.color.a, 0.1f, 0.95f);
		Host.Frames(60);
		Assert.Equal(Color.clear, imagen.color);
		Assert.False(imagen.enabled);
	}

	[Fact]
	public void SonidosYUnSoloControlSonido()
	{
		HastaCatalogo();
		Host.Frames(1);
		controlSonido persistente = controlSonido.sonido;
		sonidos sonidos = GameObject.Find("sonidos").GetComponent<sonidos>();
		// The hiscore button plays only the first sound, once.
		Jugador.Ejecutar("click Canvas/boton_hiscore");
		Assert.Equal(1, sonidos.arraySonidos[0].playCount);
		Assert.Equal(0, sonidos.arraySonidos[1].playCount);
		// A second controlSonido destroys itself within a frame, and the static sonido still
		// points to the first.
		controlSonido duplicado = new GameObject("controlSonido").AddComponent<controlSonido>();
		Host.Frames(1);
		Assert.True(duplicado == null);
		Assert.Same(persistente, controlSonido.sonido);
	}

	[Fact]
	public void TiposDeDatos()
	{
		// Eggs sort by numPulsaciones ascending, and an egg with no element reports "new".
		// CompareTo(null) returns 1. Pets sort by their number, and null fields print as empty
		// between the separators.
		var huevos = new List<tipoHuevo> { new tipoHuevo("agua", 30), new tipoHuevo(null, 10), new tipoHuevo("rayo", 20) };
		huevos.Sort();
		Assert.Equal(new[] { 10, 20, 30 }, huevos.Select(h => h.numPulsaciones));
		Assert.Equal("new", huevos[0].getEggElement());
		Assert.Equal(1, huevos[1].CompareTo(null));
		Assert.StartsWith("agua - 30 - ", huevos[2].info());
		Assert.EndsWith(" - 100", huevos[2].info());
		var mascotas = new List<tipoPet> { new tipoPet("dragon", "fuego", "feliz", 9), new tipoPet("dragon", null, null, 3) };
		mascotas.Sort();
		Assert.Equal("dragon -  -  - 3", mascotas[0].info());
		Assert.Equal("new", mascotas[0].getPetElement());
		Assert.Equal("dragon - fuego - feliz - 9", mascotas[1].info());
		Assert.Equal(1, mascotas[0].CompareTo(null));
	}
}
