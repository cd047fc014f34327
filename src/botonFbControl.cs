/*
 * Runs the Facebook promo button that controlButton spawns. Start slides it to the screen's
 * horizontal centre, then checks once a second for botonListo going false through sacarBoton,
 * which slides it off and resets the cycle. controlButton's timer instead calls quitarBoton, which
 * slides the clone out; a second later forceKillBoton resets controlButton's statics and removes
 * any FBController panel. FBBoot, the click path, opens that panel once and sets mustStop so the
 * timer leaves the button alone while the panel is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class botonFbControl : MonoBehaviour {

    Tween botonSale;
    public static bool botonListo = false;
    private float _yieldTime = 1f;
    GameObject fbBoot;
    Transform miCanvas;
    Transform mibotonTransform;
    GameObject fbcontroller;
    public Transform botonBackMenu;
    /// <summary>
    /// Static, so it is shared by every copy of the button and keeps its value when the button is
    /// destroyed and spawned again.
    /// </summary>
    public static bool clickado = false;
    private static botonFbControl _instance;

    /// <summary>
    /// Awake normally sets _instance; otherwise the button showing in the scene, if any, is found.
    /// </summary>
    public static botonFbControl GetInstance()
    {
        if (!_instance)
        {
            _instance = FindObjectOfType<botonFbControl>();
        }
        return _instance;
    }

    public void Awake()
    {
        _instance = this;
    }

    IEnumerator Start()
    {
        miCanvas = GameObject.Find("Canvas").transform;
        // The explicit Play is needed because controlHuevo turns DOTween auto-play off.
        transform.DOMoveX(Screen.width / 2, 1f).SetEase(Ease.OutBounce).Play();
        botonListo = true;

        while (true)
        {
            if (botonListo == false)
            {
                botonSale = transform.DOMoveX(700, 1f).SetEase(Ease.InBack).Play();
                yield return botonSale.WaitForCompletion();
                matar();
                break;
            }
            yield return new WaitForSeconds(_yieldTime);
        }
    }

    /// <summary>
    /// Called directly once the exit tween finishes, and the returned value is not used.
    /// buttonsNumber 1 makes controlButton spawn the ad button next.
    /// </summary>
    DG.Tweening.Core.TweenCallback matar()
    {
        Debug.Log("Reiniciar Posicion Fb y mostrar siguiente boton");
        controlButton.buttonsNumber = 1; // para que emprece en el boton de anuncios
        controlButton.mustSpawn = true; // para que vuelva a salir el boton
        Destroy(gameObject);
        return null;
    }

    public void quitarBoton()
    {
        mibotonTransform = GameObject.Find("FbButton(Clone)").transform;
        botonSale = mibotonTransform.DOMoveX(700, 1f).SetEase(Ease.InBack).Play();
        // The 1 s delay matches the exit tween, so the object is removed just as it leaves the
        // screen.
        Invoke("forceKillBoton", 1f);
    }

    public void forceKillBoton()
    {
        fbcontroller = GameObject.Find("FBController(Clone)");
        controlButton.buttonsNumber = 1; // para que emprece en el boton de anuncios
        controlButton.mustSpawn = true; // para que vuelva a salir el boton
        controlButton.mustStop = false;
        _instance = null;
        if (fbcontroller != null)
        {
            Destroy(fbcontroller);
            controlButton.FacebookSDK.SetActive(false);
        }
        Destroy(gameObject);
    }

    public void forceKillFBController()
    {
        fbcontroller = GameObject.Find("FBController(Clone)");
        Destroy(fbcontroller);
    }

    public static void sacarBoton()
    {
        botonListo = false;
    }

    public void FBBoot()
    {
        botonBackMenu = GameObject.Find("Canvas/boton_atras_fb").transform;
        botonBackMenu.SetAsLastSibling();

        // On the first call FacebookSDK may still be null, so activation is skipped, and the
        // lookup below caches it for later calls.
        if (controlButton.FacebookSDK != null)
        {
            controlButton.FacebookSDK.SetActive(true);
        }
        
        if (clickado==false)
        {
            fbBoot = Instantiate(Resources.Load("FBController")) as GameObject;
            // miCanvas is set in Start, so FBBoot relies on Start having run.
            fbBoot.transform.SetParent(miCanvas, false);
            clickado = true;
        }

        if (controlButton.FacebookSDK==null)
        {
            controlButton.FacebookSDK = GameObject.Find("UnityFacebookSDKPlugin");
        }

        // While this is true, controlButton's repeating quitarBoton does nothing, so the button
        // stays up while the panel is open.
        controlButton.mustStop = true;
    }



}
