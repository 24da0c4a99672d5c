using System;
using System.Collections;
using dradaNor.Msg.Protocol;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A queue or a topic. Name is the destination's name; EventTypeName the document type that its
	/// messages carry (the name itself unless the administered properties give an "eventType");
	/// FullName names the kind too ("queue://name", "topic://name", "temp-queue://name",
	/// "temp-topic://name"), as a message's destination is written and read back. A temporary
	/// destination is made on the broker by Create and deleted by Dispose once its consumers are closed.
	/// </summary>
	[Serializable]
	internal class Destination : IDestination
	{
		private static readonly string[] PREFIXES = { "queue://", "topic://", "temp-queue://", "temp-topic://" };

		private DestinationType type;
		private string name;
		private string eventTypeName;
		private bool deadLetterOnly;
		private bool localOnly;
		private bool readOnly;
		[NonSerialized]
		private Connection connection;
		private bool deleted;
		private int referenceCount;

		public Destination(DestinationType type, string name)
		{
			this.type = type;
			this.name = name;
			this.eventTypeName = name;
		}

		public Destination(DestinationType type, Hashtable properties)
		{
			this.type = type;
			this.name = (string)properties["name"];
			string eventType = (string)properties["eventType"];
			this.eventTypeName = string.IsNullOrEmpty(eventType) ? name : eventType;
			this.deadLetterOnly = "true".Equals(properties["deadLetterOnly"] as string, StringComparison.OrdinalIgnoreCase);
			this.localOnly = "true".Equals(properties["localOnly"] as string, StringComparison.OrdinalIgnoreCase);
			this.readOnly = "true".Equals(properties["readOnly"] as string, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>A destination from its full name, as a message carries it.</summary>
		public Destination(string fullName)
		{
			this.type = DestinationType.Topic;
			this.name = fullName;
			for (int i = 0; i < PREFIXES.Length; i++)
			{
				if (fullName.StartsWith(PREFIXES[i], StringComparison.Ordinal))
				{
					this.type = (DestinationType)i;
					this.name = fullName.Substring(PREFIXES[i].Length);
					break;
				}
			}
			this.eventTypeName = name;
		}

		public string Name
		{
			get { return name; }
		}

		public string FullName
		{
			get { return PREFIXES[(int)type] + name; }
		}

		public string EventTypeName
		{
			get { return eventTypeName; }
		}

		public DestinationType Type
		{
			get { return type; }
		}

		public bool DeadLetterOnly
		{
			get { return deadLetterOnly; }
			set { deadLetterOnly = value; }
		}

		public bool LocalOnly
		{
			get { return localOnly; }
			set { localOnly = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		/// <summary>The connection that made this temporary destination.</summary>
		internal Connection Connection
		{
			get { return connection; }
		}

		internal bool Deleted
		{
			get { return deleted; }
		}

		internal void Create(IProtocol protocol, Connection connection)
		{
			this.connection = connection;
			protocol.CreateDestination(this);
			connection.AddTemporaryDestination(this);
		}

		internal void IncrementReferenceCount()
		{
			lock (this) { referenceCount++; }
		}

		internal void DecrementReferenceCount()
		{
			lock (this) { referenceCount--; }
		}

		/// <summary>Deletes a temporary destination; one that a consumer still uses cannot be.</summary>
		public void Dispose()
		{
			lock (this)
			{
				if (connection == null || deleted)
				{
					return;
				}
				if (referenceCount > 0)
				{
					throw new IllegalStateException("IllegalStateException.DestinationInUse");
				}
				deleted = true;
				connection.RemoveTemporaryDestination(this);
			}
		}

		public override string ToString()
		{
			return FullName;
		}
	}
}
