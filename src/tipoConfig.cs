/*
 * A serializable settings record with effects volume, music volume and an alias. The alias setter
 * passes the value through controlJuegoJT.Sanitize, while the constructor stores it as given.
 */
using System;

[System.Serializable]
	public class tipoConfig : IComparable< tipoConfig>{

		private float configVolumeFx;
		private float configVolumeMusic;
		private string configAlias;

	public tipoConfig(float fx, float music, string nick){

			configVolumeFx = fx;
			configVolumeMusic = music;
			configAlias = nick;
		}

		/// <summary>
		/// Null sorts before this instance, and any two non-null configs compare as equal.
		/// </summary>
		public int CompareTo( tipoConfig other ){
		if (other == null) {
			return 1;
		}
		return 0;
	}

		public void setFx(float fx){
			configVolumeFx = fx;
		}
		public void setMusic(float music){
			configVolumeMusic = music;
		}
		public void setAlias(string m_alias){
			configAlias = controlJuegoJT.Sanitize (m_alias, 'X', true);
		}
			public float GetFx(){
			return configVolumeFx;
		}
		public float GetMusic(){
			return configVolumeMusic;
		}
		public string GetAlias(){
			return configAlias;

		}
}
