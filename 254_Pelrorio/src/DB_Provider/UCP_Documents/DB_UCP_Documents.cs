/*
 * Reads document-viewer, document-history and document-detail rows through stored procedures in
 * the common database, and builds a customer or product name list for a note with inline SQL. Each
 * method takes a new accessor from PELRORIO_DB_FACTORY into the shared oConn field and passes its
 * inputs only as named parameters. It returns the DataTable the accessor gives back, then resets
 * oConn to null in its finally block. The field therefore holds an accessor only while a call is
 * running. Only database names are concatenated into the SQL text.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace PelroRio.DB_Provider.UCP_Documents
{
    class DB_UCP_Documents
    {
        /// <summary>
        /// Set at the start of every method here and reset to null in each finally block, so no
        /// accessor is kept from one call to the next.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// DB_Get_CustomerCptyName declares a local StringBuilder with this same name, which hides
        /// the field inside that method.
        /// </summary>
        StringBuilder SQLData = new StringBuilder();

        /// <summary>
        /// Returns the document-viewer grid rows for one customer and note from
        /// USP_UCP_DocumentViewerTab. The customer id, note id and login id are passed as named
        /// input parameters.
        /// </summary>
        public DataTable DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string strUseDocgenDBForDocumentTracking,string UserID)
        {
            try
            {
                IDbDataParameter[] proParam = new IDbDataParameter[4];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                proParam[0] = oConn.GetINParameter("@customerId", customerId);
                proParam[1] = oConn.GetINParameter("@noteMasterId", noteMasterId);
                proParam[2] = oConn.GetINParameter("@loginId", UserID);

                return oConn.GetDataTableFromStProc("USP_UCP_DocumentViewerTab", proParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the history rows for one document tracking id from
        /// usp_UCP_DocumentHistoryViewerTab, sending the login id along with it.
        /// </summary>
        public DataTable DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            try
            {
                IDbDataParameter[] proParam = new IDbDataParameter[4];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Shrinks the parameter array to two entries, so only the two parameters set below
                // are handed to the stored procedure.
                Array.Resize(ref proParam, 2);
                proParam[0] = oConn.GetINParameter("@DGTID", DGTID);
                proParam[1] = oConn.GetINParameter("@loginId", UserID);

                return oConn.GetDataTableFromStProc("usp_UCP_DocumentHistoryViewerTab", proParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Fetches the detail rows of one document from usp_UCP_DocumentDetailsTab using seven
        /// named inputs: link, document type, DVH_ID, note id, deal number, customer id and login
        /// id.
        /// </summary>
        public DataTable DB_Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] proParam = new IDbDataParameter[7];

                // The resize leaves the length at seven, matching the seven slots filled below, so
                // every slot must be set before the procedure call.
                Array.Resize(ref proParam, 7);

                proParam[0] = oConn.GetINParameter("@link", link);
                proParam[1] = oConn.GetINParameter("@docType", docType);
                proParam[2] = oConn.GetINParameter("@DVH_ID", DVH_ID);
                proParam[3] = oConn.GetINParameter("@Note_masterId", noteMasterId);
                proParam[4] = oConn.GetINParameter("@Note_deal_No", dealNo);
                proParam[5] = oConn.GetINParameter("@Customer_Id", customerId);
                proParam[6] = oConn.GetINParameter("@loginId", UserID);

                return oConn.GetDataTableFromStProc("usp_UCP_DocumentDetailsTab", proParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Builds a name list for a note with four columns: Customer_Id, Customer_Name,
        /// Active_YNFlag and Deal_Customer_Type. With custorprod true it lists the deal customers,
        /// adding rule-output customers when UCP_UseCustomerFromROHinEventTab is "Y". With false it
        /// lists the product itself. Both shapes use the same columns, so callers read either one
        /// the same way.
        /// </summary>
        public DataTable DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab, bool custorprod)
        {
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder SQLData = new StringBuilder();
                IDbDataParameter[] oDataParam = new IDbDataParameter[1];

                if (custorprod)
                {
                    SQLData = new StringBuilder();
                    // The first SELECT picks the note's active deals. The second, after UNION,
                    // adds inactive deals only when Deletion_Reason is TRANSFER, SWITCH or SPLIT;
                    // isnull turns a missing reason into an empty string, which fails the IN test.
                    // UNION also drops rows that are duplicated across the parts.
                    SQLData.AppendLine("Select DISTINCT Customer_Id,Customer_Name\t,Active_YNFlag ,Deal_Customer_Type FROM ");
                    SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK)");
                    SQLData.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                    SQLData.AppendLine("and Active_YNFlag = 'Y'");
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("Select DISTINCT Customer_Id,Customer_Name \t,Active_YNFlag,Deal_Customer_Type FROM ");
                    SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK)");
                    SQLData.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                    SQLData.AppendLine("and (Active_YNFlag = 'N' AND isnull(Nd.Deletion_Reason,'') in('TRANSFER','SWITCH','SPLIT'))");
                    // Only the exact string "Y" adds this part. It takes customers whose
                    // CustomerID appears in RH_Misc2 of Rule_Output_History rows targeting the
                    // note, but only where RH_Formula, with 'NA' removed, converts to a nonzero
                    // float. For example, a formula of '0' leaves the customer out and '2.5' keeps
                    // it. These rows are always flagged 'Y' with type Customer.
                    if (UCP_UseCustomerFromROHinEventTab == "Y")
                    {
                        SQLData.AppendLine("UNION");
                        SQLData.AppendLine("select CustomerID, CustomerName, 'Y' as Active_YNFlag, 'Customer' as Deal_Customer_Type FROM ");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (NOLOCK)");
                        SQLData.AppendLine("WHERE CustomerID in (select distinct(RH_Misc2) from");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History WITH (NOLOCK)");
                        SQLData.AppendLine("where RH_Target_Field  = @noteMasterId AND convert(FLOAT, replace(RH_Formula,'NA','')) <> 0)");
                    }

                }
                else
                {
                    // Product branch: the note's own id and product name fill the customer
                    // columns, flagged 'Y' with type Product.
                    SQLData = new StringBuilder();
                    SQLData.AppendLine("select Note_Master_Id as Customer_Id, Product_Name as Customer_Name, 'Y' as Active_YNFlag, 'Product' as Deal_Customer_Type FROM ");
                    SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH (NOLOCK)");
                    SQLData.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                }

                // A null note id is sent as an empty string. The single @noteMasterId parameter
                // serves every place the name appears in the text, in either branch.
                oDataParam[0] = oConn.GetINParameter("@noteMasterId", noteMasterId ?? "");
                return oConn.GetDataTable(SQLData.ToString(), oDataParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
