/*
 * Wraps an XPE subscription's properties for native calls. The constructor checks the properties,
 * keeps a clone, and copies the expression into an unmanaged string. GetUnmanaged and GetLength
 * hand that string to native code. Namespaces are flattened into a cached array of prefix and URI
 * pairs. Dispose or the finalizer releases the unmanaged string.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    internal sealed class XpeImpl : IXpe, ISubscription, IDisposable
    {
        private XpeProperties m_xpeProps;
        private String[] m_namespacesArray;
        private UnManagedString m_expression;

        public XpeImpl(XpeProperties xpeProperties)
        {
            // Both the properties and their Expression are required, because the expression is
            // converted to unmanaged memory right away.
            if (xpeProperties == null)
            {
                throw new ArgumentNullException("xpeProperties");
            }

            if (xpeProperties.Expression == null)
            {
                throw new ArgumentNullException("XpeProperties.Expression");
            }

            // Keeps the result of Clone rather than the caller's object. The expression string is
            // then built from that clone.
            m_xpeProps = (XpeProperties)xpeProperties.Clone();
            m_expression = new UnManagedString(m_xpeProps.Expression, true);
        }

        #region IXpe Members

        public void Dispose()
        {
             Dispose(true);
             GC.SuppressFinalize(this);
        }

        ~XpeImpl()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose and the finalizer both release the unmanaged expression. After that,
        /// GetUnmanaged and GetLength should no longer be used.
        /// </summary>
        private void Dispose(bool fromDispose)
        {
            if (m_expression != null)
            {
                m_expression.Dispose();
            }
        }

        #endregion

        #region ISubscription Members

        public bool Filter
        {
            get { return m_xpeProps.IsFilter; }
        }

        public long ConsumerId
        {
            get { return m_xpeProps.ConsumerId; }
        }

        public String Expression
        {
            get { return m_xpeProps.Expression; }
        }

        internal IntPtr GetUnmanaged()
        {
            return m_expression.GetUnmanagedHandle();
        }

        internal UInt32 GetLength()
        {
            return m_expression.GetLength();
        }

        #endregion

        #region IXPE Members

        public IDictionary<string, string> Namespaces 
        {
            get { return m_xpeProps.Namespaces; }
        }

        /// <summary>
        /// Built on first access and cached after that. Later changes to the Namespaces dictionary
        /// are not reflected. With no namespaces it returns null and caches nothing.
        /// </summary>
        internal String[] NamespacesArray
        { 
            get { 
                if (m_namespacesArray != null) 
                {
                    return m_namespacesArray;
                }

                if (m_xpeProps.Namespaces == null || m_xpeProps.Namespaces.Count == 0)
                {
                    return null;
                }

                // Two slots per namespace, in the order prefix then URI. For example, two
                // namespaces give [p1, u1, p2, u2].
                m_namespacesArray = new String[m_xpeProps.Namespaces.Count * 2];
                int ix = 0;

                foreach(String key in m_xpeProps.Namespaces.Keys)
                {
                    m_namespacesArray[ix++] = key; // prefix
                    m_namespacesArray[ix++] = m_xpeProps.Namespaces[key]; // URI
                }

                return m_namespacesArray;
            }
        }

        #endregion

        #region Object Overrides
        public override String ToString()
        {
            return m_xpeProps.ToString();
        }
        #endregion
    }
}
