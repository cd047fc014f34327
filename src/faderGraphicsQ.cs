using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches the slider; faderSetQuality applies its value as the quality level.
/// </summary>
public class faderGraphicsQ : MonoBehaviour {

	private Slider qualitySlider;

	void Awake () {
		qualitySlider = gameObject.GetComponent<Slider>();
	}

	public void faderSetQuality () {
		QualitySettings.SetQualityLevel((int)qualitySlider.value);
	}
}
