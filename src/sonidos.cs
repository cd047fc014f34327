/*
 * At start, collects every AudioSource on this object so that playClip can play one by its array
 * index.
 */
using UnityEngine;

public class sonidos : MonoBehaviour {

	public static GameObject contenedorSonidos;
	public AudioSource[] arraySonidos;

	void Start () {
		contenedorSonidos = gameObject;
		arraySonidos = contenedorSonidos.GetComponents<AudioSource> ();

	}

	public void playClip(int clipNumber){
		arraySonidos [clipNumber].Play ();

		
	}

}
