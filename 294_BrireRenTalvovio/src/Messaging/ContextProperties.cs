/*
 * Stores context settings as named entries in the BaseProperties store, keyed by CSDKPROPERTY
 * member names. The public properties go through the private PROPERTY enum, whose values equal
 * CSDKPROPERTY values, so Utilities.ToEnum maps a PROPERTY back to the matching CSDKPROPERTY name.
 * ToString and ToDictionary hand typeof(PROPERTY) to Utilities, and CreateThread has no PROPERTY
 * member. The FromDictionary methods build a default instance and then update it from the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging
{  
    [Serializable]
    public class ContextProperties : BaseProperties
    {
        #region Constants

        private const int TalvovioContexDefaultMaxSessions = 1;
        private const int TalvovioContextDefaultMaxFlows = 100;

        #endregion

        #region Enums & Property Definitions

        /// <summary>
        /// Members take the implicit values 0 to 3, and their names serve as the keys in the
        /// property store.
        /// </summary>
        internal enum CSDKPROPERTY : int
        {
            CONTEXT_MAX_SESSIONS,
            CONTEXT_MAX_FLOWS,
            CONTEXT_CREATE_THREAD,
            CONTEXT_TIME_RES_MS
        }

        /// <summary>
        /// Each member copies its number from CSDKPROPERTY: for example, TimerResolutionInMsecs is
        /// 3, which ToEnum turns back into CONTEXT_TIME_RES_MS.
        /// </summary>
        private enum PROPERTY
        {
            [Obsolete("MaxSessions no longer has any effect on the maximum number of sessions allowed per context.")] MaxSessions = CSDKPROPERTY.CONTEXT_MAX_SESSIONS,
            [Obsolete("MaxFlows no longer has any effect on the maximum number of flows allowed "
                + "per context.")] MaxFlows = CSDKPROPERTY.CONTEXT_MAX_FLOWS,
            TimerResolutionInMsecs = CSDKPROPERTY.CONTEXT_TIME_RES_MS,
        };

        #endregion

        #region Constructor

        /// <summary>
        /// These defaults give stored values to the getters of TimerResolutionInMsecs and
        /// CreateThread, which cast without a fallback, unlike MaxSessions and MaxFlows.
        /// </summary>
        public ContextProperties()
        {
            TimerResolutionInMsecs = 50;
            CreateThread = true;
        }
        #endregion


        #region BaseProperties properties
        [Obsolete("MaxSessions no longer has any effect on the maximum number of sessions allowed per context.")]
        public int MaxSessions
        {
            // When no value is stored, the ?? operator yields the constant 1.
            get { return (int)(GetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.MaxSessions).ToString()) ?? TalvovioContexDefaultMaxSessions); }
            set { SetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.MaxSessions).ToString(), value); }
        }

        [Obsolete("MaxFlows no longer has any effect on the maximum number of flows allowed "
            + "per context.")]
        public int MaxFlows
        {
            // When no value is stored, the ?? operator yields 100.
            get { return (int)(GetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.MaxFlows).ToString()) ?? TalvovioContextDefaultMaxFlows); }
            set { SetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.MaxFlows).ToString(), value); }
        }

        internal bool CreateThread
        {
            // Casts straight to bool with no fallback, so it depends on the value set in the
            // constructor.
            get { return (bool)GetPropertyValue(CSDKPROPERTY.CONTEXT_CREATE_THREAD.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.CONTEXT_CREATE_THREAD.ToString(), value); }
        }
        #endregion

        public int TimerResolutionInMsecs
        {
            get { return (int)GetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.TimerResolutionInMsecs).ToString()); }
            set { SetPropertyValue(Utilities.ToEnum<CSDKPROPERTY>((int)PROPERTY.TimerResolutionInMsecs).ToString(), value); }
        }

        #region Object overrides

        public override string ToString()
        {
            return Utilities.ToString(this, typeof(PROPERTY));
        }

        #endregion

        #region Dictionary Utilities
        public static ContextProperties FromDictionary(IDictionary<String, String> dictionary)
        {
            var contextProperties = new ContextProperties();
            Utilities.UpdateProperties(dictionary, contextProperties, null);
            return contextProperties;
        }

        public IDictionary<String, String> ToDictionary()
        {
            return Utilities.ToDictionary(typeof(PROPERTY), this, null);
        }

        public static ContextProperties FromDictionaryWithPrefix(IDictionary<String, String> dictionary, String prefix)
        {
            var contextProperties = new ContextProperties();
            // A null prefix becomes "ContextProperties", the same default that
            // ToDictionaryWithPrefix uses.
            Utilities.UpdateProperties(dictionary, contextProperties, prefix ?? "ContextProperties");
            return contextProperties;
        }

        public IDictionary<String, String> ToDictionaryWithPrefix(String prefix)
        {
            // Keys are written under the same default prefix that FromDictionaryWithPrefix reads.
            return Utilities.ToDictionary(typeof(PROPERTY), this, prefix ?? "ContextProperties");
        }
        #endregion


    } //ContextProperties    
}
