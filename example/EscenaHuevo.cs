using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The egg scene ("huevo", root object "3") and the prefabs it loads: the bonus objects (estrella, bomba) and the bonus
// buttons (AdButton, TwButton, FbButton) with the Facebook SDK's FBController, built and wired as the editor would hold them.
public static partial class Escenas
{
	static void RegistrarHuevo()
	{
		Host.RegisterScene("huevo", EscenaHuevo);
		Host.RegisterPrefab("estrella", () => ObjetoBonus<pyramidController>("estrella"));
		Host.RegisterPrefab("bomba", () =>
		{
			var bomba = ObjetoBonus<bombController>("bomba");
			// The bonus text is a prefab of its own: a text that mostrarBonus clones onto the canvas.
			bomba.GetComponent<bombController>().bonusBomb = Texto("bonusBomb", null, "").gameObject;
			return bomba;
		});
		// The bonus buttons come in from the left of the screen; their events are method groups so that they follow the clone.
		Host.RegisterPrefab("AdButton", () =>
		{
			var boton = Boton("AdButton", null, -200, 1000);
			boton.onClick.AddListener(boton.gameObject.AddComponent<UnityAdsOnLoad>().mostrarAnuncio);
			return boton.gameObject;
		});
		Host.RegisterPrefab("TwButton", () =>
		{
			var boton = Boton("TwButton", null, -200, 1000);
			boton.gameObject.AddComponent<botonTwControl>();
			return boton.gameObject;
		});
		Host.RegisterPrefab("FbButton", () =>
		{
			var boton = Boton("FbButton", null, -200, 1000);
			boton.onClick.AddListener(boton.gameObject.AddComponent<botonFbControl>().FBBoot);
			return boton.gameObject;
		});
		Host.RegisterPrefab("FBController", () => Objeto("FBController").AddComponent<FBController>().gameObject);
	}

	// A star or a bomb: a small box that orbits the egg and that a tap hits.
	static GameObject ObjetoBonus<T>(string nombre) where T : MonoBehaviour
	{
		var go = Objeto(nombre);
		go.transform.localScale = Vector3.one * 0.3f;
		go.AddComponent<MeshRenderer>().material = Mat(nombre);
		go.AddComponent<BoxCollider>();
		go.AddComponent<T>();
		return go;
	}

	static void EscenaHuevo()
	{
		Transform raiz = Objeto("3").transform, ctrl = Objeto("controladores", raiz).transform;
		var sonido = Sonidos(ctrl, 4);
		var bonus = Objeto("bonusController", ctrl).AddComponent<bonusController>();
		var botones = Objeto("controlButton", ctrl).AddComponent<controlButton>();
		var tema = Objeto("controlTema", ctrl).AddComponent<controlTema>();
		Camara(raiz, 0, 0, -3);
		Objeto("luz", raiz, 0, 3, -2).AddComponent<Light>();
		var fondo = Mat("fondo");
		Objeto("fondo", raiz, 0, 0, 4).AddComponent<MeshRenderer>().material = fondo;

		// The egg: a closed octahedron, one submesh; it shatters into one piece per triangle.
		var huevo = Objeto("huevo", raiz);
		huevo.AddComponent<MeshFilter>().mesh = Octaedro();
		var rendererHuevo = huevo.AddComponent<MeshRenderer>();
		rendererHuevo.material = Mat("huevo");
		var split = huevo.AddComponent<SplitMeshIntoTriangles>();

		// A block of theme particles per element; its objects wait inactive until controlTema turns them on.
		GameObject bFuego = Objeto("bloque_fuego", raiz), bHielo = Objeto("bloque_hielo", raiz), bAgua = Objeto("bloque_agua", raiz), bRayo = Objeto("bloque_rayo", raiz);
		List<ParticleSystem> f = new List<ParticleSystem>(), h = new List<ParticleSystem>(), a = new List<ParticleSystem>(), r = new List<ParticleSystem>();
		tema.particulasFuego = Particulas(bFuego.transform, "particulas_fuego", 5, f);
		tema.particulasFuegoEgg = Particulas(bFuego.transform, "particulas_fuego_huevo", 3, f);
		tema.particulasHielo = Particulas(bHielo.transform, "particulas_hielo", 3, h);
		tema.particulasAgua = Particulas(bAgua.transform, "particulas_agua", 1, a);
		tema.particulasAguaEgg = Particulas(bAgua.transform, "particulas_agua_huevo", 0, a);
		tema.particulasRayo = Particulas(bRayo.transform, "particulas_rayo", 1, r);
		tema.particulasRayoEgg = Particulas(bRayo.transform, "particulas_rayo_huevo", 0, r);
		tema.materialFondo = fondo;
		tema.fondoFuego = new Texture2D { name = "fondo_fuego" };
		tema.fondoHielo = new Texture2D { name = "fondo_hielo" };
		tema.fondoAgua = new Texture2D { name = "fondo_agua" };
		tema.fondoRayo = new Texture2D { name = "fondo_rayo" };
		tema.rendererEgg = rendererHuevo;
		tema.materialFuego = Mat("huevo_fuego");
		tema.materialHielo = Mat("huevo_hielo");
		tema.materialAgua = Mat("huevo_agua");
		tema.materialRayo = Mat("huevo_rayo");

		split.BloqueParticulasFuego = bFuego;
		split.BloqueParticulasHielo = bHielo;
		split.BloqueParticulasAgua = bAgua;
		split.BloqueParticulasRayo = bRayo;
		split.ParticulasFuego0 = f[0]; split.ParticulasFuego1 = f[1]; split.ParticulasFuego2 = f[2]; split.ParticulasFuego3 = f[3];
		split.ParticulasFuego4 = f[4]; split.ParticulasFuego5 = f[5]; split.ParticulasFuego6 = f[6]; split.ParticulasFuego7 = f[7];
		split.ParticulasHielo0 = h[0]; split.ParticulasHielo1 = h[1]; split.ParticulasHielo2 = h[2];
		split.ParticulasAgua0 = a[0];
		split.ParticulasRayo0 = r[0];
		split.destroyFxFuego = Particulas(raiz, "explosion_fuego", 1, new List<ParticleSystem>());
		split.destroyFxAgua = Particulas(raiz, "explosion_agua", 1, new List<ParticleSystem>());
		split.destroyFxRayoHielo = Particulas(raiz, "explosion_rayo_hielo", 1, new List<ParticleSystem>());

		// The tap effect, hidden by controlClickEffect; the dragon, hidden until the egg shatters.
		var toque = Objeto("clickEffect", raiz);
		toque.transform.localScale = Vector3.one * 0.2f;
		toque.AddComponent<MeshRenderer>().material = Mat("clickEffect");
		toque.AddComponent<controlClickEffect>();
		var dragon = Objeto("dragon", raiz, 0, 0.5f, 0);
		dragon.transform.localScale = Vector3.one * 0.1f;
		var ojos = Mat("ojos_dragon");
		dragon.AddComponent<MeshRenderer>().materials = new[] { Mat("dragon"), ojos };
		dragon.SetActive(false);

		var canvas = Lienzo();
		botones.miCanvas = canvas;
		var atras = Boton("boton_atras", canvas, 80, 1200);
		Boton("boton_atras_fb", canvas, 640, 1200);

		var control = Objeto("controlHuevo", ctrl).AddComponent<controlHuevo>();
		control.sonidos = sonido;
		control.bonusController = bonus;
		control.botonAtras = atras.gameObject;
		control.controlButton = botones.gameObject;
		control.eggObject = huevo;
		control.clickEffect = toque.transform;
		control.dragonObject = dragon;
		control.dragonTransform = dragon.transform;
		control.dragonEyesMat = ojos;
		split.controlHuevo = control.gameObject;
	}

	static Material Mat(string nombre) => new Material { name = nombre };

	// An inactive object holding n particle systems (one per child, short cycles).
	static GameObject Particulas(Transform padre, string nombre, int n, List<ParticleSystem> sistemas)
	{
		var go = Objeto(nombre, padre);
		for (int i = 0; i < n; i++)
		{
			var ps = Objeto(nombre + i, go.transform).AddComponent<ParticleSystem>();
			ps.duration = 1f + 0.5f * (i % 2);
			sistemas.Add(ps);
		}
		go.SetActive(false);
		return go;
	}

	static Mesh Octaedro()
	{
		Vector3[] v = { new Vector3(0, 0.7f, 0), new Vector3(0, -0.7f, 0), new Vector3(0.5f, 0, 0), new Vector3(0, 0, 0.5f), new Vector3(-0.5f, 0, 0), new Vector3(0, 0, -0.5f) };
		var normales = new Vector3[v.Length];
		var uv = new Vector2[v.Length];
		for (int i = 0; i < v.Length; i++)
		{
			normales[i] = v[i].normalized;
			uv[i] = new Vector2(v[i].x + 0.5f, v[i].y / 1.4f + 0.5f);
		}
		return new Mesh { name = "huevo", vertices = v, normals = normales, uv = uv, triangles = new[] { 0, 3, 2, 0, 4, 3, 0, 5, 4, 0, 2, 5, 1, 2, 3, 1, 3, 4, 1, 4, 5, 1, 5, 2 } };
	}
}
