using UnityEngine;
using UnityEngine.Advertisements;
using DG.Tweening;

/// <summary>
/// Ad bonus button: slides in; a watched ad applies the bonus, and on leaving it sets controlButton
/// to the Twitter button (2).
/// </summary>
public class UnityAdsOnLoad : MonoBehaviour {

	Transform mibotonTransform;
	private static UnityAdsOnLoad _instance;

	/// <summary>
	/// Awake normally sets _instance; otherwise, as in botonTwControl, the button showing is found.
	/// </summary>
	public static UnityAdsOnLoad GetInstance () {
		if (!_instance) {
			_instance = FindObjectOfType<UnityAdsOnLoad>();
		}
		return _instance;
	}

	public void Awake () {
		_instance = this;
	}

	void Start () {
		transform.DOMoveX(Screen.width / 2, 1f).SetEase(Ease.OutBounce).Play();
	}

	// Al pulsar el boton: muestra el anuncio.
	public void mostrarAnuncio () {
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = resultadoAnuncio });
	}

	// Solo un anuncio visto hasta el final da el bonus.
	void resultadoAnuncio (ShowResult resultado) {
		if (resultado == ShowResult.Finished) {
			controlButton.applyBonus();
		}
	}

	public void quitarBoton () {
		mibotonTransform = GameObject.Find("AdButton(Clone)").transform;
		mibotonTransform.DOMoveX(700, 1f).SetEase(Ease.InBack).Play();
		Invoke("forceKillBoton", 1f);
	}

	public void forceKillBoton () {
		controlButton.buttonsNumber = 2;
		controlButton.mustSpawn = true; // para que salga el boton de Twitter
		controlButton.mustStop = false;
		_instance = null;
		Destroy(gameObject);
	}
}
