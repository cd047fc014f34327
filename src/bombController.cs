/*
 * A bomb orbits the world origin for three seconds and then destroys itself, unless a touch that
 * starts on it arrives first. Tapping it cancels the timer, adds its bonus to the selected egg's
 * press count, plays a sound and removes it.
 */
using UnityEngine;
using System.Collections;

public partial class bombController : MonoBehaviour {
	
	
	float velocidad;
	Ray ray;
	bool tocado;
	GameObject objetivoAMirar;
	Quaternion rotarHacia;
	int velMirar=5;
	int bonus;
	public GameObject bonusBomb;
	Transform miCanvas;

	sonidos sonido;

	// Use this for initialization
	void Start () {
		
		sonido= GameObject.Find("3/controladores/sonidos").GetComponent<sonidos>();
		miCanvas = FindObjectOfType<Canvas> ().transform;
		bonus= 200;
		objetivoAMirar= Camera.main.gameObject;
		tocado=false;
		// The int overload gives a whole speed of 70 to 109 degrees per second.
		velocidad=Random.Range(70,110);
		StartCoroutine ("destroyAfterSecs");
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!tocado){
			// Orbits around an axis through the origin that is nearly vertical, tilted slightly on
			// x.
			transform.RotateAround(Vector3.zero,new Vector3(-0.001f,0.01f,0),velocidad*Time.deltaTime);
			transform.Rotate(Vector3.right,1);
		}
		
		else {
			rotateToCam();
		}
		
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Input.touchCount>0){
			RaycastHit hit;
			if (Input.GetTouch (0).phase == TouchPhase.Began  && Physics.Raycast (ray, out hit, 100f) ) {
				if (hit.collider.gameObject==this.gameObject){
					// A coroutine started by name can only be stopped by that same name.
					StopCoroutine ("destroyAfterSecs");
					tocado= true;
					// Adds the bonus of 200 set in Start.
					controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones+=bonus;
					mostrarBonus();
					sonido.playClip(3);
					Destroy(gameObject);
					
				} 
			}
			
		}
		
		
	}
	
	IEnumerator destroyAfterSecs(){
		yield return new WaitForSeconds(3f);
		Destroy(this.gameObject);
		
	}
	
	void rotateToCam(){
		rotarHacia= Quaternion.LookRotation (objetivoAMirar.transform.position-transform.position);
		// The step is 5 times the frame time, about 0.08 at 60 fps, so each frame closes roughly
		// that fraction of the remaining angle.
		transform.rotation= Quaternion.Slerp(transform.rotation,rotarHacia,velMirar*Time.deltaTime);
	}
	
	public Vector3 WorldToGuiPoint(Vector3 position){ 
		return Camera.main.WorldToScreenPoint(position);
	}
}
