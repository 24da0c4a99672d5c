/*
 * Hosts the WCF service implementations. EmailMonitor is the path clients use: each operation
 * creates a DB_EmailMonitor, runs one query or update through it, converts any returned DataTable
 * into a data-contract array with the ToList extension, and wraps every exception in
 * PelroRioServiceException. Service1 and CompositeType implement the sample operations of
 * IService1 and do not touch the database.
 */
namespace PelroRio.Services.EmailMonitor.V47 {
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;

    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
    public class Service1 : IService1
    {
        /// <summary>
        /// Echoes the number back in a fixed sentence, so an input of 5 gives "You entered: 5".
        /// </summary>
        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                // With the default StringValue of "Hello " and BoolValue true, the returned object
                // carries "Hello Suffix". If BoolValue is false, the object comes back unchanged.
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }


    /// <summary>
    /// This class consits of all the methods required for Email Monitor.
    /// </summary>
    public class EmailMonitor : IEmailMonitor
    {


        /// <summary>
        /// Method to get the data for Event dropdown in Email Monitor.
        /// </summary>
        public PelroRio.Services.EmailMonitor.V47.DataContract.DC_Event[] GetEvent()
        {
            DBProvider.DB_EmailMonitor objDBProvider = new DBProvider.DB_EmailMonitor();
            DataTable dt = null;
            try
            {
                // DB_GetEvent rethrows its own errors, so any database failure lands in the catch
                // below.
                dt = objDBProvider.DB_GetEvent();

                return dt.ToList<DataContract.DC_Event>().ToArray();

            }
            catch (Exception ex)
            {
                // Every failure reaches the client wrapped as PelroRioServiceException, including
                // failures from the database layer.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
                // This runs after the return value has been computed, so the table is disposed
                // only once the conversion has finished.
                if (dt != null) dt.Dispose();
            }

        }

        
            /// <summary>
            /// Method to get the data for Template dropdown in Email Monitor.
            /// </summary>
        public PelroRio.Services.EmailMonitor.V47.DataContract.DC_Template[] GetTemplate()
        {
            DBProvider.DB_EmailMonitor objDBProvider = new DBProvider.DB_EmailMonitor();
            DataTable dt = null;
            try
            {
                dt = objDBProvider.DB_GetTemplate();

                return dt.ToList<DataContract.DC_Template>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Method to get details for grid in Email MOnitor.
        /// </summary>
        /// <param name="xmlParam"></param>
        public PelroRio.Services.EmailMonitor.V47.DataContract.DC_EmailMonitorData[] GetEmailMonitorData(string xmlParam)
        {
            DBProvider.DB_EmailMonitor objDBProvider = new DBProvider.DB_EmailMonitor();
            DataTable emailMonitorData = null;

            try
            {
                // The xmlParam string is passed through untouched, and all filtering is left to
                // the stored procedure.
                emailMonitorData  = objDBProvider.DB_GetEmailMonitorData(xmlParam);
                // Null here means the stored procedure reported an error text, and the client
                // receives a null array rather than a fault.
                if (emailMonitorData == null)
                {
                    return null;
                }
                return emailMonitorData.ToList<DataContract.DC_EmailMonitorData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
            }
        }
        public bool GetReSendData(PelroRio.Services.EmailMonitor.V47.DataContract.DC_UpdateID[] ID)
        {
            DBProvider.DB_EmailMonitor objDBProvider = new DBProvider.DB_EmailMonitor();

            try
            {
                // Passes the whole array with the EmailMode of its first element, so a single mode
                // applies to every row in the request. An empty or null array fails at this index,
                // and the error reaches the client wrapped in PelroRioServiceException.
                bool isUpdatedSucessfully = objDBProvider.ReSendData(ID, ID[0].EmailMode);
                return isUpdatedSucessfully;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
            }
        }


    }
}
