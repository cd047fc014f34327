/*
 * Serializable counts of four foods. Any non-null instances compare as equal, and info returns
 * null.
 */
using System;

[System.Serializable]
public class tipoFood : IComparable< tipoFood>{
	
	public int cake;
	public int donut;
	public int burger;
	public int eggburger;



/// <summary>
/// The arguments run cake, donut, eggburger, burger, which is not the field order.
/// </summary>
public tipoFood(int m_cake, int m_donut, int m_eggburger, int m_burger){


		cake = m_cake;
		donut = m_donut;
		burger = m_burger;
		eggburger = m_eggburger;

	}
	public int CompareTo( tipoFood other ){

		if ( other == null ) {
			return 1;
		}



		return 0;

	}

			public string info(){

				return null;
	}
}
