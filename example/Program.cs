/*
 * Each input line is one command naming a target by its path in the hierarchy, found through
 * Host.Find. Ejecutar acts as the input would: screen touches, a button's onClick, a slider's
 * value, an input field's text, a key or an orientation. After touches, keys and rotations it
 * advances a few frames so that scripts react before the next line. Describir gives the one-line
 * state that "show" prints.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The player: does the engine's part (scenes and prefabs built in code by Escenas), loads "logo" and runs the commands
// read from standard input, one a line, until the input ends or the game quits.
public static class Jugador
{
	public static void Main()
	{
		// Scenes must be registered before "logo" is loaded by name.
		Escenas.Registrar();
		Host.LoadScene("logo");
		string linea;
		while (!Host.quitRequested && (linea = Console.ReadLine()) != null) Ejecutar(linea);
	}

	public static void Ejecutar(string linea)
	{
		string[] p = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with "#" are skipped, so command scripts can hold
		// comments.
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		// Numbers parse with the invariant culture, so "1.5" reads the same under any locale.
		Func<int, float> num = i => float.Parse(p[i], CultureInfo.InvariantCulture);
		// The text after the second word, for "type": "type Canvas/nickInput Ana Maria" gives "Ana
		// Maria".
		string resto = p.Length > 2 ? string.Join(" ", p.Skip(2)) : "";
		// show, tap and click take the rest of the line as the path, since some names have spaces ("Triangle 0").
		bool rutaEntera = p[0] == "show" || p[0] == "tap" || p[0] == "click";
		GameObject go = p.Length > 1 ? Host.Find(rutaEntera ? string.Join(" ", p.Skip(1)) : p[1]) : null;
		switch (p[0])
		{
			case "frames": Host.Frames((int)num(1)); break;
			case "touch":
				// The fourth word repeats the touch, with two frames after each: "touch 100 200 3"
				// gives three touches over six frames.
				for (int i = 0; i < (p.Length > 3 ? (int)num(3) : 1); i++) { Host.Touch(num(1), num(2)); Host.Frames(2); }
				break;
			case "eggs":
				for (int i = 0; i < controlJuegoJT.listaHuevos.Count; i++)
					Console.WriteLine("egg " + i + ": " + controlJuegoJT.listaHuevos[i].info() + " - puntuacion " + controlJuegoJT.listaHuevos[i].puntuacion);
				break;
			case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); Host.Frames(1); break;
			case "rotate": Host.deviceOrientation = (ScreenOrientation)Enum.Parse(typeof(ScreenOrientation), p[1], true); Host.Frames(1); break;
			case "tap" when go != null:
				// Canvas objects already sit at screen pixels; world objects are projected through
				// the main camera.
				Vector3 s = go.GetComponentInParent<Canvas>() != null ? go.transform.position : Camera.main.WorldToScreenPoint(go.transform.position);
				Host.Touch(s.x, s.y);
				Host.Frames(2);
				break;
			case "click" when go != null:
				Button b = go.GetComponent<Button>();
				if (b != null && b.interactable && b.isActiveAndEnabled) b.onClick.Invoke();
				else Console.WriteLine("> " + p[1] + " no se puede pulsar");
				break;
			case "slide" when go != null: go.GetComponent<Slider>().value = num(2); break;
			case "type" when go != null:
				InputField campo = go.GetComponent<InputField>();
				campo.text = resto;
				campo.onEndEdit.Invoke(resto);
				break;
			case "show" when go != null: Console.WriteLine("> " + Describir(go)); break;
			// Only reached when the path found nothing, because the guarded cases above are tried
			// first.
			case "tap": case "click": case "slide": case "type": case "show":
				Console.WriteLine("> no existe " + p[1]); break;
			default:
				Console.WriteLine("> ordenes: frames N | touch X Y [N] | tap RUTA | click RUTA | slide RUTA VALOR | type RUTA TEXTO | key escape | rotate ORIENTACION | eggs | show RUTA");
				break;
		}
	}

	public static string Describir(GameObject go)
	{
		string d = go.name + " active=" + go.activeInHierarchy + " pos=" + go.transform.position;
		foreach (Component c in go.GetComponents<Component>())
		{
			// Both the sprite and the override are shown, because either one can be what is
			// displayed.
			if (c is Image i) d += " image(color=" + i.color + " sprite=" + i.sprite?.name + " override=" + i.overrideSprite?.name + " enabled=" + i.enabled + ")";
			if (c is Button b) d += " button(interactable=" + b.interactable + ")";
			if (c is Slider s) d += " slider(value=" + s.value + ")";
			if (c is Text t) d += " text=\"" + t.text + "\"";
			if (c is InputField f) d += " input=\"" + f.text + "\" shown=\"" + f.textComponent?.text + "\"";
			if (c is Renderer r) d += " renderer(enabled=" + r.enabled + ")";
		}
		return d;
	}
}
