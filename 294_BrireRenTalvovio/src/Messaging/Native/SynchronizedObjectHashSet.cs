/*
 * Three small object collections built on Dictionary. The first is an unsynchronized set that
 * stores each member as a key with the value true. The second is a key-to-value map that guards
 * its members with a private lock. The third is a set that wraps the first under its own lock. All
 * of their key-taking members return false or null for a null key instead of passing it to the
 * dictionary.
 */
using System;

namespace BrireRen.Talvovio.Messaging.Native {
  /// <summary>
  /// A set of objects.
  /// </summary>
  internal sealed class ObjectHashSet {
    System.Collections.Generic.IDictionary<Object,Boolean> m_set = new System.Collections.Generic.Dictionary<Object,Boolean>();

    public ObjectHashSet() {
    }

    internal Int32 Size {
      get {
        return m_set.Count;
      }
    }

    internal Boolean Has(Object entity) {
      if (entity == null) {
        return false;
      }

      return m_set.ContainsKey(entity);
    }

    internal Boolean Add(Object entity) {
      if (entity == null) {
        return false;
      }
      else {
        // Dictionary.Add throws ArgumentException for an entity that is already present, so a
        // duplicate never returns false.
        m_set.Add(entity, true);
        return true;
      }
    }

    internal Boolean Remove(Object entity) {
      if (entity == null) {
        return false;
      }

      return m_set.Remove(entity);
    }

    internal void Clear() {
      m_set.Clear();
    }
  }

  internal sealed class SynchronizedObjectHashMap {
    System.Collections.Generic.IDictionary<Object,Object> m_set = new System.Collections.Generic.Dictionary<Object,Object>();
    private Object m_lock = new Object();

    public SynchronizedObjectHashMap() {
    }

    internal Int32 Size {
      get {
        return m_set.Count;
      }
    }

    internal Object Get(Object key) {
      lock (m_lock) {
        if (key == null) {
          return null;
        }
        Object ret;
        // TryGetValue leaves ret null for a missing key, so a missing key and a stored null value
        // both give null.
        m_set.TryGetValue(key, out ret);
        return ret;
      }
    }
    internal Boolean Has(Object entity) {
      lock (m_lock) {
        if (entity == null) {
          return false;
        }
        return m_set.ContainsKey(entity);
      }
    }

    internal Boolean Add(Object key, Object entity) {
      lock (m_lock) {
        if (key == null) {
          return false;
        }
        else {
          // A duplicate key throws ArgumentException from Dictionary.Add; only a null key returns
          // false.
          m_set.Add(key, entity);
          return true;
        }
      }
    }

    internal Boolean Remove(Object key) {
      // The null check needs no lock because it reads only the argument.
      if (key == null) {
        return false;
      }

      lock (m_lock) {
        return m_set.Remove(key);
      }
    }

    internal void Clear() {
      lock (m_lock) {
        m_set.Clear();
      }
    }
  }

  internal sealed class SynchronizedObjectHashSet {
    /// <summary>
    /// Every member below takes m_lock before delegating, because ObjectHashSet has no locking of
    /// its own.
    /// </summary>
    private ObjectHashSet m_set = new ObjectHashSet();
    private Object m_lock = new Object();

    public SynchronizedObjectHashSet() {
    }

    /// <summary>
    /// Returns the same value as Size, with the same locking.
    /// </summary>
    internal Int32 getSize() {
      return Size;
    }

    internal Int32 Size {
      get {
        lock (m_lock) {
          return m_set.Size;
        }
      }
    }

    internal Boolean Has(Object entity) {
      lock (m_lock) {
        return m_set.Has(entity);
      }
    }

    internal Boolean Add(Object entity) {
      lock (m_lock) {
        return m_set.Add(entity);
      }
    }

    internal Boolean Remove(Object entity) {
      lock (m_lock) {
        return m_set.Remove(entity);
      }
    }

    internal void Clear() {
      lock (m_lock) {
        m_set.Clear();
      }
    }
  }
}
