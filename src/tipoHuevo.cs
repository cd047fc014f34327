/*
 * A serializable egg record with element name, press count, creation and last-play times, life,
 * first-run flag and score. CompareTo orders eggs by press count.
 */
using System;
using System.Collections;

[System.Serializable]
public class tipoHuevo : IComparable< tipoHuevo>{


		public string elemento;
		public int numPulsaciones;
		public System.DateTime creado;
		public System.DateTime ultimojuego;
		public int vida;
		public bool firstRun;
		public int puntuacion;

		public tipoHuevo(string nombreElemento, int pulsaciones){

			elemento = nombreElemento;
			numPulsaciones = pulsaciones;

			// Both timestamps use local time, and a new egg starts with vida 100, firstRun true
			// and puntuacion 0.
			creado = System.DateTime.Now;
			ultimojuego = System.DateTime.Now;
			vida = 100;
			firstRun = true;
			puntuacion = 0;

		}
	public int CompareTo( tipoHuevo other ){

			if ( other == null ) {
				return 1;
			}



			// Example: 30 against 12 gives 18, so the egg with more presses sorts later. Counts
			// far apart near the int limits wrap around and flip the sign.
			return numPulsaciones - other.numPulsaciones;

		}


		public string info(){

			ArrayList eggDatos = new ArrayList();

			eggDatos.Add (this.elemento);
			eggDatos.Add (this.numPulsaciones);
			eggDatos.Add (this.creado);
			eggDatos.Add (this.ultimojuego);
			eggDatos.Add (this.vida);
			eggDatos.Add (this.firstRun);

			return eggDatos[0] + " - " + eggDatos[1] + " - " + eggDatos[2] + " - " + eggDatos[3] + " - " + eggDatos[4];
		}

		public string getEggElement(){
			
			// An egg with no element is reported as "new".
			if (this.elemento == null) {
				return "new";
			} else {
				return this.elemento;
			}
		}
	} 
