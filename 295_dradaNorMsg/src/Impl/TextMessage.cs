using System;
using System.Runtime.Serialization;

using dradaNor.Msg.Transport;

namespace dradaNor.Msg.Impl
{
	/// <summary> 
    /// A TextMessage is used to send a message containing a <code>string</code>.
	/// </summary>
	/// 
	/// <seealso cref="IMessageConsumer" />
	/// <seealso cref="IMessageProducer" />
	/// <seealso cref="IMessageListener" /> 
	[Serializable]
    internal class TextMessage : Message, ITextMessage
    {
		/// <summary> 
        /// Create a TextMessage.
        /// </summary> 
        public TextMessage ()
        {
	    // A new message gets its own transport; the other constructor wraps an existing one.
	    transport = new TransportMessage (3);
        }

        public TextMessage (TransportMessage transport)
        {
	    this.transport = transport;
        }

        /// <summary>
        /// Needed for deserialization; all state is restored by the base constructor.
        /// </summary>
        protected TextMessage (SerializationInfo info, StreamingContext context)
	: base (info, context)
	{
	}

        /// <summary>
        /// This method hides rather than overrides the base method, so a call through a Message
        /// reference reaches the base version. Behavior is the same either way, since this one only
        /// delegates.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
	public new void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData (info, context);
	}
	
        /// <summary>  Gets or sets the text of this message.
	/// </summary>
	/// <value> 
	/// The <see cref="System.String" /> containing the message's text
	/// </value>
	public string Text
	{
	    get
	    {
		return transport.Text;
	    }
	    set
	    {
		    // The body is checked for writability before the transport is touched, so a rejected
		    // set keeps the old text.
		    CheckWriteBody();
		    transport.Text = value;
	    }
        } 

	/// <summary> Returns the <see cref="TextMessage" /> as a string.
	/// 
	/// </summary>
	/// <returns> string.
	/// </returns>
	public override System.String ToString()
	{
	    return base.ToString ();
	}
    }
}
