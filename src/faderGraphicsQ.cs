using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches the slider; faderSetQuality applies nothing yet.
/// </summary>
public class faderGraphicsQ : MonoBehaviour {

	private Slider qualitySlider;

	void Awake () {
		qualitySlider = gameObject.GetComponent<Slider>();
	}

	public void faderSetQuality () {
	}
}
