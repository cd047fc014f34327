/*
 * Fades a black full-screen Image per scene with DOTween and moves between scenes. Start builds a
 * fade-out sequence (alpha to 0, revealing the scene) and a fade-in sequence (alpha to 1, covering
 * it), chosen by the loaded scene name. It plays the fade-out and starts two coroutines in the
 * same frame. esperaOut reacts when the fade-out ends. esperaIn waits on the static click or
 * cargado flags and on the fade-in, then loads the scene named in escena through
 * controlEscenas.NextLevel. Within this class only the logo case plays fadeSequenceIn, so in other
 * scenes esperaIn waits until it is played through the public static field.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class controlFader : MonoBehaviour {

    public static controlFader controlFade = null;

    /// <summary>
    /// The Image is taken from this object or a parent, and its alpha is what both sequences
    /// animate.
    /// </summary>
    private Image faderColor;

    /// <summary>
    /// Both sequences are rebuilt by every Start. They are static so other code can play them or
    /// wait on them.
    /// </summary>
    public static Sequence fadeSequenceIn;
    public static Sequence fadeSequenceOut;
    private static Sequence fadeSequenceWait;

    /// <summary>
    /// The name of the scene to load next, assigned by esperaIn before it waits. The catalogo case
    /// never assigns it, so it keeps the last value set, for example "catalogo" left by loading or
    /// config.
    /// </summary>
    public static string escena;

    /// <summary>
    /// esperaIn polls these once a second, so another component must set them true before the scene
    /// can advance.
    /// </summary>
    public static bool click;
    public static bool cargado;

    void Start(){

        // The arguments are recycleAllByDefault false, safe mode on and errors-only logging. With
        // AutoPlay.None the sequences built below stay paused until Play is called.
        DOTween.Init( false, true, LogBehaviour.ErrorsOnly );
        DOTween.defaultAutoPlay = AutoPlay.None;
        faderColor = GetComponentInParent<Image>();
        // The scene starts fully covered, and the fade-out then reveals it.
        faderColor.color = Color.black;
        Debug.Log("debugAndroid ->> " + Application.loadedLevelName);

        switch (Application.loadedLevelName){
        // In logo the fade-out takes 2 s and then holds for a 2 s interval, so it completes 4 s
        // after Play.
        case "logo":
                fadeSequenceOut = DOTween.Sequence();
                fadeSequenceOut.Append(faderColor.DOFade(0f, 2f));
                fadeSequenceOut.AppendInterval (2f);


                fadeSequenceIn = DOTween.Sequence();
                fadeSequenceIn.Append(faderColor.DOFade(1f, 2f));
                break;
        // The entrada scene reveals faster, in 1.5 s, than the 2 s used by the other scenes.
        case "entrada":
                Debug.Log("soy entrada");
                fadeSequenceOut = DOTween.Sequence();
                fadeSequenceOut.Append(faderColor.DOFade(0f, 1.5f));

                fadeSequenceIn = DOTween.Sequence();
                fadeSequenceIn.Append(faderColor.DOFade(1f, 2f));
         
            break;

        case "loading":
                Debug.Log("soy loading");
                fadeSequenceOut = DOTween.Sequence();
                fadeSequenceOut.Append(faderColor.DOFade(0f, 2f));


                fadeSequenceIn = DOTween.Sequence();
                fadeSequenceIn.Append(faderColor.DOFade(1f, 2f));
                break;

        case "catalogo":
                Debug.Log("soy catalogo");
                fadeSequenceOut = DOTween.Sequence();
                fadeSequenceOut.Append(faderColor.DOFade(0f, 2f));

                fadeSequenceIn = DOTween.Sequence();
                fadeSequenceIn.Append(faderColor.DOFade(1f, 2f));
        
                break;

        case "config":
                fadeSequenceOut = DOTween.Sequence();
                fadeSequenceOut.Append(faderColor.DOFade(0f, 2f));

                fadeSequenceIn = DOTween.Sequence();
                fadeSequenceIn.Append(faderColor.DOFade(1f, 2f));
                break;
            }

        Debug.Log("debugAndroid ->> Vamos a ejecutar play");
        // Play must come before the coroutines wait on completion, because the sequences never
        // start on their own.
        fadeSequenceOut.Play();
        Debug.Log("debugAndroid ->> Ejecutado!");
        StartCoroutine("esperaOut");
        StartCoroutine("esperaIn");
        Debug.Log(Application.loadedLevelName);
    }



    /// <summary>
    /// After the fade-out, logo chains straight into the fade-in. Entrada and catalogo lower the
    /// fader to sibling index 7 or 5, so siblings after it draw over it. Config waits for nothing.
    /// </summary>
    public IEnumerator esperaOut() {
        switch (Application.loadedLevelName){
        case "logo":
                Debug.Log("Esperando un OUT + 2 seg");
                yield return fadeSequenceOut.WaitForCompletion();
                fadeSequenceIn.Play();
                break;
        case "entrada":
                    Debug.Log("Esperando Pulsacion ESPERA OUT");
                    yield return fadeSequenceOut.WaitForCompletion();
                    gameObject.transform.SetSiblingIndex(7);
                    break;

            case "loading":
            Debug.Log("debugAndroid ->> Esperando Login En Loading");
            yield return fadeSequenceOut.WaitForCompletion();
            break;

            case "catalogo":
                Debug.Log("debugAndroid ->> Esperando Pulsacion");
                yield return fadeSequenceOut.WaitForCompletion();         
                gameObject.transform.SetSiblingIndex(5);
                break;


       
            case "config":
                Debug.Log("Esperando Pulsacion");
            
                break;

           
        }

        
    }

    /// <summary>
    /// Example for logo: a 2 s fade-out, a 2 s hold and a 2 s fade-in, so entrada loads about 6 s
    /// after Start. Because of the one-second polling, a flag set true can take up to a second to
    /// be noticed.
    /// </summary>
    public IEnumerator esperaIn()
    {
        switch (Application.loadedLevelName)
        {
      

           case "logo":
            Debug.Log("Esperando un IN");
                escena = "entrada";
            yield return fadeSequenceIn.WaitForCompletion();
            controlEscenas.NextLevel(escena);
            break;

            case "entrada":
            Debug.Log("Esperando Pulsacion ESPERA IN");
            escena = "loading";
            while (click == false){
                Debug.Log("esperando 1 seg - " + Time.time);
                yield return new WaitForSeconds(1);

            }
                // The fader moves back to last sibling so it draws over all UI while it covers the
                // screen.
                gameObject.transform.SetAsLastSibling();
                yield return fadeSequenceIn.WaitForCompletion();
                    controlEscenas.NextLevel(escena);

                break;

            case "loading":
                Debug.Log("debugAndroid ->> Esperando LogIN Success");
                escena = "catalogo";
                while (cargado == false)
                {
                    Debug.Log("debugAndroid ->> esperando 1 seg - " + Time.time);
                    yield return new WaitForSeconds(1);
                }
      
                yield return fadeSequenceIn.WaitForCompletion();
                Debug.Log("debugAndroid ->> Terminada fadeIN - " + Time.time);
                controlEscenas.NextLevel(escena);
                Debug.Log("debugAndroid ->> Cargada Escena - " + Time.time);
                break;


            case "catalogo":
            Debug.Log("debugAndroid ->> Esperando Seleccion - escena catalogo");
            // Clearing click first means a true value left over from an earlier scene cannot skip
            // the wait here.
            click = false;
            while (click == false){
                Debug.Log("esperando 1 seg - " + Time.time);
                yield return new WaitForSeconds(1);

            }
                gameObject.transform.SetAsLastSibling();
            yield return fadeSequenceIn.WaitForCompletion();
            controlEscenas.NextLevel(escena);
            break;

        case "config":
            Debug.Log("Esperando Pulsacion");
               escena = "catalogo";
                    yield return fadeSequenceIn.WaitForCompletion();
            controlEscenas.NextLevel(escena);
                break;




        }

    }


}
