using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// Exception thrown when an incorrectly typed value is found for an
	/// envelope field.
	/// </summary>
	[Serializable] internal class TransportIncorrectTypeForEnvelopeField  : TransportEnvelopeException
	{
        private string _attemptedType;

		/// <summary>
		/// Returns the type that the field was found to actually have, as a
		/// string.
		/// </summary>
		public virtual string AttemptedType
		{
			get
			{
				return _attemptedType;
			}
		}

		/// <summary>
		/// Thrown when an incorrectly typed value is found for an envelope
		/// field.
		/// </summary>
		///<param name="fieldName">The name of the field in question.</param>
		///<param name="fieldType">The expected type of the field.</param>
		///<param name="attemptedType">The type actually found in the field.</param>
		public TransportIncorrectTypeForEnvelopeField(string fieldName,string fieldType,string attemptedType) :
			base(fieldName,fieldType)
		{
            this._attemptedType = attemptedType;
		}
	}
}
