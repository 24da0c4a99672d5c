using System;
using System.Reflection;
using System.Collections;

using log4net;

namespace dradaNor.Msg.Util {
  internal class Reflection {
		
		private static readonly ILog logger = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType ); 

		/// <summary>
		/// Only string, bool, long, int and short are converted; any other type returns null, and
		/// Parse throws on malformed text.
		/// </summary>
		internal static object GetTypedObject( string literalValue, System.Type type ) {
			object returnValue = null;

			String fullName = type.FullName;
			if ( fullName.Equals( "System.String" ) ) {
				returnValue = literalValue;
			} else if ( fullName.Equals( "System.Boolean" ) ) {
				returnValue = Boolean.Parse( literalValue );
			} else if ( fullName.Equals( "System.Int64") ) {//java.lang.Long
				returnValue = Int64.Parse( literalValue );
			} else if ( fullName.Equals( "System.Int32") ) {//java.lang.Integer
				returnValue = Int32.Parse( literalValue );
			} else if ( fullName.Equals( "System.Int16" ) ) {//java.lang.Short
				returnValue = Int16.Parse( literalValue );
			}

			return returnValue;
		}

		internal static int PopuplateProperties( Object obj, Hashtable values ) {
			int count = 0;

			// Get all keys
			ICollection keys = values.Keys;
			
			// Keys and values must be strings, or the loop or the cast throws
			// InvalidCastException.
			foreach( string name in keys ) {
				string normalizedPropertyName = null;
				string literalValue = (string) values[ name ];

				// cut the first char into upper case because
				// properties are cammel case with beging lower
				normalizedPropertyName = GetNormalizedPropertyName( name );

				// reflection accessing Setter method
				try{
					PropertyInfo info = null;
					object objValue  = null;
					// GetProperty returns null for an unknown name, and the NullReferenceException
					// it causes below is what skips the key.
					info = obj.GetType().GetProperty( normalizedPropertyName );
          objValue = GetTypedObject(literalValue, info.PropertyType);
					
					// A null from an unsupported type is still assigned, and it throws for
					// value-type properties; that exception is not caught here.
					info.SetValue( obj, objValue, null );
					
					// Only successful assignments are counted, so the return value can be less
					// than the number of keys.
					count++;

				}catch( NullReferenceException ){
					logger.Debug(normalizedPropertyName + " is not a "+ obj.GetType() + "  property");

				}

			}
			return count;
		}

		/// <summary>
		/// Returns a new string with the first character of the argumented name String in upper case 
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string GetNormalizedPropertyName( string name ) {
			string normalizedPropertyName = null;

			// A null or empty name gives null, which makes the property lookup throw
			// ArgumentNullException rather than skip.
			if( name != null && name.Length > 0 ) {
				string firstChar = name.Substring( 0, 1 );
				firstChar = firstChar.ToUpper();
				string restOfString = name.Substring( 1 );
				normalizedPropertyName = firstChar + restOfString;
			}

			return normalizedPropertyName;
		}


	}
}
