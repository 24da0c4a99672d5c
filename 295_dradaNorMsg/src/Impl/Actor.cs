using System.Collections;
using dradaNor.Msg.Protocol;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// This class abstracts the actors that use a protocol.  These include Publishable Document Types, 
	/// Subscribable Document Types, Subscribable Service Indexes, Event Queue, and Publish Queue.  
	/// This class manages these actors in a protocol-independent way.  Actors that implement specific 
	/// protocols are in the protocol folder.
	/// </summary>
	internal abstract class Actor
    {
		private ActorList list;
		protected IProtocol protocol;

		abstract public void Close();
		abstract public void Start();
		abstract public void Stop();
		abstract public void BeginTransaction(long id);
		abstract public void CommitTransaction();
		abstract public void RollbackTransaction();
		abstract public void Reconnect();

		public Actor(IProtocol protocol)
		{
			this.protocol = protocol;
		}

		/// <summary>
		/// Registers this actor with the list and remembers it, so a later Remove knows which list
		/// to leave. The list entry is added before the back reference is stored.
		/// </summary>
		public void Add(ActorList list)
		{
			list.Add(this);
			this.list = list;
		}

		public void Remove()
		{
			// If we are on the list, remove us from the list.
			// It is possible for this to not be on the list (if it was closed before 
			// it was added to a session).  In this case we do nothing.
			if (list != null)
			{
				list.Remove(this);
				list = null;
			}
		}
	}

	/// <summary>
	/// This class manages a list of Actor objects.  When a group method is called (e.g., CloseAll()) the 
	/// method is called on each Actor in the list.  This is done in a thread safe way.  While the group 
	/// method is being called, the group is locked so that Actors cannot be added or removed.
	/// </summary>
	internal class ActorList
	{
		/// <summary>
		/// All access goes through SyncRoot. Add and Remove block while a group call is running.
		/// </summary>
		private ArrayList list;

		public ActorList()
		{
			list = new ArrayList();
		}

		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public void Add(Actor actor)
		{
			lock (list.SyncRoot)
			{
				list.Add(actor);
			}
		}

		public void Remove(Actor actor)
		{
			lock (list.SyncRoot)
			{
				list.Remove(actor);
			}
		}

		public void Close()
		{
			lock (list.SyncRoot)
			{
				// Iterates over a copy because Close on an actor is expected to call Remove on
				// this same list. Removing from the list being enumerated would make the
				// enumerator throw. The lock is reentrant on the same thread, so that nested
				// Remove does not deadlock.
				foreach (Actor actor in (ArrayList)list.Clone())
				{
					try
					{
						actor.Close();
					}
					catch (MsgException e)
					{
						/* MsgException caught */
						logger.Error("Actor.Close", e);
					}
				}
			}
		}

		public void Start()
		{
			lock (list.SyncRoot)
			{
				// Iterates the live list under the lock. An actor whose Start adds or removes list
				// entries would break this enumeration, unlike in Close.
				foreach (Actor actor in list)
				{
					try
					{
						actor.Start();
					}
					catch (MsgException e)
					{
						/* MsgException caught */
						logger.Error("Actor.Start", e);
					}
				}
			}
		}

		public void Stop()
		{
			lock (list.SyncRoot)
			{
				foreach (Actor actor in list)
				{
					try
					{
						actor.Stop();
					}
					catch (MsgException e)
					{
						logger.Error("Actor.Stop", e);
					}
				}
			}
		}

		public void BeginTransaction(long id)
		{
			lock (list.SyncRoot)
			{
				foreach (Actor actor in list)
				{
					try
					{
						actor.BeginTransaction(id);
					}
					catch (MsgException e)
					{
						logger.Error("Actor.BeginTransaction", e);
					}
				}
			}
		}

		public void CommitTransaction()
		{
			lock (list.SyncRoot)
			{
				MsgException failure = null;
				foreach (Actor actor in list)
				{
					try
					{
						actor.CommitTransaction();
					}
					catch (MsgException e)
					{
						logger.Error("Actor.CommitTransaction", e);
						if (failure == null)
							failure = e;
					}
				}
				if (failure != null)
					throw failure;
			}
		}

		public void RollbackTransaction()
		{
			lock (list.SyncRoot)
			{
				foreach (Actor actor in list)
				{
					try
					{
						actor.RollbackTransaction();
					}
					catch (MsgException e)
					{
						logger.Error("Actor.RollbackTransaction", e);
					}
				}
			}
		}

		public void Reconnect()
		{
			lock (list.SyncRoot)
			{
				foreach (Actor actor in list)
				{
					try
					{
						Actor a = actor;
						a.Reconnect();
					}
					catch (MsgException e)
					{
						logger.Error("Actor failed to reconnect", e);
					}
				}
			}
		}
	}
}
