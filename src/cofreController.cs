/*
 * Spawns a chest that orbits the world origin at a random speed and destroys itself after three
 * seconds unless the first touch lands on it. A hit cancels that timer, fires the "abrire"
 * animation trigger and switches the chest from orbiting to turning smoothly toward the main
 * camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cofreController : MonoBehaviour
{
    float velocidad;
    Ray ray;
    bool tocado;
    GameObject objetivoAMirar;
    Quaternion rotarHacia;
    Animator animator;
    int velMirar = 5;
    void Start()
    {
        
        objetivoAMirar = Camera.main.gameObject;
        tocado = false;
        // The integer overload excludes the upper bound, so the speed is a whole number from 70 to
        // 109 degrees per second.
        velocidad = UnityEngine.Random.Range(70, 110);
        StartCoroutine("destroyAfterSecs");
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (!tocado)
        {

            // Orbits around the world origin on an almost vertical axis with a slight tilt, scaled
            // by frame time so speed does not depend on frame rate.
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
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.collider.gameObject == gameObject)
                    {

                        // Stopping by the same string name used in Start keeps the touched chest
                        // alive.
                        StopCoroutine("destroyAfterSecs");
                        tocado = true;
                        animator.SetTrigger("abrire");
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
        // With t = 5 × deltaTime, at 60 fps each frame covers about 8% of the remaining angle, so
        // the turn eases out instead of snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation,
                    rotarHacia, velMirar * Time.deltaTime);
    }



}
