/*
 * Tracks which login owns each RFQ request id, in one static concurrent map shared across all
 * threads and callers. AddSubscription trims both strings and replaces any existing owner of that
 * id. RemoveSubscription drops one id. RemoveAllSubscriptionforLogin finds every id owned by a
 * login and removes each one through RemoveSubscription. The first two methods rethrow errors,
 * while the bulk removal logs a warning and returns false.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.PublishNews.DataContract;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.Services.PublishNews.HelperClass
{
    internal class RFQCallBackSubscription
    {
        /// <summary>
        /// Keys are trimmed request ids and values are trimmed login ids; each id maps to at most
        /// one login.
        /// </summary>
        public static ConcurrentDictionary<string, string> RFQSubscriber = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// A null RFQRequestID or LoginId throws NullReferenceException at the first Trim, and that
        /// exception is rethrown to the caller.
        /// </summary>
        public static bool AddSubscription(string RFQRequestID, string LoginId, Logger oLogger)
        {
            string strLoginId = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // An existing entry is removed first, so that the TryAdd below installs the new
                // login; TryAdd alone would leave the old owner in place. For example, with
                // 'R1'->'U1' present, calling AddSubscription(" R1 ", "U2") leaves 'R1'->'U2'.
                if (RFQSubscriber.ContainsKey(RFQRequestID.Trim()))
                {
                    RFQSubscriber.TryRemove(RFQRequestID.Trim(), out strLoginId);
                }
                RFQSubscriber.TryAdd(RFQRequestID.Trim(), LoginId.Trim());

                oLogger.LogDebugMessage("Login : " + LoginId + " subscribed for RFQ Request Id " + RFQRequestID + ".");


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public static bool RemoveSubscription(string RFQRequestID , Logger oLogger)
        {
            string strLoginId = null;
            try
            {
                // An unknown id still returns true. TryRemove leaves strLoginId null, so the log
                // line shows an empty login.
                RFQSubscriber.TryRemove(RFQRequestID.Trim(), out strLoginId);
                oLogger.LogDebugMessage("Login : " + strLoginId + " unsubscribed for RFQ Request Id " + RFQRequestID + ".");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public static bool RemoveAllSubscriptionforLogin(string LoginId, Logger oLogger)
        {
            try
            {
                // The comparison ignores case through ToUpper, and the matches are materialized
                // with ToArray before any removal. For example,
                // {'R1':'User','R2':'USER','R3':'Other'} with LoginId "user" yields R1 and R2 in
                // no set order. LoginId is not trimmed here while stored values are, so padding on
                // the argument prevents a match.
                string[] arrRRFId = (from keys in RFQSubscriber where keys.Value.ToUpper() == LoginId.ToUpper() select keys.Key).ToArray();
                oLogger.LogDebugMessage(arrRRFId.Length.ToString() + " subscription found Login '" + LoginId + "'.");
                foreach (string strRFQRequestid in arrRRFId)
                {
                    RemoveSubscription(strRFQRequestid, oLogger);
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogWarningMessage("RemoveAllSubscriptionforLogin : " + ex.GetBaseException().Message);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
