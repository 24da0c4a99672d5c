using System;
using System.Collections.Generic;

namespace dradaNor.Msg
{
	/// <summary>
	/// A message whose body contains a set of name-value pairs where the
	/// names are strings and the values are primitive types. The names
	/// may be enumerated sequentially or accessed randomly by name. The
	/// entries can be accessed sequentially or randomly by name. The order
	/// of the entries is undefined.
	///
	/// There are accessor methods for each primitive type supported and
	/// also a getObject method which returns the primitive class type that
	/// represents the primitive data.
	///
	/// GetObject can be called to determine the content type
	/// of the value.
	/// </summary>
	public interface IMapMessage : IMessage
	{
		/// <summary>
		/// Reads a Boolean from the message
		/// </summary>
		/// <param name="name">The name of the Boolean</param>
		bool GetBoolean(String name);

		/// <summary>
		/// Reads a byte value from the message
		/// </summary>
		/// <param name="name">The name of the byte</param>
		byte GetByte(String name);

		/// <summary>
		/// Reads a byte array from the message
		/// </summary>
		/// <param name="name">The name of the byte array</param>
		byte[] GetBytes(String name);

		/// <summary>
		/// Reads a character value from the message
		/// </summary>
		/// <param name="name">The name of the character</param>
		char GetChar(String name);

		/// <summary>
		/// Reads a double from the message
		/// </summary>
		/// <param name="name">The name of the double</param>
		double GetDouble(String name);

		/// <summary>
		/// Reads a float from the message
		/// </summary>
		/// <param name="name">The name of the float</param>
		float GetFloat(String name);

		/// <summary>
		/// Reads a integer from the message
		/// </summary>
		/// <param name="name">The name of the integer</param>
		int GetInt(String name);

		/// <summary>
		/// Reads a long from the message
		/// </summary>
		/// <param name="name">The name of the long</param>
		long GetLong(String name);

		/// <summary>
		/// Reads a Object from the message
		/// </summary>
		/// <param name="name">The name of the object</param>
		object GetObject(String name);

		/// <summary>
		/// Reads a short from the message
		/// </summary>
		/// <param name="name">The name of the short</param>
		short GetShort(String name);

		/// <summary>
		/// Reads a String from the message
		/// </summary>
		/// <param name="name">The name of the String</param>
		string GetString(String name);

		/// <summary>
		/// Indicates whether an item exists in a map message.
		/// </summary>
		/// <param name="name">Name of the item to test</param>
		/// <returns>True if the item exists.</returns>
		bool ItemExists(String name);

		/// <summary>
		/// Writes a Boolean to the message
		/// </summary>
		/// <param name="name">The name of the String</param>
		/// <param name="value">The Boolean value to be set</param>
		void SetBoolean(String name, bool value);

		/// <summary>
		/// Writes a byte to the message
		/// </summary>
		/// <param name="name">The name of the byte</param>
		/// <param name="value">The byte value to be set</param>
		void SetByte(String name, byte value);

		/// <summary>
		/// Writes a byte array to the message
		/// </summary>
		/// <param name="name">The name of the byte array</param>
		/// <param name="value">The byte array value to be set</param>
		void SetBytes(String name, byte[] value);

		/// <summary>
		/// Writes a portion of a byte array to the message
		/// </summary>
		/// <param name="name">The name of the byte</param>
		/// <param name="value">The byte array value to be set</param>
		/// <param name="offset">The initial offset within the byte array</param>
		/// <param name="length">The number of bytes to use</param>
		void SetBytes(String name, byte[] value, int offset, int length);

		/// <summary>
		/// Writes a character to the message
		/// </summary>
		/// <param name="name">The name of the character</param>
		/// <param name="value">The char value to be set</param>
		void SetChar(String name, char value);

		/// <summary>
		/// Writes a double to the message
		/// </summary>
		/// <param name="name">The name of the double</param>
		/// <param name="value">The double value to be set</param>
		void SetDouble(String name, double value);

		/// <summary>
		/// Writes a float to the message
		/// </summary>
		/// <param name="name">The name of the float</param>
		/// <param name="value">The float value to be set</param>
		void SetFloat(String name, float value);

		/// <summary>
		/// Writes a integer to the message
		/// </summary>
		/// <param name="name">The name of the integer</param>
		/// <param name="value">The int value to be set</param>
		void SetInt(String name, int value);

		/// <summary>
		/// Writes a long to the message
		/// </summary>
		/// <param name="name">The name of the long</param>
		/// <param name="value">The long value to be set</param>
		void SetLong(String name, long value);

		/// <summary>
		/// Writes a object to the message
		/// </summary>
		/// <param name="name">The name of the object</param>
		/// <param name="value">The object value to be set</param>
		void SetObject(String name, object value);

		/// <summary>
		/// Writes a short to the message
		/// </summary>
		/// <param name="name">The name of the short</param>
		/// <param name="value">The short value to be set</param>
		void SetShort(String name, short value);

		/// <summary>
		/// Writes a String to the message
		/// </summary>
		/// <param name="name">The name of the String</param>
		/// <param name="value">The String value to be set</param>
		void SetString(String name, String value);

		/// <summary>
		/// Gets an enumeration of the map message names.
		/// </summary>
		System.Collections.IEnumerator MapNames{ get;}
	}
}
