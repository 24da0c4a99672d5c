using System;
using System.Globalization;
using System.Resources;

using dradaNor.Msg;
using dradaNor.Msg.Resources;

namespace dradaNor.Msg {
	/// <summary>
	/// <see cref ="dradaNor.Msg.MsgException"/> is the parent to many exceptions
	/// in the Microsoft&#0174; .NET API. Some methods in the API might throw a subclass
	/// of <see cref="dradaNor.Msg.MsgException"/>, in which case you should refer to
	/// the subclass documentation for context on why the exception occurred.
	/// </summary>
	[Serializable()]
	public class MsgException : Exception {

		/// <summary>
		/// This member records the error code
		/// </summary>
		private string errorCode = null;

		/// <summary>
		/// This member records the linked exception
		/// </summary>
		private Exception linkedException = null;

		/// <summary>
		/// this member records the resource ID to be used for
		/// looking up the resoure string
		/// </summary>
		private string resourceID = null;

		/// <summary>
		/// this memberarray that records the arguments to be used for
		/// resource strings in which embedded strings have to be substituted
		/// </summary>
		private object[] args = null;

		#region Constructors
		/// <summary>
		/// Creates an exception instance
		/// </summary>
        internal MsgException() {
		}


		/// <summary>
		/// Create a MsgException with the message string of the specified resource.
		/// </summary>
		/// <param name="resourceID">the key of the message string</param>
        internal MsgException(string resourceID) {
			// A one-slot array holding null means format placeholder {0} can be filled without an
			// index error.
			this.resourceID = resourceID;
			this.args = new object[1];
		}


		/// <summary>
		/// Create a MsgException with the message string of the specified resource
		/// and a wrapped exception. 
		/// </summary>
		/// <param name="resourceID">the key of the message string</param>
		/// <param name="cause">a wrapped exception</param>
        internal MsgException(string resourceID, Exception cause) {
			this.resourceID = resourceID;
			this.args = new object[1];
			this.linkedException = cause;
		}

		/// <summary>
		/// This constructor allows the creation of a MsgException with a
		/// message referenced by a resource ID and with the message text
		/// created via substituion of the string arguments passed in.
		/// </summary>
		/// <param name="resourceID">resource ID of message string</param>
		/// <param name="args">argument array of strings used for substituion of
		/// parameters in the message string</param>
        internal MsgException(string resourceID, Object[] args) {
			// The caller's array is kept as given, not copied, so later changes to it show up in
			// Message.
			this.resourceID = resourceID;
			this.args = args;
		}

		/// <summary>
		/// This constructor allows the creation of a MsgException with a
		/// message referenced by a resource ID and with the message text
		/// created via substituion of the string arguments passed in.
		/// </summary>
		/// <param name="resourceID">resource ID of message string</param>
		/// <param name="args">argument array of strings used for substituion of
		/// parameters in the message string</param>
		/// <param name="cause">a wrapped exception</param>
        internal MsgException(string resourceID, Object[] args, Exception cause)
			:base("", cause) {
			this.resourceID = resourceID;
			this.args = args;
			this.linkedException = cause;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the exception's error code.
		/// </summary>
		public string ErrorCode {
			get {
				// The error code is the resource ID itself; the errorCode field is never assigned.
				return resourceID;
			}
		}

		/// <summary>
		/// <para> 
		/// Gets a Exception that this MsgException embeds. 
		/// </para>
		/// <para>
		/// The returned object might represent the underlying cause of the exception, 
		/// but not always. This is left to developer's discretion at the exception
		/// generation site.
		/// </para>
		/// </summary>
		/// <value>
		/// An Exception; <c>NULL</c> if the embedded exception is not set.
		/// </value>
		public Exception LinkedException {
			get {
				return linkedException;
			}
			set {
				// Only the setter locks; reads are not synchronised.
				lock(this) {
					linkedException = value;
				}
			}
		}


        /// <summary>
        /// Get the detailed and localized message string of this MsgException.
        /// </summary>
        public override string Message
        {
            get
            {
                // With no resource ID, as from the parameterless constructor, the base message is
                // used instead of a lookup.
                if (resourceID == null)
                    return base.Message;
                else
                    return MsgResources.GetLocalized(resourceID, args);
            }
        }
		#endregion

		#region Methods
		/// <summary>
		/// Gets a localized exception message with a specified language
		/// </summary>
		/// <param name="languageName">the name of locale</param>
		/// <returns>a detailed exception message</returns>
		public String getMessage(string languageName) {

			if(resourceID == null)
				return base.Message;
			else
            {
                // The CultureInfo constructor throws if languageName is null or not a recognised
                // culture name; false means user overrides of the culture settings are ignored.
                CultureInfo locale = new CultureInfo(languageName, false);
                return MsgResources.GetLocalized(locale, resourceID, args);
			}
		}
		#endregion
	}


    /// <summary>
	/// Related to sending messages to invalid destination.
	/// </summary>
	///
	/// <seealso cref="dradaNor.Msg.MsgException"/>
	[Serializable()]
	public class InvalidDestinationException : MsgException {

		#region Constructors
		/// <summary>
		/// Default constructor for InvalidDestinationException
		/// </summary>
        internal InvalidDestinationException() {
		}

		/// <summary>
		/// Create a InvalidDestinationException with the message string of
		/// the specified resource.
		/// </summary>
		/// <param name="resourceID">the key of the message string</param>
        internal InvalidDestinationException(string resourceID)
			: base(resourceID) {
		}


		/// <summary>
		/// Create a InvalidDestinationException with the message string of
		/// the specified resource.and a wrapped exception.
		/// </summary>
		/// <param name="resourceID">the key of the message string</param>
		/// <param name="cause">a wrapped exception</param>
        internal InvalidDestinationException(string resourceID, Exception cause)
			: base(resourceID, cause) {
		}

		/// <summary>
		/// This constructor allows the creation of a
		/// InvalidDestinationException with a message referenced by a
		/// resource ID and with the message text created via substituion of
		/// the string arguments passed in..
		/// </summary>
		/// <param name="resourceID">resource ID of message string</param>
		/// <param name="args">argument array of strings used for
		/// substituion of parameters in the message string</param>
        internal InvalidDestinationException(string resourceID, params object[] args)
			: base(resourceID, args) {
		}

		/// <summary>
		/// This constructor allows the creation of a
		/// InvalidDestinationException with a message referenced by a
		/// resource ID and with the message text created via substituion of
		/// the string arguments passed in..
		/// </summary>
		/// <param name="resourceID">resource ID of message string</param>
		/// <param name="args">argument array of strings used for
		/// substituion of parameters in the message string</param>
		/// <param name="cause">a wrapped exception</param>
        internal InvalidDestinationException(string resourceID, object[] args, Exception cause)
			: base(resourceID, args, cause) {
		}
		#endregion
	}



}
