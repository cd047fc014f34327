using System.Collections.Generic;
using UnityEngine;

// The pet scene "mascota" (root "4" and its "Canvas") and the food prefabs that its spawner drops, as the editor holds
// them: the dragon follows the Bezier loop "BezierCurve3" until a food lands, flies to it, bites and eats it.
public static partial class Escenas
{
	static void RegistrarMascota()
	{
		foreach (string comida in new[] { "Cake", "Donuts", "HamEgg", "Burger" })
			Host.RegisterPrefab(comida, () => Comida(comida));
		Host.RegisterScene("mascota", Mascota);
	}

	// A food: a small solid box that falls under gravity until it lands, then waits to be eaten.
	static GameObject Comida(string nombre)
	{
		var go = Objeto(nombre);
		go.transform.localScale = Vector3.one * 0.5f;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<foodCollider>();
		return go;
	}

	static void Mascota()
	{
		Transform raiz = Objeto("4").transform;
		var suelo = Objeto("suelo", raiz, 0, -0.5f, 0);
		suelo.transform.localScale = new Vector3(40, 1, 40);
		suelo.AddComponent<BoxCollider>();
		Camera cam = Camara(raiz, 0, 8, -16);
		cam.transform.LookAt(new Vector3(0, 1, 0));
		sonidos sonido = Sonidos(raiz, 5);
		var spawner = Objeto("foodSpawner", raiz).AddComponent<foodSpawn>();
		spawner.listaComida = new List<GameObject>();
		Objeto("controlFood", raiz).AddComponent<controlFood>();
		Objeto("controlVida", raiz).AddComponent<controlVidaEnergy>();
		var exclamacion = Objeto("exclamation", raiz, 0, 6, 0);
		exclamacion.AddComponent<MeshRenderer>();
		exclamacion.AddComponent<exclamationLook>();
		GameObject camino = Objeto("pathSwitcher", raiz);
		Curva("BezierCurve3", raiz, 8, 5, 3);

		// The dragon, its eyes material and the trigger box around it ("micro_dragon") that food touches.
		var dragon = Objeto("micro_dragon_prefab", raiz);
		var boca = Objeto("micro_dragon", dragon.transform).AddComponent<BoxCollider>();
		boca.isTrigger = true;
		dragon.transform.position = new Vector3(5, 3, 0);
		dragon.AddComponent<Animator>();
		var ojos = new Material { name = "ojos_dragon" };
		dragon.AddComponent<MeshRenderer>().material = ojos;
		var anim = dragon.AddComponent<controlAnimDragon>();
		anim.sonido = sonido;
		anim.ojosMat = ojos;
		var vuelo = dragon.AddComponent<SphereDistance>();
		vuelo.dragon = dragon;
		vuelo.DistanceAhead = 0.5f;
		vuelo.TimeAhead = 0.1f;
		vuelo.pathSwitch = camino;

		Transform lienzo = Lienzo();
		Texto("puntuacionTXT", lienzo, "0", 360, 1220);
		Boton("boton_cake", lienzo, 90, 80, spawner.spawnCake);
		Boton("boton_donut", lienzo, 270, 80, spawner.spawnDonut);
		Boton("boton_burger", lienzo, 450, 80, spawner.spawnBurger);
		Boton("boton_hamegg", lienzo, 630, 80, spawner.spawnEggBurger);
		cam.GetComponent<ANDROIDCB>().rotationTXT = Texto("rotationTXT", lienzo, "Gira el movil", 360, 640).gameObject;
	}

	// A closed Bezier curve (BezierCurveManager) of n waypoints on a circle of radius r at height y; each waypoint holds
	// its Left and Right control points along the tangent, at the length that makes the curve a round loop.
	public static GameObject Curva(string nombre, Transform padre, int n, float r, float y)
	{
		var curva = Objeto(nombre, padre);
		curva.AddComponent<BezierCurveManager>().DrawControlPoints = true;
		float k = r * 4f / 3f * Mathf.Tan(Mathf.PI / (2 * n));
		for (int i = 0; i < n; i++)
		{
			float a = 2 * Mathf.PI * i / n;
			Vector3 p = new Vector3(r * Mathf.Cos(a), y, r * Mathf.Sin(a)), t = new Vector3(-Mathf.Sin(a), 0, Mathf.Cos(a)) * k;
			var punto = Objeto("waypoint" + i, curva.transform, p.x, p.y, p.z);
			punto.AddComponent<BezierWaypoint>();
			Vector3 l = p - t, d = p + t;
			Objeto("left", punto.transform, l.x, l.y, l.z).AddComponent<BezierControlPoint>().side = BezierControlPointSide.Left;
			Objeto("right", punto.transform, d.x, d.y, d.z).AddComponent<BezierControlPoint>().side = BezierControlPointSide.Right;
		}
		return curva;
	}
}
