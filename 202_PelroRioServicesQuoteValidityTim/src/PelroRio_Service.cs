/*
 * Exposes the quote validity timer operations as a WCF service contract and implements each one by
 * passing the call straight to a DB_QuoteValidityTimer instance. The implementation adds no logic
 * beyond turning any exception into a FaultException that carries the innermost exception's
 * message, so clients receive database errors as SOAP faults.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Quote_Validity_Timer
{
    public class QuoteValidityTimer : IQuoteValidityTimer
    {
        /// <summary>
        /// Data-access object created with the service instance; each operation's finally block
        /// sets it to null after its single call.
        /// </summary>
        DB_QuoteValidityTimer oDB = new DB_QuoteValidityTimer();

        public DC_QuoteValidityTimer[] GetQuoteValidityTimer(string Entity_Id)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetQuoteValidityTimer(Entity_Id);
                // The rows are turned into data contract objects and copied into an array before
                // the finally block disposes the table.
                return dt.ToList<DC_QuoteValidityTimer>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault carries the root
                // error message rather than the message of any wrapper.
                var soapException = new FaultException(ex.GetBaseException().Message);
                throw soapException;
            }
            finally
            {
                oDB = null;
                dt?.Dispose();
            }
        }

        public bool InsertUpdateQuoteValidityTimer(DC_QuoteValidityTimer[] strAddQueue, string Entity_Id)
        {
            try
            {

                return oDB.DB_InsertUpdateQuoteValidityTimer(strAddQueue, Entity_Id);
            }
            catch (Exception ex)
            {
                var soapException = new FaultException(ex.GetBaseException().Message);
                throw soapException;
            }
            finally
            {
                oDB = null;
            }
        }

        public bool DeleteRow(DC_QuoteValidityTimer[] strAddQueue, string Entity_Id)
        {
            try
            {
                return oDB.DB_DeleteRow(strAddQueue, Entity_Id);
            }
            catch (Exception ex)
            {
                var soapException = new FaultException(ex.GetBaseException().Message);
                throw soapException;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Quote_Validity_Times arrives here as a string, although the data contract holds it as a
        /// long; the data layer trims it and compares it as a string parameter.
        /// </summary>
        public bool CheckDuplicate(string ID, string Entity_Id, string Customer_Segment, string Quote_Validity_Times)
        {
            try
            {

                return oDB.DB_CheckDuplicate(ID, Entity_Id, Customer_Segment, Quote_Validity_Times);
            }
            catch (Exception ex)
            {
                var soapException = new FaultException(ex.GetBaseException().Message);
                throw soapException;
            }
            finally
            {
                oDB = null;
            }
        }

    }


    #region WCF - Web or WebService Interface
    /// <summary>
    /// Contract published to clients; each operation maps one-to-one onto the method of the same
    /// name in QuoteValidityTimer.
    /// </summary>
    [ServiceContract]
    public interface IQuoteValidityTimer
    {
        [OperationContract]
        DC_QuoteValidityTimer[] GetQuoteValidityTimer(string Entity_Id);

        [OperationContract]
        bool DeleteRow(DC_QuoteValidityTimer[] strAddQueue, string Entity_Id);

        [OperationContract]
        bool InsertUpdateQuoteValidityTimer(DC_QuoteValidityTimer[] strAddQueue, string Entity_Id);

        [OperationContract]
        bool CheckDuplicate(string ID, string Entity_Id, string Customer_Segment, string Quote_Validity_Times);

    }

    #endregion
}
