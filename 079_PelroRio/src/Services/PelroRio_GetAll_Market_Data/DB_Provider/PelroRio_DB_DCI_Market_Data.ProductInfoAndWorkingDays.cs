using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.DCI_Rollover_DataContract;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    /// <summary>
    /// The reads that the service and the DCI pricing call and that were not in the code: a product
    /// class's details, a date moved by working days, and a deal's rollover details.
    /// </summary>
    partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// The Product_Class row of the internal product class; ResponseStatus is false when there is none.
        /// </summary>
        public ProductInfo_Response DB_Get_ProductInfo(ProductInfo_Request oReq)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) WHERE Internal_Product_Class = @InternalProductClass ");
                IDbDataParameter[] IDB = { oConn.GetINParameter("@InternalProductClass", oReq.InternalProductClass, DbType.String) };
                ProductInfo_Response oRes = oConn.GetDataTable(SQL.ToString(), IDB).ToList<ProductInfo_Response>().FirstOrDefault() ?? new ProductInfo_Response();
                oRes.ResponseStatus = oRes.Product_Id != null;
                return oRes;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// sDate moved by iDaysToAdd working days (back for a negative number): a day counts when it is
        /// no Saturday or Sunday and no holiday of the deposit, alternate or local currency.
        /// </summary>
        public AddWorkingDays_Response AddWorkingDays_ValueDate(AddWorkingDays_Request oReq)
        {
            string sCurrencies = string.Join(",", new[] { oReq.DepoCcy, oReq.AltCcy, oReq.LocalCcy }.Where(c => !string.IsNullOrEmpty(c)));
            DateTime dDate = Convert.ToDateTime(oReq.sDate);
            int iStep = Math.Sign(oReq.iDaysToAdd);
            for (int iAdded = 0; iAdded != oReq.iDaysToAdd;)
            {
                dDate = dDate.AddDays(iStep);
                if (dDate.DayOfWeek != DayOfWeek.Saturday && dDate.DayOfWeek != DayOfWeek.Sunday
                    && DB_CheckHoliday(Core_Date.PelroRioDate(dDate), sCurrencies).Rows.Count == 0)
                {
                    iAdded += iStep;
                }
            }
            return new AddWorkingDays_Response { sFinalDate = Core_Date.PelroRioDate(dDate), ResponseStatus = true };
        }

        /// <summary>
        /// The deal (Deals, DealsMisc) and its customer (CustomerDetails) of the deal number.
        /// </summary>
        public DataTable DB_GetRolloverInfo(Request_DCI_GetRolloverInfo oReq)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH(NOLOCK) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM WITH(NOLOCK) ON DM.OptionId = D.OptionId ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails C WITH(NOLOCK) ON C.CustomerId = D.CustomerId ");
                SQL.AppendLine(" WHERE D.OptionId = @DealNumber ");
                IDbDataParameter[] IDB = { oConn.GetINParameter("@DealNumber", oReq.DealNumber, DbType.String) };
                return oConn.GetDataTable(SQL.ToString(), IDB);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
