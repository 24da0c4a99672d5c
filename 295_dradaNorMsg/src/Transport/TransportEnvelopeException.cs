using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// Base calls for transport exceptions related to envelope fields.
	/// </summary>
	[Serializable] internal abstract class TransportEnvelopeException :TransportException
	{
		/// <summary>
		/// Name of the problem field.
		/// </summary>
        protected internal string _fieldName;
        
		/// <summary>
		/// Expected type of field.
		/// </summary>
        protected internal string _fieldType;

		/// <summary>
		/// The type in the message for the problem field, as a string.
		/// </summary>
		public virtual string FieldType
		{
			get
			{
				return _fieldType;
			}
		}

		/// <summary>
		/// The name of the field that is in error.
		/// </summary>
		public virtual string FieldName
		{
			get
			{
				return _fieldName;
			}
		}

		/// <summary>
		/// Constructs a Transport envelope exception corresponding to a bad
		/// value for an envelope field.
		/// </summary>
		///<param name="fieldName">The name of the problem field.</param>
		///<param name="fieldType">The expected transport data type of the field.</param>
		public TransportEnvelopeException(string fieldName,string fieldType) :
			base()
		{
			this._fieldName = fieldName;
			this._fieldType = fieldType;
		}
	}
}
