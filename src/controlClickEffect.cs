using UnityEngine;

/// <summary>
/// The tap effect: controlHuevo shows it on each tap, and it hides again a moment later.
/// </summary>
public class controlClickEffect : MonoBehaviour {

	public static Renderer myRenderer;
	private float tiempoVisible = 0.1f;

	void Awake () {
		myRenderer = GetComponent<Renderer>();
		myRenderer.enabled = false;
	}

	void Update () {
		if (Time.time - controlHuevo.lastTimeClick > tiempoVisible) {
			myRenderer.enabled = false;
		}
	}
}
