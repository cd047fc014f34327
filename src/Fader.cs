using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A full-screen black image kept across scenes; FadeOut turns it clear. Made on first use.
/// </summary>
public class Fader : MonoBehaviour {

	private static Fader _instance;
	private Image image;

	public static Fader Instance {
		get {
			if (_instance == null) {
				GameObject fader = new GameObject("Fader");
				fader.AddComponent<Canvas>();
				_instance = fader.AddComponent<Fader>();
				_instance.image = fader.AddComponent<Image>();
				DontDestroyOnLoad(fader);
			}
			return _instance;
		}
	}

	public void FadeOut (float seconds) {
		image.color = Color.black;
		image.DOFade(0f, seconds).Play();
	}
}
