/*
 * A serializable set of three bonus flags. Any non-null instances compare as equal, and info
 * returns null.
 */
using System;

		[System.Serializable]
		public class tipoFoodBonus : IComparable< tipoFoodBonus>{
	
		public bool bonus1;
		public bool bonus2;
		public bool bonus3;



		public tipoFoodBonus(bool m_bonus1, bool m_bonus2, bool m_bonus3){


			bonus1 = m_bonus1;
			bonus2 = m_bonus2;
			bonus3 = m_bonus3;

		}
		public int CompareTo( tipoFoodBonus other ){

			if ( other == null ) {
				return 1;
			}



			return 0;

		}

		public string info(){

			return null;
		}
}
