/*
 * Drives a pyramid that orbits the world origin at a random speed and destroys itself after three
 * seconds unless the first touch lands on it. A hit cancels that timer, calls mostrarBonus, adds
 * the bonus field to numPulsaciones of the controlJuegoJT.listaHuevos entry picked by
 * ultimoHuevoSeleccionado, and destroys the pyramid at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class pyramidController : MonoBehaviour
{
    float velocidad;
    Ray ray;
    bool tocado;
    GameObject objetivoAMirar;
    Quaternion rotarHacia;
    int velMirar = 5;
    int bonus;
    GameObject bonusStar;
    Transform miCanvas;
    void Start()
    {
        // If no active Canvas exists, FindObjectOfType returns null and reading transform throws.
        miCanvas = FindObjectOfType<Canvas>().transform;
        objetivoAMirar = Camera.main.gameObject;
        tocado = false;
        // Same range as the chest, 70 to 109 degrees per second, since the integer overload
        // excludes the maximum.
        velocidad = UnityEngine.Random.Range(70, 110);
        StartCoroutine("destroyAfterSecs");
    }

    void Update()
    {
        if (!tocado)
        {
            
            transform.RotateAround(Vector3.zero, new Vector3(-0.001f, 0.01f, 0), velocidad * Time.deltaTime);
        }
        else
        {
            rotateToCam();
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.touchCount > 0)
        {

            RaycastHit hit;
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Only the nearest collider within 100 units counts, so another object in front of
                // the pyramid takes the hit instead.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.collider.gameObject == gameObject)
                    {
                        
                        StopCoroutine("destroyAfterSecs");
                        tocado = true;
                        mostrarBonus();                        
                        controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones += bonus;
                        
                        // Destroy takes effect at the end of the frame, so the bonus above is
                        // always applied first.
                        Destroy(gameObject);
                    }

                }
            }
        }
    }
    IEnumerator destroyAfterSecs()
    {
        yield return new WaitForSeconds(3);
                                            
        Destroy(gameObject);
    }

    void rotateToCam()
    {

        rotarHacia = Quaternion.LookRotation(objetivoAMirar.transform.position -
                    transform.position);              
        transform.rotation = Quaternion.Slerp(transform.rotation,
                    rotarHacia, velMirar * Time.deltaTime);
    }

    /// <summary>
    /// Gives screen pixels from the main camera, origin at bottom left, with z as world distance
    /// from the camera.
    /// </summary>
    public Vector3 WorldToGuiPoint(Vector3 position)
    {
        return Camera.main.WorldToScreenPoint(position);
    }
  
}
