/*
 * Stores an arbitrary .NET object in the message body as BinaryFormatter bytes, serializing when
 * the Object property is set and deserializing a fresh copy on each get. The constructors mirror
 * Message: a new message gets a transport with type code 4, and the others wrap a given transport
 * or runtime-serialized state.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using dradaNor.Msg.Transport;
using System.Security.Permissions;

namespace dradaNor.Msg.Impl
{
	[System.Serializable]
	internal class ObjectMessage : Message, IObjectMessage
	{
		public ObjectMessage():base()
		{
			// base() has already created a type 1 transport; replacing it with code 4 lets
			// Deserialize map the message back to ObjectMessage.
			transport = new TransportMessage(4);
		}

		public ObjectMessage(TransportMessage transport):base(transport)
		{
		}

		protected ObjectMessage(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData(info,context);
		}

		public object Object
		{
			get 
			{
				// Object stored in bytes so we need to deserialize it
				byte [] bytes = transport.ObjectBody;
				// An empty object body reads as null without calling the formatter.
				if (bytes == null)
				{
					return null;
				}
				Object result = null;
				BinaryFormatter formater = new BinaryFormatter();
				MemoryStream  stream = new MemoryStream(bytes);

				try
				{
					result =  formater.Deserialize(stream);
				}
				catch(SerializationException e)
				{
					// A formatter failure is rethrown as MsgException with the original exception
					// as its cause.
					throw new MsgException(e.Message, e);
				}
				finally
				{
					stream.Close();
				}
				return result;
			}
			set 
			{
				// A delivered message rejects the set. The value must be serializable by
				// BinaryFormatter, or the set throws MsgException.
				CheckWriteBody();
				// The user object should be serializable 

				BinaryFormatter formater = new BinaryFormatter();
				MemoryStream  stream = new MemoryStream();
				try
				{
					formater.Serialize(stream, value);
				}				
				catch(SerializationException e)
				{
					throw new MsgException(e.Message, e);
				}
				finally
				{
					stream.Close();
				}

				transport.ObjectBody = stream.GetBuffer();
			}
		}
		public override string ToString()
		{
			return base.ToString ();
		}
	}
}
