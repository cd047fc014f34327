/*
 * Twitter counterpart of the Facebook button, without the panel handling. It enters with a bounce
 * and leaves when botonListo goes false or when controlButton's timer calls quitarBoton. In both
 * cases it sets buttonsNumber to 3 so the Facebook button spawns next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class botonTwControl : MonoBehaviour {

    Tween botonSale;
    public static bool botonListo = false;
    private float _yieldTime = 1f;
    Transform mibotonTransform;
    private static botonTwControl _instance;

    /// <summary>
    /// Awake normally sets _instance; otherwise the button showing in the scene, if any, is found.
    /// </summary>
    public static botonTwControl GetInstance()
    {
        if (!_instance)
        {
            _instance = FindObjectOfType<botonTwControl>();
        }
        return _instance;
    }

    public void Awake()
    {
        _instance = this;
    }

    IEnumerator Start () {
        
        transform.DOMoveX(Screen.width / 2, 1f).SetEase(Ease.OutBounce).Play();        
        // This flag is polled once a second below. sacarBoton here is an instance method, so
        // callers reach it through GetInstance.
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

    DG.Tweening.Core.TweenCallback matar()
    {
        Debug.Log("Reiniciar Posicion Tw y mostrar siguiente boton");
        controlButton.buttonsNumber = 3;
        controlButton.mustSpawn = true; // para que vuelva a salir el boton
        Destroy(gameObject);
        return null;
    }

    public void quitarBoton()
    {
        mibotonTransform = GameObject.Find("TwButton(Clone)").transform;
        botonSale = mibotonTransform.DOMoveX(700, 1f).SetEase(Ease.InBack).Play();
        Invoke("forceKillBoton", 1f);
    }

    /// <summary>
    /// Clears mustStop so the next button's timed removal works, and clears _instance so
    /// GetInstance searches the scene again.
    /// </summary>
    public void forceKillBoton()
    {
        controlButton.buttonsNumber = 3;
        controlButton.mustSpawn = true; // para que vuelva a salir el boton
        controlButton.mustStop = false;
        _instance = null;
        Destroy(gameObject);
    }

    public void sacarBoton()
    {
        botonListo = false;
    }
}
