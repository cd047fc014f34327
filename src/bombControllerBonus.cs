using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The other half of bombController: shows the bomb's bonus on the canvas where it was tapped.
/// </summary>
public partial class bombController {

	void mostrarBonus () {
		GameObject textoBonus = Instantiate(bonusBomb);
		textoBonus.transform.SetParent(miCanvas, false);
		textoBonus.transform.position = WorldToGuiPoint(transform.position);
		textoBonus.GetComponent<Text>().text = "+" + bonus;
		Destroy(textoBonus, 1f);
	}
}
