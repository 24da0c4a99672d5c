/*
 * A thread-safe property bag keyed by string. Subclasses store values with SetPropertyValue, and
 * callers store native properties with SetCCSMPProperty, which files them under the "__C__" prefix
 * in the same dictionary. Every read and write of the dictionary holds the lock returned by
 * InternalLock. Collapse merges both kinds of key into one plain map. Equals compares two bags
 * while holding both locks, and Clone makes a deep copy through binary serialization, which needs
 * the Serializable mark.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging
{
    [Serializable]
    public abstract class BaseProperties : IProperties , ICloneable
    {
        internal const string EMPTY_STR = "";

        // Key is string, value can be anything

        private readonly IDictionary<string, Object> m_map = new Dictionary<string, Object>();

        /// <summary>
        /// Guards m_map. It is exposed through InternalLock, and each member locks it before
        /// touching the dictionary.
        /// </summary>
        private readonly Object m_mapLock = new Object();

        /// <summary>
        /// Native keys are stored as this prefix plus the caller's key, so a native "x" and a plain
        /// "x" never overwrite each other in m_map.
        /// </summary>
        internal const string CCSMP_PREFIX = "__C__";

        protected BaseProperties()
        {
        }
        /// <summary>
        /// Sets a native property under the given key. A <c>null</c> value removes the property.
        /// </summary>
        /// <param name="key"><c>String</c> containing the property key name.</param>
        /// <param name="value">A <c>String</c> containing the value of the property.</param>
        public void SetCCSMPProperty(String key, String value)
        {
            lock (InternalLock)
            {
                // A null value removes the prefixed entry instead of storing null; removing a key
                // that is absent does nothing.
                if (value == null)
                {
                    m_map.Remove(CCSMP_PREFIX + key);
                }
                else
                {
                    m_map[CCSMP_PREFIX + key] = value;
                }
            }
        }
 
        /// <summary>
        /// Returns a snapshot array copied under the lock, so callers can iterate it while the map
        /// changes. Native names keep their prefix here.
        /// </summary>
        internal String[] GetPropertyNames()
        {
            lock (InternalLock)
            {
                ICollection<String> keys = this.m_map.Keys;
                int i = 0;
                String[] res = new String[keys.Count];
                foreach (String s in keys)
                {
                    res[i++] = s;
                }
                return res;
            }
        }

        /// <summary>
        /// Stores under the raw key with no prefix. A null value is kept as an entry, unlike
        /// SetCCSMPProperty.
        /// </summary>
        protected internal void SetPropertyValue(String key, Object value)
        {
            lock (InternalLock)
            {
                m_map[key] = value;
            }
        }

        /// <summary>
        /// Returns null both for a missing key and for a key stored with a null value; callers
        /// cannot tell the two apart.
        /// </summary>
        protected internal Object GetPropertyValue(String key)
        {
            lock (InternalLock)
            {
                try
                {
                    return m_map.ContainsKey(key) ? m_map[key] : null;
                }
                catch (KeyNotFoundException)
                {
                    return null;
                }
            }
        }

        // utility entity methods
        public int Count
        {
            get
            {
                lock (InternalLock)
                {
                    return this.m_map.Count;
                }
            }
        }
        /// <summary>
        /// Clears the contents of <see cref="BaseProperties"/>.
        /// </summary>
        public void Clear()
        {
            lock (InternalLock)
            {
                this.m_map.Clear();
            }
        }

        /// <summary>
        /// Creates a deep clone of <see cref="BaseProperties"/>
        /// </summary>
        /// <returns>A deep copy of <see cref="BaseProperties"/></returns>
        public virtual object Clone()
        {
            // Serializing under the lock keeps writers from changing the map mid-copy.
            // Utilities.DeepCopy returns null if serialization fails.
            lock (InternalLock)
            {
                return Utilities.DeepCopy(this);
            }
        }

        internal object InternalLock { get { return m_mapLock; } }

        /// <summary>
        /// Takes both monitors without a fixed lock order. Two threads comparing a.Equals(b) and
        /// b.Equals(a) at once cannot deadlock, because each thread holds at most one lock while it
        /// retries.
        /// </summary>
        private void DualLock(Object obj1, Object obj2)
        {
            // A bag compared with itself has a single monitor, so it is entered once and DualExit
            // exits it once.
            if (obj1 == obj2)
            {
                Monitor.Enter(obj1);
                return;
            }

            while (true)
            {
                if (Monitor.TryEnter(obj1))
                {
                    bool acquiredLock = false;
                    try
                    {
                        acquiredLock = Monitor.TryEnter(obj2);
                    }
                    catch
                    {
                        Monitor.Exit(obj1);
                        throw;
                    }
                    if (acquiredLock)
                        return;
                    // The second lock was busy, so the first is released before sleeping 1 ms and
                    // retrying both.
                    Monitor.Exit(obj1);
                }
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Releases in reverse order of acquisition. It must be called only after DualLock
        /// succeeded with the same two objects.
        /// </summary>
        private void DualExit(Object obj1, Object obj2)
        {
            Monitor.Exit(obj2);
            if (obj1 != obj2)
            {
                Monitor.Exit(obj1);
            }
        }
        /// <summary>
        /// Equal counts plus every key of d1 found in d2 with an equal value means equal maps. Key
        /// order does not matter. Two null values match each other; a null and a non-null value do
        /// not.
        /// </summary>
        private bool DictionaryEquals<K, V>(IDictionary<K, V> d1, IDictionary<K, V> d2)
        {
            if (d1.Count != d2.Count)
            {
                return false;
            }
            foreach (KeyValuePair<K, V> e1 in d1)
            {
                V r2Val;

                if (!d2.TryGetValue(e1.Key, out r2Val))
                {
                    return false;
                }
                if (e1.Value == null)
                {
                    if (r2Val != null)
                    {
                        return false;
                    }
                    continue;
                }
                if (!e1.Value.Equals(r2Val))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds an unlocked copy with prefixes stripped. Plain keys go in first and native keys
        /// second, so for plain "x"=1 and native "x"=2 the result holds "x"=2.
        /// </summary>
        internal IDictionary<string, object> Collapse()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // remove the prefix; if there is a clash the CCSMP value takes precedence
            lock (InternalLock)
            {
                foreach (KeyValuePair<string, object> prop in m_map)
                {
                    if (!prop.Key.StartsWith(CCSMP_PREFIX))
                    {
                        result[prop.Key] = prop.Value;
                    }
                }
                foreach (KeyValuePair<string, object> prop in m_map)
                {
                    if (prop.Key.StartsWith(CCSMP_PREFIX))
                    {

                        string k = prop.Key.Substring(CCSMP_PREFIX.Length);
                        result[k] = prop.Value;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares raw stored keys, prefixes included, so a native "x" never equals a plain "x".
        /// </summary>
        public override bool Equals(object obj)
        {
            BaseProperties other = obj as BaseProperties;
            if (other == null)
            {
                return false;
            }

            DualLock(InternalLock, other.InternalLock);
            try
            {
                return this.DictionaryEquals(this.m_map, other.m_map);
            }
            finally
            {
                this.DualExit(this.InternalLock, other.InternalLock);
            }
        }

        /// <summary>
        /// Summing the hashes of names and values is order-independent, which matches
        /// DictionaryEquals. Equal bags get equal hashes as long as their values hash consistently
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int sum = 0;
            // The inner calls lock the same monitor again; Monitor locks are reentrant, so this
            // cannot block itself.
            lock (InternalLock)
            {
                foreach (string propName in GetPropertyNames())
                {
                    object propValue = GetPropertyValue(propName);
                    sum += propName.GetHashCode() + (propValue != null ? propValue.GetHashCode() : 0);
                }
            }
            return sum;
        }   
    }
}
