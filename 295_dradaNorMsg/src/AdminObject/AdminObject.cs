using System;
using System.Collections;
using System.Xml;

using System.Resources;
using System.IO;
using System.Collections.Generic;


using dradaNor.Msg;
using dradaNor.Msg.Resources;

namespace dradaNor.Msg.AdminObject
{
	/// <summary>
	/// This object describes the XML representation of an administered object.
	/// </summary>
	internal class AdminObject
	{
		/// <summary>
		/// type of the admin object
		/// </summary>
		private AdminObjectType type = AdminObjectType.Invalid;

		/// <summary>
		/// hashtable of properties
		/// </summary>
		private Hashtable properties = new Hashtable();

		/// <summary>
		/// Constructs an instance of administered object from an XML
		/// representation.
		/// </summary>
		/// <param name="xmlDefinition">portion of an XML document
		/// describing an administered object</param>
		/// <exception cref="MsgException">if error occurs during creation or
		/// if the xmlDefinition parameter is NULL</exception>
		public AdminObject(string xmlDefinition)
		{
			if (xmlDefinition == null)
			{
				throw new MsgException("MsgException.NullAdminObject");
			}

			// Parse XML to get attributes
			parse(xmlDefinition);
		}

		/// <summary>
		/// Deserializes the XML representation of an administered
		/// object into an internal object.
		/// </summary>
		/// <param name="xmlDefinition">portion of an XML document
		/// describing an administered object</param>
		/// <exception cref="MsgException">if error occurs during creation</exception>
		private void parse(string xmlDefinition)
		{
			// The string reader and XML reader are never closed or disposed here.
			StringReader stringReader = new StringReader(xmlDefinition);
			XmlTextReader xml = null;

			xml = new XmlTextReader(stringReader);
			// A null resolver stops the reader from fetching external DTDs or entities named in
			// the definition.
			xml.XmlResolver = null;
			// Skips the XML declaration, comments and whitespace so that Name is the root
			// element's tag.
			xml.MoveToContent();
			string tag = xml.Name;

			if (tag == null)
			{
				type = AdminObjectType.Invalid;
			}
			else
			{
				// A root tag that merely contains "connection-factory" counts, so a prefixed or
				// suffixed tag name also matches; queue and topic must match exactly, ignoring
				// case.
				if (tag.ToLower().Contains("connection-factory"))
				{
					type = AdminObjectType.ConnectionFactory;
				}
				else if (tag.ToLower().Equals("queue"))
				{
					type = AdminObjectType.Queue;
				}
				else if (tag.ToLower().Equals("topic"))
				{
					type = AdminObjectType.Topic;
				}
				else
				{
					type = AdminObjectType.Invalid;
				}

				// Parse the contents
				while (xml.Read())
				{
					if (xml.NodeType == XmlNodeType.Element)
					{
						// The element name must be exactly "entry"; case is not ignored here,
						// unlike the root tag.
						if (xml.Name.Equals("entry"))
						{
							string key = xml.GetAttribute("key");
							string val = xml.GetAttribute("value");
							// Do not convert from string to an int/bool - should be done dynamically later
							properties.Add(key, val);
						}
					}
				}
			}
		}

		public AdminObjectType Type
		{
			get
			{
				return type;
			}
		}

		public Hashtable Properties
		{
			get
			{
				return properties;
			}
		}
	}
}
