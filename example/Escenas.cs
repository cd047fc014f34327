using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The scenes and prefabs that the editor would hold, built in code: each builder creates the objects of its scene and
// wires their fields and events as the editor would. Missing art is a blank placeholder (a named Sprite or Texture).
public static partial class Escenas
{
	public static void Registrar()
	{
		RegistrarInicio();
		RegistrarHuevo();
		RegistrarMascota();
	}

	public static GameObject Objeto(string nombre, Transform padre = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(nombre);
		if (padre != null) go.transform.SetParent(padre, false);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// The root "Canvas" of a scene; UI positions are screen pixels.
	public static Transform Lienzo()
	{
		var go = Objeto("Canvas");
		go.AddComponent<Canvas>();
		return go.transform;
	}

	public static Image Imagen(string nombre, Transform padre, float x = 360, float y = 640)
	{
		var img = Objeto(nombre, padre, x, y).AddComponent<Image>();
		img.sprite = new Sprite { name = nombre };
		return img;
	}

	public static Button Boton(string nombre, Transform padre, float x, float y, UnityAction accion = null)
	{
		var boton = Imagen(nombre, padre, x, y).gameObject.AddComponent<Button>();
		if (accion != null) boton.onClick.AddListener(accion);
		return boton;
	}

	public static Text Texto(string nombre, Transform padre, string texto, float x = 360, float y = 640)
	{
		var t = Objeto(nombre, padre, x, y).AddComponent<Text>();
		t.text = texto;
		return t;
	}

	public static Camera Camara(Transform padre, float x, float y, float z)
	{
		var cam = Objeto("Main Camera", padre, x, y, z).AddComponent<Camera>();
		cam.gameObject.AddComponent<ANDROIDCB>();
		return cam;
	}

	// The per-scene "sonidos" object: n clips, played by index.
	public static sonidos Sonidos(Transform padre, int n)
	{
		var go = Objeto("sonidos", padre);
		for (int i = 0; i < n; i++) go.AddComponent<AudioSource>();
		return go.AddComponent<sonidos>();
	}

	public static Sprite Arte(string nombre) => new Sprite { name = nombre };
}
