/*
 * Every frame, highlights one of three panels found by name to match
 * controlJuegoJT.ultimoHuevoSeleccionado. The chosen panel's Image gets newImageColor and the
 * other two are reset to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class cambiaCajetines : MonoBehaviour {

	private Color newImageColor;
	private Color firstImageColor;
	private GameObject panel0;
	private GameObject panel1;
	private GameObject panel2;

	// Use this for initialization
	void Start () {
		// Looked up once here and reused every frame, so these panels must exist when Start runs.
		panel0 = GameObject.Find ("fondo_botones0");
		panel1 = GameObject.Find ("fondo_botones1");
		panel2 = GameObject.Find ("fondo_botones2");
		firstImageColor = new Color32 (255, 255, 255, 255);
		newImageColor = new Color32 (255, 249, 53, 255);
	}
	
	// Update is called once per frame
	void Update () {

		// Any other value, such as 3 from controlCatalogo.cargarHuevoTres, matches no case and
		// leaves all three colors as they were.
		switch (controlJuegoJT.ultimoHuevoSeleccionado) {

		case 0:
			panel0.GetComponent<Image>().color = newImageColor;
			panel1.GetComponent<Image>().color = firstImageColor;
			panel2.GetComponent<Image>().color = firstImageColor;
			break;

		case 1:
			panel0.GetComponent<Image>().color = firstImageColor;
			panel1.GetComponent<Image>().color = newImageColor;
			panel2.GetComponent<Image>().color = firstImageColor;
			break;

		case 2:
			panel0.GetComponent<Image>().color = firstImageColor;
			panel1.GetComponent<Image>().color = firstImageColor;
			panel2.GetComponent<Image>().color = newImageColor;
			break;

		}

	}

}
