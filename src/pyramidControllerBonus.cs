using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The other half of pyramidController: the star cuts the taps by the bomb's amount and shows it
/// on the canvas where it was tapped.
/// </summary>
public partial class pyramidController {

	void mostrarBonus () {
		// Se llama antes de sumar el bonus: la estrella quita 200 pulsaciones.
		bonus = -200;
		bonusStar = new GameObject("bonusStar");
		bonusStar.AddComponent<Text>().text = bonus.ToString();
		bonusStar.transform.SetParent(miCanvas, false);
		bonusStar.transform.position = WorldToGuiPoint(transform.position);
		Destroy(bonusStar, 1f);
	}
}
