/*
 * Converts objects to and from byte arrays with one shared BinaryFormatter. Its binder limits
 * which types deserialization may create.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class serializadorDeDatos : MonoBehaviour {

	/// <summary>
	/// The binder only affects reading. Writing accepts any serializable type, so bytes holding a
	/// rejected type make desdeByte throw.
	/// </summary>
	public static BinaryFormatter bf = new BinaryFormatter() { Binder = new tiposPermitidos() };

	public static byte[] aByte(object serializableObject){
		MemoryStream memoryStream = new MemoryStream();
		bf.Serialize(memoryStream, serializableObject);

		return memoryStream.ToArray ();
	}

	public static object desdeByte(byte[] losDatos){

		MemoryStream memoryStream = new MemoryStream(losDatos);
	
		return bf.Deserialize(memoryStream); //Recuperas los datos insertados anteriormente.
	}

	// Solo deja leer los tipos del juego y las colecciones y tipos basicos del sistema.
	private class tiposPermitidos : SerializationBinder {

		/// <summary>
		/// A name that does not resolve, or that resolves to a disallowed type, throws
		/// SerializationException and aborts the whole deserialization.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName){
			Type tipo = Type.GetType(typeName + ", " + assemblyName);
			if (tipo == null || !esPermitido(tipo)) {
				throw new SerializationException("Tipo no permitido: " + typeName);
			}
			return tipo;
		}

		/// <summary>
		/// Arrays are checked by element type, and generic types need every type argument allowed.
		/// Types from this game assembly pass. Otherwise only non-delegate types of the core
		/// library assembly in System, System.Collections or System.Collections.Generic pass.
		/// Example: List&lt;tipoHuevo&gt; passes, and so does DateTime.
		/// </summary>
		private static bool esPermitido(Type tipo){
			if (tipo.IsArray) {
				return esPermitido(tipo.GetElementType());
			}
			if (tipo.IsGenericType) {
				foreach (Type argumento in tipo.GetGenericArguments()) {
					if (!esPermitido(argumento)) {
						return false;
					}
				}
			}
			if (tipo.Assembly == typeof(serializadorDeDatos).Assembly) {
				return true;
			}
			if (tipo.Assembly != typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(tipo) || tipo.Name == "DelegateSerializationHolder") {
				return false;
			}
			return tipo.Namespace == "System" || tipo.Namespace == "System.Collections" || tipo.Namespace == "System.Collections.Generic";
		}
	}
	
}
