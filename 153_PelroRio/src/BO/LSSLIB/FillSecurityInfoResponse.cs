/*
 * Carries the outcome of a security-info fill: a transaction status and a DataTable of results.
 * The status starts as Db_Error and the table starts empty, so a response that is never filled in
 * reads as an error with no rows. Disposing the object disposes the table.
 */
using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using System.Security.Principal;
using PelroRio.NDLib.Core.Com;
using System.Runtime;

namespace PelroRio.BO.LSSLIB
{
    internal class FillSecurityInfoResponse: IDisposable
    {
        internal Database_Transaction_Response DTR_FillSecurityInfo;

        internal DataTable SecurityInfoDataTable;

        internal FillSecurityInfoResponse()
        {
            // A caller must overwrite this on success, because nothing in this type ever changes
            // it.
            DTR_FillSecurityInfo = Database_Transaction_Response.Db_Error;
            SecurityInfoDataTable = new DataTable();
        }

        #region "IDisposable Support"
        // To detect redundant calls
        private bool disposedValue;

        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    //dispose managed state(managed objects)
                    if (SecurityInfoDataTable != null)
                    {
                        SecurityInfoDataTable.Dispose();
                    }
                }
            }
            this.disposedValue = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
