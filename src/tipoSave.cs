/*
 * A serializable save bundle of four untyped lists (config, eggs, food and food bonus), with one
 * setter and one getter for each. The lists are stored by reference, so later changes to a list
 * passed in also appear in the save.
 */
using System;

[System.Serializable]
public class tipoSave : IComparable<tipoSave>{

		/// <summary>
		/// These private fields are not marked NonSerialized, so BinaryFormatter writes them. When
		/// they are read back through serializadorDeDatos, each list type and element type must
		/// pass its binder. An ArrayList of tipoHuevo passes.
		/// </summary>
		System.Collections.IList configList;
		System.Collections.IList eggList;
		System.Collections.IList foodList;
		System.Collections.IList foodBonusList;

		public tipoSave(System.Collections.IList configLi, System.Collections.IList eggLi, System.Collections.IList foodLi, System.Collections.IList foodBonusLi){
			
			configList = configLi;
			eggList = eggLi;
			foodList = foodLi;
			foodBonusList = foodBonusLi;

		}

		/// <summary>
		/// Null sorts before this instance, and any two non-null saves compare as equal.
		/// </summary>
		public int CompareTo( tipoSave other ){

			if ( other == null ) {
				return 1;
			}



			return 0;
		}

		public void setConfig(System.Collections.IList configLi){
			configList = configLi;
		}
		public void setEggs(System.Collections.IList eggLi){
			eggList = eggLi;
		}
		public void setFood(System.Collections.IList foodLi){
			foodList = foodLi;
		}
		public void setFoodBonus(System.Collections.IList foodBonusLi){
			foodBonusList = foodBonusLi;
		}


		public System.Collections.IList GetConfig(){
			return configList;
		}
		public System.Collections.IList GetEggs(){
			return eggList;
		}
		public System.Collections.IList GetFood(){
			return foodList;
		}
		public System.Collections.IList GetFoodBonus(){
			return foodBonusList;
		}

	} 
