using UnityEngine;
using UnityEngine.UI;

// The start-up scenes (logo, entrada, loading), the catalogue with its egg slots, the settings and the empty scores
// scene, built as the editor would hold them.
public static partial class Escenas
{
	static void RegistrarInicio()
	{
		Host.RegisterScene("logo", () => Fundido("logo"));
		Host.RegisterScene("entrada", () =>
		{
			var canvas = Fundido("titulo");
			foreach (string n in new[] { "fondo", "huevo_fuego", "huevo_hielo", "huevo_agua", "huevo_rayo", "creditos" }) Imagen(n, canvas);
			// controlFader moves the fader to sibling index 7 once the title shows: the canvas holds 8 children.
			var escenas = Objeto("controlEscenas").AddComponent<controlEscenas>();
			Boton("boton_empezar", canvas, 360, 300, escenas.empezar);
		});
		Host.RegisterScene("loading", () =>
		{
			// controlSonido first: controlJuegoJT's Awake applies the saved levels through it.
			Objeto("controlSonido").AddComponent<controlSonido>().mixer = new UnityEngine.Audio.AudioMixer();
			Objeto("controlJuegoJT").AddComponent<controlJuegoJT>();
			Fundido("cargando");
		});
		Host.RegisterScene("catalogo", Catalogo);
		Host.RegisterScene("config", Config);
		Host.RegisterScene("hiscore", () => Camara(null, 0, 1, -10));
	}

	// Camera and a canvas whose first child is the full-screen black image that controlFader fades; returns the canvas.
	static Transform Fundido(string imagen)
	{
		Camara(null, 0, 1, -10);
		var canvas = Lienzo();
		var fader = Imagen("fader", canvas);
		fader.color = Color.black;
		fader.gameObject.AddComponent<controlFader>();
		Imagen(imagen, canvas);
		return canvas;
	}

	static void Catalogo()
	{
		Camara(null, 0, 1, -10);
		Sonidos(null, 4);
		var canvas = Lienzo();
		var control = Objeto("controlCatalogo");
		var cat = control.AddComponent<controlCatalogo>();
		var salir = control.AddComponent<salirjuego>();
		control.AddComponent<cambiaCajetines>();
		var crear = control.AddComponent<crearPartidaHuevo>();
		var eliminar = control.AddComponent<eliminaPartidaHuevo>();

		cat.boton_huevo_fuego = Boton("boton_huevo_fuego", canvas, 120, 1000, cat.cargarHuevoCero).gameObject;
		cat.boton_huevo_hielo = Boton("boton_huevo_hielo", canvas, 280, 1000, cat.cargarHuevoUno).gameObject;
		cat.boton_huevo_agua = Boton("boton_huevo_agua", canvas, 440, 1000, cat.cargarHuevoDos).gameObject;
		cat.boton_huevo_rayo = Boton("boton_huevo_rayo", canvas, 600, 1000, cat.cargarHuevoTres).gameObject;
		cat.boton_dragon_fuego = Boton("boton_dragon_fuego", canvas, 120, 800, cat.cargarHuevoCero).gameObject;
		cat.boton_dragon_hielo = Boton("boton_dragon_hielo", canvas, 280, 800, cat.cargarHuevoUno).gameObject;
		cat.boton_dragon_agua = Boton("boton_dragon_agua", canvas, 440, 800, cat.cargarHuevoDos).gameObject;
		cat.boton_dragon_rayo = Boton("boton_dragon_rayo", canvas, 600, 800, cat.cargarHuevoTres).gameObject;
		cat.tipo_fuego_finalizado = Arte("huevo_fuego_finalizado");
		cat.tipo_hielo_finalizado = Arte("huevo_hielo_finalizado");
		cat.tipo_agua_finalizado = Arte("huevo_agua_finalizado");
		cat.tipo_rayo_finalizado = Arte("huevo_rayo_finalizado");
		cat.d_tipo_fuego_finalizado = Arte("dragon_fuego_finalizado");
		cat.d_tipo_hielo_finalizado = Arte("dragon_hielo_finalizado");
		cat.d_tipo_agua_finalizado = Arte("dragon_agua_finalizado");
		cat.d_tipo_rayo_finalizado = Arte("dragon_rayo_finalizado");
		cat.boton_config = Boton("boton_config", canvas, 120, 100).gameObject;
		cat.boton_hiscore = Boton("boton_hiscore", canvas, 360, 100).gameObject;
		cat.boton_salir = Boton("boton_salir", canvas, 600, 100, salir.salir).gameObject;
		Boton("boton_borrar", canvas, 600, 1200, salir.destroySave);

		// The egg slots: a panel behind each, highlighted when selected; the button shows its egg's element.
		var slots = new GameObject[3];
		UnityEngine.Events.UnityAction[] seleccion = { cat.cargarHuevoCero, cat.cargarHuevoUno, cat.cargarHuevoDos };
		for (int i = 0; i < 3; i++)
		{
			Imagen("fondo_botones" + i, canvas, 160 + 200 * i, 500);
			var slot = Boton("boton" + i, canvas, 160 + 200 * i, 500, seleccion[i]);
			slot.onClick.AddListener(crear.actualizarImagenes);
			var img = slot.gameObject.AddComponent<cambiaImagen>();
			img.tipo_nuevo = Arte("huevo_nuevo");
			img.tipo_fuego = Arte("huevo_fuego");
			img.tipo_hielo = Arte("huevo_hielo");
			img.tipo_agua = Arte("huevo_agua");
			img.tipo_rayo = Arte("huevo_rayo");
			slots[i] = slot.gameObject;
		}
		crear.boton0 = eliminar.boton0 = slots[0];
		crear.boton1 = eliminar.boton1 = slots[1];
		crear.boton2 = eliminar.boton2 = slots[2];
		Boton("boton_eliminar", canvas, 360, 380, eliminar.actualizarImagenes);
	}

	static void Config()
	{
		// The settings open behind the fader, as controlFader's "config" cases expect.
		var canvas = Fundido("ajustes");
		Sonidos(null, 4);
		var fx = Deslizador("fxFader", canvas, 900, -80, 0);
		var efectos = fx.gameObject.AddComponent<faderFx>();
		fx.onValueChanged.AddListener(v => efectos.faderSetFx());
		var musica = Deslizador("musicFader", canvas, 750, -80, 0);
		var fm = musica.gameObject.AddComponent<faderMusic>();
		musica.onValueChanged.AddListener(v => fm.faderSetMusic());
		var calidad = Deslizador("qualityFader", canvas, 600, 0, 5);
		var fq = calidad.gameObject.AddComponent<faderGraphicsQ>();
		calidad.onValueChanged.AddListener(v => fq.faderSetQuality());

		// The alias input also holds controlConfig, whose Start takes the InputField of its own object.
		var campo = Objeto("nickInput", canvas, 360, 450).AddComponent<InputField>();
		campo.textComponent = Texto("Text", campo.transform, "", 360, 450);
		var cfg = campo.gameObject.AddComponent<controlConfig>();
		cfg.fxFader = fx.gameObject;
		cfg.musicFader = musica.gameObject;
		cfg.nickInput = campo;
		cfg.boton_save = Boton("boton_save", canvas, 500, 150).gameObject;
		Boton("boton_restaurar", canvas, 220, 150, cfg.restoreConfig);
	}

	static Slider Deslizador(string nombre, Transform padre, float y, float min, float max)
	{
		var s = Objeto(nombre, padre, 360, y).AddComponent<Slider>();
		s.minValue = min;
		s.maxValue = max;
		return s;
	}
}
