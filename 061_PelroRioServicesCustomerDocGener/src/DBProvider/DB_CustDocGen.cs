/*
 * Reads customer document-generation data from the database and returns raw DataTables for the
 * service layer. One method runs the CAB_CustomerDocGenerated stored procedure with the caller's
 * filters plus the configured database names. The other builds a query joining document tracking
 * rows, deals and stored images for one customer. Both methods set the instance field oConn from
 * the factory at their start and null it in finally, so no setup call is needed first. On any
 * error they roll back and rethrow the innermost exception's message as a FaultException.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.CustomerDocGeneration.DBProvider
{
    public class DB_CustDocGen
    {
        /// <summary>
        /// Holds the query text built by DB_GetFileDetails and is cleared in that method's finally
        /// block.
        /// </summary>
        private StringBuilder SQL;
        IFINIQDBAccess oConn;

        /// <summary>
        /// The dates are passed through as strings without parsing, and the entity id is converted
        /// to its decimal text. The result is whatever table the procedure returns.
        /// </summary>
        internal DataTable DB_Get_CustomerDocGenerated( string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable iRetResult = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {

                // The array starts with one slot and is grown to 14 here, one slot per parameter
                // below.
                Array.Resize(ref parameters, 14);
                parameters[0] = oConn.GetINParameter("@ServerName", serverName, DbType.String);
                parameters[1] = oConn.GetINParameter("@CustomerID", Cust_Id, DbType.String);
                parameters[2] = oConn.GetINParameter("@Entity_ID", I_Entity_Id.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@PF_Folder_Name", PF_Folder_Name, DbType.String);
                parameters[4] = oConn.GetINParameter("@fromDate", I_FromDate, DbType.String);
                parameters[5] = oConn.GetINParameter("@toDate", I_Todate, DbType.String);
                // Slots 6 to 13 take their values from the PELRORIO_DBN singleton, not from the
                // caller.
                parameters[6] = oConn.GetINParameter("@DB_Collateral", PELRORIO_DBN.Instance().CollateralDBName, DbType.String);
                parameters[7] = oConn.GetINParameter("@DB_Customer", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                parameters[8] = oConn.GetINParameter("@DB_DCD", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                parameters[9] = oConn.GetINParameter("@DB_Definition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                parameters[10] = oConn.GetINParameter("@DB_Docgen", PELRORIO_DBN.Instance().DOCGENDBName, DbType.String);
                parameters[11] = oConn.GetINParameter("@DB_PelroRio_Common", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                parameters[12] = oConn.GetINParameter("@DB_PelroRioLoginDB", PELRORIO_DBN.Instance().LoginDBName, DbType.String);
                parameters[13] = oConn.GetINParameter("@DB_Rates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                iRetResult = oConn.GetDataTableFromStProc("CAB_CustomerDocGenerated", parameters);
               
            }
            catch (Exception excep)
            {
                // GetBaseException takes the innermost exception, so the client sees the root
                // message even when the error arrives wrapped.
                oConn.RollBackTransaction(true);
                throw new System.ServiceModel.FaultException(excep.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
            }
            return iRetResult;
        }

        /// <summary>
        /// Returns one row per stored image on tracking rows of the customer's deals. The column
        /// aliases equal the property names of GetFileDetailsDTO.
        /// </summary>
        internal DataTable DB_GetFileDetails(string customerid)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable iRetResult = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine("  SELECT DTI.DGI_IMAGE AS GeneratedFileBytes,DTI.DOC_TYPE AS    GeneratedFileExtension , DT.Event_Code AS TransactionEvent  ,DT.Note_Ref_ID AS PrimaryTransactionNumber ");
                // The database names are joined into db..table names, which resolve to the default
                // schema. WITH(NOLOCK) reads without shared locks and can return uncommitted rows.
                SQL.AppendLine("FROM	"+PELRORIO_DBN.Instance().DOCGENDBName+"..DocGen_Tracking DT WITH(NOLOCK)");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND ");
                SQL.AppendLine(" ON ND.Note_Deal_id =DT.Note_Ref_id");
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image DTI WITH(NOLOCK) ");
                SQL.AppendLine("  ON DTI.DGT_ID =DT.DGT_ID");
                // The customer id is the only bound value, so the one-slot parameter array is
                // enough.
                SQL.AppendLine("  WHERE ND.Customer_id=@CustomerID ");
                parameters[0] = oConn.GetINParameter("@CustomerID", customerid, DbType.String);

                iRetResult = oConn.GetDataTable(SQL.ToString(), parameters);

            }
            catch (Exception excep)
            {
                oConn.RollBackTransaction(true);
                throw new System.ServiceModel.FaultException(excep.GetBaseException().Message);
            }

            finally
            {
                // SQL is assigned as the first step of try, so it is set before any failure this
                // block can reach.
                SQL.Clear();
                oConn= null;
            }
            return iRetResult;
        }
    }
}
