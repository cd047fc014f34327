using UnityEngine;

/// <summary>
/// The "!" shown while food has landed; always faces the camera.
/// </summary>
public class exclamationLook : MonoBehaviour {

	private Renderer miRenderer;

	void Awake () {
		miRenderer = GetComponent<Renderer>();
		miRenderer.enabled = false;
	}

	void Update () {
		transform.LookAt(Camera.main.transform);
	}

	public void enableRenderer () {
		miRenderer.enabled = true;
	}

	public void disableRenderer () {
		miRenderer.enabled = false;
	}
}
