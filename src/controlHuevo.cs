/*
 * Runs the egg-tapping scene. Start wires the back button, turns off DOTween auto-play, drops the
 * egg into place and schedules an idle shake. While the selected egg has taps left, each new touch
 * decrements the count, shows a click effect, twists the egg toward the touched side and pauses
 * the idle shake. When the count reaches zero, a one-time block clears the UI, saves, and starts
 * SplitMeshIntoTriangles. That script calls esperar, which shows the dragon and later changes
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;




public class controlHuevo : MonoBehaviour
{
    public static bool eggDestruido = false;
    private int screenX;
    private Vector2 posicionToque;
    private GameObject contenedorSonidos;
    public sonidos sonidos;
    private SplitMeshIntoTriangles destructor;
    public bonusController bonusController;
    public GameObject botonAtras;
    public GameObject controlButton;
    private GameObject botonAnuncios;
    private GameObject botonFacebook;
    private GameObject botonTwitter;
    private bool estoyDestruyendo = false;
    public GameObject eggObject;
    private Transform eggTransform;
    public Transform clickEffect;
    public static float lastTimeClick;
    private float eggRotateAmount;
    private bool vibrando = false;
    public GameObject dragonObject;
    public Transform dragonTransform;
    public Material dragonEyesMat;
    

    private void OnEnable()
    {
        Fader.Instance.FadeOut(1f);
        Debug.Log("onEnable");        
    }
    

    void Start () {
        botonAtras.GetComponent<Button>().onClick.AddListener(() => controlJuegoJT.control.changeToLevel(1, 3));
        botonAtras.GetComponent<Button>().onClick.AddListener(() => this.sonidos.playClip(2));
		
        estoyDestruyendo = false;

		destructor = eggObject.GetComponent<SplitMeshIntoTriangles>();
        eggTransform = eggObject.transform;

        screenX = Screen.width / 2;

        // Auto-play is turned off for every tween created afterwards, which is why tweens here and
        // in the button scripts are started with Play or DOPlay.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        DOTween.defaultAutoPlay = AutoPlay.None;
        
        var mySequence = DOTween.Sequence();

        // SetSpeedBased turns the 1 into a speed of 1 unit per second, so an egg starting at y = 3
        // falls for 3 s after the 2 s delay.
        mySequence.Append(eggTransform.DOMoveY(0, 1f).SetSpeedBased().SetDelay(2f).SetEase(Ease.InOutBack));



        mySequence.Play();
        

        InvokeRepeating("vibraHuevo", 4.5f, 5.5f);
        vibrando = true;
    }
	
	
    void Update() {
        // Taps are counted down here, and at zero or below the else-if branch runs the
        // destruction.
        if (controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones > 0)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones - 1;

                posicionToque = Input.GetTouch(0).position;

                // z = 1.7 places the effect 1.7 units in front of the camera at the touch point.
                clickEffect.position = Camera.main.ScreenToWorldPoint(new Vector3(posicionToque.x, posicionToque.y, 1.7f));
                lastTimeClick = Time.time;
                controlClickEffect.myRenderer.enabled = true;


                CancelInvoke("vibraHuevo");
                vibrando = false;
                // screenX is half the screen width. On a 1080-pixel screen, a touch at x = 800
                // twists the egg by -10 degrees about Y, and one at x = 300 by +10.
                if (posicionToque.x > screenX)
                {
                    eggRotateAmount = -10f;
                } else
                {
                    eggRotateAmount = 10f;
                }
                eggTransform.DOPunchRotation(new Vector3(0f, eggRotateAmount, 0f), 0.5f, 5, 1f);
                this.sonidos.playClip(1);
                eggTransform.DOPlay();                    
            }
            else
            {
                // This branch runs on every frame without a new touch, so vibrando keeps the shake
                // from being scheduled again each frame. After taps stop, the shake resumes on a
                // 2.5 s cycle.
                if (vibrando==false)
                {
                    InvokeRepeating("vibraHuevo", 2.5f, 2.5f);
                    vibrando = true;
                }
            }
        }
        else if (estoyDestruyendo==false)
        {
            // StopAllCoroutines and CancelInvoke affect only this component, and estoyDestruyendo
            // makes this block run a single time.
            StopAllCoroutines();
            CancelInvoke("vibraHuevo");
            estoyDestruyendo = true;
            // Setting 0 stores a clean value even when a bonus pushed the count below zero.
            controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones = 0;
            controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].creado = DateTime.Now;
            botonAnuncios = GameObject.Find("AdButton(Clone)");
            botonFacebook = GameObject.Find("FbButton(Clone)");
            botonTwitter = GameObject.Find("TwButton(Clone)");
            // Removing the back button, the bonus component and the button spawner stops new
            // buttons appearing while the egg breaks. Spawned clones are found by name and removed
            // if present.
            Destroy(botonAtras);
            Destroy(bonusController);
            Destroy(controlButton);

            if (botonAnuncios != null)
            {
                Destroy(botonAnuncios);
            }

            if (botonFacebook != null)
            {
                Destroy(botonFacebook);
            }

            if (botonTwitter != null)
            {
                Destroy(botonTwitter);
            }
            // Saved before the break starts, so the zeroed count and the timestamp are stored.
            partidaGuardadaJT.savePlayerPrefs();            
            destructor.startDestroy();
        }

    }

    void vibraHuevo()
    {
        eggTransform.DOShakeRotation(1f, new Vector3(0f, 0f, 8f), 10, 90f);
        this.sonidos.playClip(0);
        eggTransform.DOPlay();
    }

    public void esperar()
    {
        Debug.Log("debugAndroid ->> Ejecutando Esperar " + Time.time + "<<-");
        StartCoroutine("waitTwoSeconds");        
    }

    IEnumerator waitTwoSeconds()
    {
        Debug.Log("debugAndroid ->> Rutina Esperar2Sec Iniciada " + Time.time + "<<-");
        // SplitMesh halves Time.timeScale in the same frame, so this 1 s wait lasts about 2 real
        // seconds. The dragon then shows for 10 s before the level changes.
        yield return new WaitForSeconds(1.0f);
        Debug.Log("debugAndroid ->> Rutina Esperar2Sec Ha esperado " + Time.time + "<<-");
        showPet();
        yield return new WaitForSeconds(10.0f);
        controlJuegoJT.control.changeToLevel(1, 3);
        yield return null;
    }

    private void showPet()
    {
        Vector2 offsetLeft = new Vector2(0f, 0f);
        Vector2 offsetCenter = new Vector2(0.12f, -0.02f);
        Vector2 offsetRight = new Vector2(0.23f, -0.02f);
        Vector2 offsetUp = new Vector2(0.36f, -0.02f);

        dragonObject.SetActive(true);
        dragonEyesMat.SetTextureOffset("_MainTex", offsetCenter);
        // Incremental loops add 90 degrees each, so 8 loops of 1 s turn the dragon 720 degrees
        // over 8 s.
        dragonTransform.DOLocalRotate(new Vector3(0f, 90f, 0f), 1f).SetLoops(8, LoopType.Incremental).SetEase(Ease.Linear);
        dragonTransform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 1f);
        dragonTransform.DOMoveY(-0.5f, 1f);
        dragonTransform.DOPlay();
    }
}
