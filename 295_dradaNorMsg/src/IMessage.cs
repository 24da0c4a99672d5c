using System;
using System.Collections;

namespace dradaNor.Msg
{
	/// <summary>
	/// The root of all messages: the header fields, the properties and the body handling
	/// that every message has.
	/// </summary>
	public interface IMessage
	{
		/// <summary>Acknowledges this message and all earlier ones of its session.</summary>
		void Acknowledge();
		/// <summary>Clears the body of this message.</summary>
		void ClearBody();
		/// <summary>Clears the properties of this message.</summary>
		void ClearProperties();

		bool GetBooleanProperty(string name);
		byte GetByteProperty(string name);
		double GetDoubleProperty(string name);
		float GetFloatProperty(string name);
		int GetIntProperty(string name);
		long GetLongProperty(string name);
		object GetObjectProperty(string name);
		short GetShortProperty(string name);
		string GetStringProperty(string name);
		bool PropertyExists(string name);

		void SetBooleanProperty(string name, bool value);
		void SetByteProperty(string name, byte value);
		void SetDoubleProperty(string name, double value);
		void SetFloatProperty(string name, float value);
		void SetIntProperty(string name, int value);
		void SetLongProperty(string name, long value);
		void SetObjectProperty(string name, object value);
		void SetShortProperty(string name, short value);
		void SetStringProperty(string name, string value);

		/// <summary>Gets the names of the properties of this message.</summary>
		IEnumerator PropertyNames { get; }

		string MsgCorrelationID { get; set; }
		DeliveryMode MsgDeliveryMode { get; set; }
		IDestination MsgDestination { get; set; }
		long MsgExpiration { get; set; }
		string MsgMessageID { get; set; }
		int MsgPriority { get; set; }
		bool MsgRedelivered { get; set; }
		IDestination MsgReplyTo { get; set; }
		long MsgTimestamp { get; set; }
		string MsgType { get; set; }

		/// <summary>Gets the size of this message's data in bytes.</summary>
		int Size { get; }
		/// <summary>Gets or sets whether this message is sent compressed.</summary>
		bool Compression { get; set; }
		/// <summary>Gets the compression ratio reached.</summary>
		int CompressionRatio { get; }
		/// <summary>Gets or sets the compression level.</summary>
		int CompressionLevel { get; set; }
		/// <summary>Gets or sets the access label of this message.</summary>
		short[] AccessLabel { get; set; }
	}
}
