/*
 * Handles four event-screen requests. Each method passes its request object unchanged to the
 * matching DB_Events method, casts the result to a DataTable and turns the rows into an array of
 * the response contract. All four share the one odb instance held by the service object. None of
 * them keeps other state or needs another method to run first, so they can be called in any order.
 */
using PelroRio.DB_Provider.Events;
using PelroRio.DataContracts.Events;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.UCP_Events
{
    /// <summary>
    /// Service implementation of IUCP_Events; the DB_Events instance is created by the field
    /// initializer, and every error is wrapped in PelroRioServiceException.
    /// </summary>
    public class UCP_Events : IUCP_Events
    {
        /// <summary>
        /// Built once per UCP_Events object and reused by all four methods. Because the field
        /// initializer runs outside any try block, an exception from the DB_Events constructor
        /// reaches whoever creates the service object without being wrapped.
        /// </summary>
        DB_Events odb = new DB_Events();

        #region EventViewer
        /// <summary>
        /// To Get Details 
        /// </summary>
        public PelroRio.DataContracts.Events.outEventViewer[] FillGridEventViewer(PelroRio.DataContracts.Events.FillGridEventViewer oReq)
        {
            try
            {
                DataTable dt = new DataTable();
                // The cast assumes EventViewer returns a DataTable. If it returns another type,
                // the InvalidCastException is caught below and wrapped the same way as a database
                // error.
                return ((DataTable)odb.EventViewer(oReq)).ToList<outEventViewer>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion EventViewer

        #region SwiftMessge
        /// <summary>
        /// To Get Details 
        /// </summary>
        public PelroRio.DataContracts.Events.SwiftMsg[] SwiftMessge(PelroRio.DataContracts.Events.GetSwiftMsg oReq)
        {
            try
            {
                DataTable dt = new DataTable();
                // The GetSwiftMsg request goes through as is, and each returned row becomes one
                // SwiftMsg element.
                return ((DataTable)odb.SwiftMessge(oReq)).ToList<SwiftMsg>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion SwiftMessge

        #region GetCustomerCptyName
        /// <summary>
        /// To Get Details 
        /// </summary>
        public PelroRio.DataContracts.Events.GetCustomerCptyName[] GetCustomerCounterPartyName(PelroRio.DataContracts.Events.SetCustomerCptyName oReq)
        {
            try
            {
                DataTable dt = new DataTable();
                // The public name differs from the DB method it calls, DB_GetCustomerCptyName. The
                // SetCustomerCptyName request is forwarded unchanged, and the rows come back as
                // GetCustomerCptyName contracts.
                return ((DataTable)odb.DB_GetCustomerCptyName(oReq)).ToList<GetCustomerCptyName>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion GetCustomerCptyName

        #region EventsStatus

        /// <summary>
        /// To Get Details 
        /// </summary>
        public PelroRio.DataContracts.Events.outEventStatusTAb[] EventsStatus(PelroRio.DataContracts.Events.FillEventStatusTab oReq)
        {
            try
            {
                DataTable dt = new DataTable();
                // Same pattern as the other three methods: forward the request, cast to DataTable,
                // map rows to outEventStatusTAb.
                return ((DataTable)odb.EventsStatus(oReq)).ToList<outEventStatusTAb>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion EventsStatus
    }
}
