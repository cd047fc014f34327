/*
 * A serializable pet record with animal, element, mood and score. CompareTo orders pets by score.
 */
using System;
using System.Collections;

[System.Serializable]
public class tipoPet : IComparable< tipoPet>{

		public string animal;
		public string elemento;
		public string estado;
		public int puntuacion;

		public tipoPet(string raza, string nombreElemento, string mood, int score){
			
			animal = raza;
			elemento = nombreElemento;
			estado = mood;
			puntuacion = score;

		}
		public int CompareTo( tipoPet other ){

			if ( other == null ) {
				return 1;
			}



			// Example: 50 against 80 gives -30, so the lower score sorts first.
			return puntuacion - other.puntuacion;

		}



		public string info(){

			ArrayList eggData = new ArrayList();

			eggData.Add (this.animal);
			eggData.Add (this.elemento);
			eggData.Add (this.estado);
			eggData.Add (this.puntuacion);

			// The four values are joined with " - ", as in "cat - fire - happy - 50".
			return eggData[0] + " - " + eggData[1] + " - " + eggData[2] + " - " + eggData[3];

		}
		public string getPetElement(){

			// A pet with no element is reported as "new".
			if (this.elemento == null) {
				return "new";
			} else {
				return this.elemento;
			}
		}

	} 
