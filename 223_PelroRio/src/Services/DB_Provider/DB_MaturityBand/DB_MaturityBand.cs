/*
 * Reads and writes maturity, notional and delta band rows, along with product, asset and
 * common-data lookups, by building SQL text and running it on an IFINIQDBAccess accessor obtained
 * from PELRORIO_DB_FACTORY. The read methods return DataTables filtered by entity. When the
 * product-based tier flag is "Y" they also filter by product, and the maturity and notional reads
 * first turn a product name into its code. The write methods change a band row and then append an
 * audit row to the band's _Log table, with most paths numbering that row as the log's current
 * maximum AuditID plus one. A commit is issued only after both statements report success. Every
 * method catches failures and rethrows a new exception carrying only the innermost exception's
 * message.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Bands;

namespace PelroRio.Services.DB_Provider.DB_MaturityBand
{
    /// <summary>
    /// Holds its SQL builders and accessor as fields, but every method assigns new ones before
    /// using them, so no value carries from one call into the next; the methods that have a finally
    /// block also set the fields back to null when they finish.
    /// </summary>
    internal class DB_MaturityBand
    {
        /// <summary>
        /// Main SQL text. Write paths replace it with a fresh builder after the first statement has
        /// run, so the audit insert text starts empty and doesn't repeat the delete, insert or
        /// update text.
        /// </summary>
        StringBuilder strSQl;
        /// <summary>
        /// Used only by the maturity and notional reads for the product-name to product-code
        /// lookup, kept apart from strSQl so both queries can be built within one call.
        /// </summary>
        StringBuilder strsql2;

        /// <summary>
        /// Accessor for the current call, taken for whichever database the method needs; in the
        /// write paths the band statement, the AuditID read, the audit insert and the commit all go
        /// through this same instance.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Removes one maturity or notional band by entity and ID and records the band's values in
        /// the matching _Log table, returning true only when the delete and the audit insert both
        /// succeed and the commit call is made. BandDelta and any other type return false without
        /// running SQL. The logged values come from the request structure, not from the row that
        /// was removed.
        /// </summary>
        internal bool Delete_Band_Data(PelroRio_BandType.BandType BandType, Band_Parameter stuctAllDeltaBand_Struct)
        {
            try
            {
                strSQl = new StringBuilder();
                // Every table name in the SQL is prefixed with PELRORIO_DBN's DCD database name,
                // so each statement names its database explicitly.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // These two parameters feed only the DELETE; each audit insert builds its own
                // parameter array afterwards.
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                oParams[0] = oConn.GetINParameter("@EntityID", stuctAllDeltaBand_Struct.I_Band_Entity, DbType.String);
                oParams[1] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                switch (BandType) {
                    case PelroRio_BandType.BandType.BandMaturity:
                        // The transaction opens before the DELETE so that, on the success path,
                        // the delete and its audit row are committed by the single
                        // CommitTransaction call below.
                        oConn.BeginTransaction(OnErrorAction.RollBack);
                        // Both the entity and the ID must match, so an ID belonging to another
                        // entity is not matched.
                        strSQl.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity WITH (ROWLOCK)  where BM_Entity_Id=@EntityID AND ID=@ID ");


                        // The audit step runs only when the delete call reports success; a false
                        // result skips to the return false after this block.
                        if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                        {

                            // All twelve slots are filled here, and null currency or denomination
                            // values are bound as empty strings rather than left null.
                            IDbDataParameter[] oMatParams = new IDbDataParameter[12];
                            strSQl = new StringBuilder();
                            oMatParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                            oMatParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                            oMatParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                            oMatParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                            oMatParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                            oMatParams[5] = oConn.GetINParameter("@strProduct", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                            oMatParams[6] = oConn.GetINParameter("@EntityID", stuctAllDeltaBand_Struct.I_Band_Entity, DbType.String);
                            oMatParams[7] = oConn.GetINParameter("@productCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                            // BM_ProductCcy is the maturity currency field on the request; the
                            // notional branches read BN_ProductCcy and the delta branches
                            // ProductCcyPair.
                            if (stuctAllDeltaBand_Struct.BM_ProductCcy != null) {
                                oMatParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BM_ProductCcy, DbType.String);
                            }
                            else {
                                oMatParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);
                            }
                            if (stuctAllDeltaBand_Struct.DenominationMat != null) {
                                oMatParams[9] = oConn.GetINParameter("@DenominationMat", stuctAllDeltaBand_Struct.DenominationMat, DbType.String);
                            }
                            else {
                                oMatParams[9] = oConn.GetINParameter("@DenominationMat", "", DbType.String);
                            }
                            // LoginID and IpAdress end up in the log's AuditActionBy and AuditIp
                            // columns.
                            oMatParams[10] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                            oMatParams[11] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                            long maxID = 0;
                            StringBuilder strsql1 = new StringBuilder();
                            // ISNULL turns the maximum of an empty log into 0, so the first audit
                            // row gets AuditID 1; with a current maximum of 41 the new row gets
                            // 42. The value is read with NOLOCK and then concatenated into the
                            // insert text rather than bound as a parameter.
                            strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity_Log WITH(NOLOCK)");
                            maxID = oConn.ExecuteIntegerScalar(strsql1.ToString());
                            maxID++;
                            if (maxID == 0) {
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                            strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity_Log(AuditID,");
                            strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcy,DenominationMat ,BM_Entity_Id ,IUDType ");
                            strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
                            // Fixed literals fill IUDType 'D', Old_New_Flag 'O' and SequenceId
                            // '1'; AuditActionAt comes from the database server's getdate(), not
                            // from the application clock.
                            strSQl.AppendLine(")Values(" + maxID.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationMat,@EntityID,'D',@UserID,getdate(),'O','1',@IpAdress,@productCode)");
                            if (oConn.ExecuteSQL(strSQl.ToString(), oMatParams)) {
                                // This is the only true return in the maturity branch; it needs
                                // both ExecuteSQL calls to have succeeded.
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                        }
                        return false;
                    // Same delete-then-log sequence for BandNotional and BandNotional_Log, keyed
                    // on BN_Entity_Id and ID.
                    case PelroRio_BandType.BandType.BandNotional:
                        strSQl.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional WITH (ROWLOCK) where BN_Entity_Id=@EntityID AND ID=@ID ");

                        if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                        {
                            // Ten slots, all filled; a null BN_ProductCcy or DenominationCcy is
                            // bound as an empty string.
                            IDbDataParameter[] oNotParams = new IDbDataParameter[10];
                            strSQl = new StringBuilder();
                            oNotParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                            oNotParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                            oNotParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                            oNotParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                            oNotParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                            oNotParams[5] = oConn.GetINParameter("@EntityID", stuctAllDeltaBand_Struct.I_Band_Entity, DbType.String);
                            oNotParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                            oNotParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                            if (stuctAllDeltaBand_Struct.BN_ProductCcy != null) {
                                oNotParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BN_ProductCcy, DbType.String);
                            }
                            else {
                                oNotParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);
                            }
                            if (stuctAllDeltaBand_Struct.DenominationCcy != null) {
                                oNotParams[9] = oConn.GetINParameter("@DenominationCcy", stuctAllDeltaBand_Struct.DenominationCcy, DbType.String);
                            }
                            else {
                                oNotParams[9] = oConn.GetINParameter("@DenominationCcy", "", DbType.String);
                            }
                            long maxID = 0;
                            StringBuilder strsql1 = new StringBuilder();
                            // Numbering works as in the maturity branch, but reads from the
                            // notional log, so the two logs count their AuditIDs independently.
                            strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log WITH(NOLOCK)");
                            maxID = oConn.ExecuteIntegerScalar(strsql1.ToString());
                            maxID++;
                            if (maxID == 0) {
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                            strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log(AuditID,");
                            strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcy,DenominationCcy ,BN_Entity_Id ,IUDType ");
                            strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
                            // The notional log row takes DenominationCcy in the column where the
                            // maturity log has DenominationMat, and Product_Code is written as the
                            // literal ''.
                            strSQl.AppendLine(")Values(" + maxID.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationCcy,@EntityID,'D',@UserID,getdate(),'O','1',@IpAdress,'')");

                            if (oConn.ExecuteSQL(strSQl.ToString(), oNotParams)) {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }

                        }
                        return false;
                    // BandDelta and any other band type end here with false and no database call.
                    default:
                        return false;
                }

            }
            catch (Exception ex) {
                // GetBaseException returns the innermost exception, so the WCF caller receives
                // only that message in a FaultException, without the outer exceptions or the stack
                // trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Lists products whose Tradable_Product is 'Y' from the common database's Product_Class,
        /// renaming the columns to ProductName, ProductCode, IntProductClass and ProductID and
        /// sorting the rows by product name.
        /// </summary>
        internal DataTable DB_GetProductList(long EntityId)
        {
            try
            {
                strSQl = new StringBuilder();
                // Products live in the common database, so this accessor is taken for CommonDBName
                // rather than the DCD database used by the band writes.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQl.AppendLine("SELECT Product_Name as [ProductName],Product_Code as [ProductCode], Internal_Product_Class as [IntProductClass], Product_Id as [ProductID] FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC With(NOLOCK)");
                strSQl.AppendLine(" where Tradable_Product ='Y'");
                strSQl.AppendLine(" order by PC.Product_Name ");
 
                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block runs on both the return and the throw path; the DataTable has
                // already been handed back, so only the field references are dropped.
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Returns delta bands for one entity, paired with Product_Class rows so each result shows
        /// a product name, or 'Default' when the band's code is DEFAULT in any letter case. Product
        /// filtering applies only when strUseProductBasedDeltalTier is exactly "Y". The product
        /// string is trimmed and uppercased before the ALL and DEFAULT tests, so " all " counts as
        /// ALL.
        /// </summary>
        internal DataTable DB_GetAllBandInfo( long I_entityID,  string strProduct,string strUseProductBasedDeltalTier)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The numeric entity id is bound as text, for example 12 becomes "12".
                oParams[0] = oConn.GetINParameter("@EntityID", I_entityID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@strProduct", strProduct, DbType.String);
                // In the ALL case a 'Default' band satisfies the join for every Product_Class row,
                // but the CASE gives each of those pairs the same output, so DISTINCT leaves a
                // single row for it.
                strSQl.AppendLine("SELECT distinct ID,BandCode,BandDescription,LowerBound,UpperBound,ProductccyPair,DenominationDelta,BD_Entity_ID,case when upper(BD.Product_code) ='DEFAULT' then 'Default' else  PC.Product_Name END as Product_code FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta BD " + DB_Com_Methods.WNLC());
                strSQl.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                // WHERE 1=1 lets every later filter begin with AND, whichever branches are taken.
                strSQl.AppendLine(" WHERE  1=1  ");
                 

               // The comparison is exact and case-sensitive: "y", "N" or null skip all product
               // filters, leaving only the entity filter and no condition linking BD to PC.
               if (strUseProductBasedDeltalTier == "Y")
                    {
                        // Trim and ToUpper run on strProduct directly, so with the flag set a null
                        // product throws here and reaches the caller as a FaultException.
                        if (strProduct.Trim().ToUpper() == "ALL")
                        {

                            strSQl.AppendLine("  AND  (BD.Product_code = PC.Product_Code OR BD.Product_code = 'Default' )");
                        }

                        if (strProduct.Trim().ToUpper() == "DEFAULT")
                        {
                            strSQl.AppendLine("  AND BD.Product_code ='Default' ");
                        }

                        // For any other value, @strProduct is compared with the stored
                        // Product_code directly, so only a value equal to a stored code matches;
                        // the maturity and notional reads instead look the name up first.
                        if (strProduct.Trim().ToUpper() != "ALL" && strProduct.Trim().ToUpper() != "DEFAULT")
                        {

                            strSQl.AppendLine("  AND  BD.Product_code = PC.Product_Code ");
                            strSQl.AppendLine("  AND BD.Product_code = @strProduct ");
                        }
                        
                    }
                    // The entity filter is appended on every path, with or without the product
                    // filters.
                    strSQl.AppendLine("AND (BD_Entity_Id = @EntityID)");
                    
                return oConn.GetDataTable(strSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        internal DataTable DB_GetAllBandInfo1( long I_entityID,  string strProduct,string strUseProductBasedMaturityTier)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[3];
                IDbDataParameter[] oParams1 = new IDbDataParameter[1];
                strSQl = new StringBuilder();
                strsql2 = new StringBuilder();

                // The accessor is for the common database, but the band table is named with its
                // DCD prefix, so one accessor serves both the lookup and the band query.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oConn.GetINParameter("@EntityID", I_entityID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@strProduct", strProduct, DbType.String);
                DataTable objTable;
                string Product = "";
                oParams1[0] = oConn.GetINParameter("@strProduct", strProduct, DbType.String);

                
                // Only ALL skips the lookup. DEFAULT still runs it, but the DEFAULT branch below
                // never reads @ProductCode, so the lookup result doesn't change that case.
                if(strProduct.ToString().ToUpper().Trim() != "ALL")
                {

                strsql2.AppendLine("Select product_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with(Nolock)");

                // The name is matched exactly as passed, without the trim applied in the ALL test
                // above.
                strsql2.AppendLine("where Product_Name = @strProduct ");

                objTable = oConn.GetDataTable(strsql2.ToString(), oParams1);

                // When several products share a name, the first returned row supplies the code;
                // with no rows, Product stays "".
                if (objTable.Rows.Count > 0)
                {

                    Product = objTable.Rows[0]["product_code"].ToString();

                }


                }
                // Bound on every path, including ALL, where it stays empty and no filter refers to
                // it.
                oParams[2] = oConn.GetINParameter("@ProductCode", Product, DbType.String);


                strSQl.AppendLine("SELECT distinct id,BandCode,BandDescription ,LowerBound  ,UpperBound, ProductCcy,DenominationMat, BM_Entity_Id ,case when upper(BM.Product_Code) ='DEFAULT' then 'Default' else  PC.Product_Name END as Product_Code FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity BM " + DB_Com_Methods.WNLC());
                strSQl.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" WHERE 1=1  ");
                
                    
                    if (strUseProductBasedMaturityTier == "Y")
                    {
                        if (strProduct.Trim().ToUpper() == "ALL")
                        {

                            // For example, with strProduct "ALL" a band coded to a listed product
                            // or coded 'Default' is kept; a band whose code has no Product_Class
                            // entry drops out.
                            strSQl.AppendLine("  AND  (BM.Product_code = PC.Product_Code OR BM.Product_code = 'Default' )");
                        }
                        if (strProduct.Trim().ToUpper() == "DEFAULT")
                        {
                            strSQl.AppendLine("  AND BM.Product_code ='Default' ");
                        }

                        if (strProduct.Trim().ToUpper() != "ALL" && strProduct.Trim().ToUpper() != "DEFAULT")
                        {

                            strSQl.AppendLine("  AND  BM.Product_code = PC.Product_Code ");
                            // For a name that resolves to code SWP, only rows stored with
                            // Product_code SWP remain.
                            strSQl.AppendLine("  AND BM.Product_code = @ProductCode ");
                        }

                    }


                strSQl.AppendLine("AND (BM_Entity_Id = @EntityID) ");
                // oParams carries @EntityID, @strProduct and @ProductCode; the text refers to
                // @EntityID and, on the specific-product path, @ProductCode.
                return oConn.GetDataTable(strSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// Notional version of the maturity read: the same name-to-code lookup and product filters
        /// over BandNotional, with rows returned in ascending ID order.
        /// </summary>
        internal DataTable DB_GetAllBandInfo2( long I_entityID,  string strProduct,string strUseProductBasedNotionalTier)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[3];
                IDbDataParameter[] oParams1 = new IDbDataParameter[1];
                strSQl = new StringBuilder();
                strsql2 = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oConn.GetINParameter("@EntityID", I_entityID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@strProduct", strProduct, DbType.String);
                DataTable objTable;
                string Product = "";
                oParams1[0] = oConn.GetINParameter("@strProduct", strProduct, DbType.String);

                
                // As in the maturity read, only ALL skips the name lookup, and an unknown name
                // leaves @ProductCode as "".
                if(strProduct.ToString().ToUpper().Trim() != "ALL")
                {

                strsql2.AppendLine("Select product_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with(Nolock)");

                strsql2.AppendLine("where Product_Name = @strProduct ");

                // The lookup reuses the common-database accessor; its result fills only the
                // Product variable used for @ProductCode.
                objTable = oConn.GetDataTable(strsql2.ToString(), oParams1);

                if (objTable.Rows.Count > 0)
                {

                    Product = objTable.Rows[0]["product_code"].ToString();

                }


                }
                oParams[2] = oConn.GetINParameter("@ProductCode", Product, DbType.String);

                strSQl.AppendLine("SELECT distinct id,BandCode,BandDescription ,LowerBound  ,UpperBound, ProductCcy,DenominationCcy, BN_Entity_Id , case when upper(BN.Product_Code) ='DEFAULT' then 'Default' else  PC.Product_Name END as Product_Code FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional BN " + DB_Com_Methods.WNLC());
                strSQl.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                strSQl.AppendLine(" WHERE 1=1 ");

                    // The tier flag has to be exactly "Y"; otherwise only the entity filter and
                    // the ORDER BY are added.
                    if (strUseProductBasedNotionalTier == "Y")
                    {

                        if (strProduct.Trim().ToUpper() == "ALL")
                        {

                            strSQl.AppendLine("  AND  (BN.Product_code = PC.Product_Code OR BN.Product_code = 'Default' )");
                        }
                        if (strProduct.Trim().ToUpper() == "DEFAULT")
                        {
                            strSQl.AppendLine("  AND BN.Product_code ='Default' ");
                        }

                        if (strProduct.Trim().ToUpper() != "ALL" && strProduct.Trim().ToUpper() != "DEFAULT")
                        {

                            strSQl.AppendLine("  AND  BN.Product_code = PC.Product_Code ");
                            strSQl.AppendLine("  AND BN.Product_code = @ProductCode ");
                        }

                    }

                    strSQl.AppendLine("AND (BN_Entity_Id = @EntityID) ");
                


                // ORDER BY follows every filter, so it stays last whichever branches were taken.
                strSQl.AppendLine(" ORDER BY ID");

                 
                return oConn.GetDataTable(strSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// Lists active FX asset definitions, meaning rows with TypeAsset 'FX' and ActivationFlag
        /// '1', as id and Code pairs sorted by Code from the definition database. There is no
        /// finally block, so the fields keep their last values after the call.
        /// </summary>
        internal DataTable FillAssetsCodeControl()
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strSQl.AppendLine("SELECT id,Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef With(NOLOCK) where TypeAsset ='FX' and ActivationFlag ='1' ORDER BY Code ASC");

                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reports whether a band of the given type already uses the requested band code for the
        /// same product and entity, by running a SELECT * and checking whether any row comes back.
        /// BandMaturity always excludes the row whose ID is passed. BandDelta and BandNotional
        /// exclude it only when ID is non-empty, and when ID is empty the tier flag chooses between
        /// two identical filters.
        /// </summary>
        internal bool Is_BandCode_Exist(Band_Parameter oBand_Parameter, PelroRio_BandType.BandType BandMode, string EntityID, string strUseProductBasedMaturityTier)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[12];
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Null request values are bound as empty strings, so a missing band code searches
                // for rows whose BandCode is ''.
                if (oBand_Parameter.BandCode != null)
                    oParams[0] = oConn.GetINParameter("@Bancode", oBand_Parameter.BandCode, DbType.String);
                else
                    oParams[0] = oConn.GetINParameter("@Bancode", "", DbType.String);
                if (EntityID.ToString() != null)
                    oParams[2] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                else
                    oParams[2] = oConn.GetINParameter("@EntityID", "", DbType.String);
                if (oBand_Parameter.LowerBound != null)
                    oParams[3] = oConn.GetINParameter("@LowerBound", oBand_Parameter.LowerBound.ToString(), DbType.String);
                else
                    oParams[3] = oConn.GetINParameter("@LowerBound", "", DbType.String);
                if (oBand_Parameter.UpperBound != null)
                    oParams[4] = oConn.GetINParameter("@UpperBound", oBand_Parameter.UpperBound.ToString(), DbType.String);
                else
                    oParams[4] = oConn.GetINParameter("@UpperBound", "", DbType.String);
                if (oBand_Parameter.UpperBound != null)
                    oParams[5] = oConn.GetINParameter("@BandDescription", oBand_Parameter.BandDescription, DbType.String);
                else
                    oParams[5] = oConn.GetINParameter("@BandDescription", "", DbType.String);
                // A null ID is bound as "", but the later ID != "" tests read the property itself.
                // A null ID therefore still takes the branch with ID not in (@ID), which compares
                // against ''.
                if (oBand_Parameter.ID != null)
                    oParams[9] = oConn.GetINParameter("@ID", oBand_Parameter.ID.ToString(), DbType.String);
                else
                    oParams[9] = oConn.GetINParameter("@ID", "", DbType.String);

                // Each band case adds its own product and currency parameters to the shared array
                // before building its SELECT; an unlisted band type returns false without
                // querying.
                switch (BandMode)
                {

                    case PelroRio_BandType.BandType.BandDelta:

                        oParams[6] = oConn.GetINParameter("@ProductCode", oBand_Parameter.ProductCode, DbType.String);
                        oParams[7] = oConn.GetINParameter("@DenominationDelta", oBand_Parameter.DenominationDelta, DbType.String);

                        // Example: editing band 7 to code B1 returns true only if a different row,
                        // with the same product and entity and an ID other than 7, already has
                        // code B1.
                        if (oBand_Parameter.ID != "")
                        {

                            strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta WITH(NOLOCK) ");
                            strSQl.AppendLine(" WHERE BandCode=@Bancode and Product_Code=@ProductCode");
                            strSQl.AppendLine(" AND BD_Entity_Id= @EntityID");
                            // With one value in the list, NOT IN behaves like ID <> @ID, so only
                            // the band being edited is skipped.
                            strSQl.AppendLine("AND ID not in (@ID)");



                        }
                        else
                        {
                            // The flag is trimmed but compared case-sensitively; both branches
                            // produce the same WHERE clause.
                            if (strUseProductBasedMaturityTier.ToString().Trim() == "Y")
                            {
                                strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta With(NOLOCK) WHERE ");
                                strSQl.AppendLine("  BandCode=@Bancode and Product_Code=@ProductCode");
                                strSQl.AppendLine(" AND BD_Entity_Id=@EntityID");
                            }


                            else
                            {
                                strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta With(NOLOCK) ");
                                strSQl.AppendLine(" WHERE BandCode=@Bancode and Product_Code=@ProductCode");
                                strSQl.AppendLine(" AND BD_Entity_Id=@EntityID");
                            }

                        }

                        // Only the row count matters; the returned columns aren't read.
                        if (oConn.GetDataTable(strSQl.ToString(), oParams).Rows.Count > 0)
                        {
                            return true;
                        }
                        return false;

                    case PelroRio_BandType.BandType.BandMaturity:


                        // Maturity uses the same product filter as delta, adding BM_ProductCcy
                        // with an empty-string fallback.
                        oParams[6] = oConn.GetINParameter("@ProductCode", oBand_Parameter.ProductCode, DbType.String);
                        if (oBand_Parameter.BM_ProductCcy != null)
                            oParams[7] = oConn.GetINParameter("@ProductCcy", oBand_Parameter.BM_ProductCcy, DbType.String);
                        else
                            oParams[7] = oConn.GetINParameter("@ProductCcy", "", DbType.String);
                        oParams[8] = oConn.GetINParameter("@Denomination", oBand_Parameter.DenominationMat, DbType.String);

                        // Every maturity branch, including those taken for an empty ID, excludes
                        // ID = @ID; with an empty ID this compares each row's ID with ''.
                        if (oBand_Parameter.ID != "")
                        {

                            strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity WITH(NOLOCK) ");



                            strSQl.AppendLine(" WHERE BandCode=@Bancode and Product_Code=@ProductCode");
                            strSQl.AppendLine(" AND BM_Entity_Id=@EntityID");
                            strSQl.AppendLine("AND ID not in (@ID)");


                        }
                        else
                        {




                            if (strUseProductBasedMaturityTier.ToString().Trim() == "Y")
                            {


                                strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity WITH(NOLOCK) ");
                                strSQl.AppendLine(" WHERE BandCode=@Bancode and Product_Code=@ProductCode");
                                strSQl.AppendLine(" AND BM_Entity_Id=@EntityID");
                                strSQl.AppendLine("AND ID not in (@ID)");
                            }
                            else
                            {
                                strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity WITH(NOLOCK) ");
                                strSQl.AppendLine(" WHERE BandCode=@Bancode and Product_Code=@ProductCode");
                                strSQl.AppendLine(" AND BM_Entity_Id=@EntityID");
                                strSQl.AppendLine("AND ID not in (@ID)");


                            }

                        }
                        
                        // true means another maturity row with this code exists for the product
                        // and entity.
                        if (oConn.GetDataTable(strSQl.ToString(), oParams).Rows.Count > 0)
                        {
                            return true;
                        }
                        return false;


                    case PelroRio_BandType.BandType.BandNotional:

                        oParams[6] = oConn.GetINParameter("@ProductCode", oBand_Parameter.ProductCode, DbType.String);
                        if (oBand_Parameter.BN_ProductCcy != null)
                            oParams[7] = oConn.GetINParameter("@BNProductCcy", oBand_Parameter.BN_ProductCcy, DbType.String);
                        else
                            oParams[7] = oConn.GetINParameter("@BNProductCcy", "", DbType.String);

                        oParams[8] = oConn.GetINParameter("@DenominationNotion", oBand_Parameter.DenominationCcy, DbType.String);

                        // For notional, as for delta, an empty ID drops the self-exclusion, so any
                        // row with the code for that product and entity counts.
                        if (oBand_Parameter.ID != "")
                        {

                            strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional WITH(NOLOCK) ");
                            strSQl.AppendLine(" WHERE BandCode=@Bancode");
                            strSQl.AppendLine(" AND Product_code= @ProductCode");
                            strSQl.AppendLine(" AND BN_Entity_Id=@EntityID ");
                            strSQl.AppendLine("AND ID not in (@ID)");

                        }
                        else
                        {
                            if (strUseProductBasedMaturityTier.ToString().Trim() == "Y")
                            {


                                strSQl.AppendLine(" SELECT * FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional With(NOLOCK) WHERE  BandCode=@Bancode");
                                strSQl.AppendLine(" AND Product_code= @ProductCode");
                                strSQl.AppendLine(" AND BN_Entity_Id=@EntityID");
                            }
                            else
                            {

                                strSQl.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional WITH(NOLOCK)");
                                strSQl.AppendLine(" WHERE BandCode=@Bancode");
                                strSQl.AppendLine(" AND Product_code= @ProductCode");
                                strSQl.AppendLine(" AND BN_Entity_Id=@EntityID");

                            }
                        }
                        
                        
                        // true means another notional row with this code exists for the product
                        // and entity.
                        if (oConn.GetDataTable(strSQl.ToString(), oParams).Rows.Count > 0)
                        {
                            return true;
                        }

                        return false;
                    default:
                        return false;
                }

            }
            catch (Exception ex)
            {
                // Failures, including a null EntityID or flag hitting ToString or Trim, return to
                // the caller as a FaultException with the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Inserts or updates one band of the given type and then writes an audit row to that
        /// type's _Log table, returning true only when both statements succeed and the commit call
        /// is made. Option chooses Update or Insert within each band type. Any other option leaves
        /// the inner switch and ends at the final false, and an unlisted band type returns false
        /// immediately. The entity written to both rows comes from strI_Band_Entity, not from the
        /// request structure.
        /// </summary>
        internal bool DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update Option, Band_Parameter stuctAllDeltaBand_Struct, PelroRio_BandType.BandType BandMode, string strI_Band_Entity, string strUseProductBasedMaturityTier, string strProduct, string strUseProductBasedNotionalTier)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Twelve slots shared by the three band types; each case fills slots 8 to 10 under
                // the names its own SQL uses.
                IDbDataParameter[] oParams = new IDbDataParameter[12];
                strSQl = new StringBuilder();
                oParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                oParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                // Commas are stripped, so a formatted bound such as "1,000,000" is stored as
                // "1000000". A null bound throws here, before any SQL runs, and comes back to the
                // caller as a plain Exception.
                oParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound.Replace(",", ""), DbType.String);
                oParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound.Replace(",", ""), DbType.String);
                oParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);

                oParams[6] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);

                // Slots 0 to 4 and 6 were filled above for every type; the cases below fill the
                // rest.
                switch (BandMode)
                {
                    case PelroRio_BandType.BandType.BandMaturity:
                        if (stuctAllDeltaBand_Struct.BM_ProductCcy != null)
                            oParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BM_ProductCcy, DbType.String);
                        else
                            oParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                        // A null denomination or product code is bound as an empty string, so the
                        // UPDATE or INSERT writes '' into that column.
                        if (stuctAllDeltaBand_Struct.DenominationMat != null)
                            oParams[9] = oConn.GetINParameter("@DenominationMat", stuctAllDeltaBand_Struct.DenominationMat, DbType.String);
                        else
                            oParams[9] = oConn.GetINParameter("@DenominationMat", "", DbType.String);
                                            
                                
                        if (stuctAllDeltaBand_Struct.ProductCode != null)
                            oParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                        else
                            oParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);

                        switch (Option)
                        {
                            
                            case PelroRio_Options.Insert_Update.Update:
                                // The update is keyed on ID within the entity. Product is
                                // overwritten from the request.
                                strSQl.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity  " + DB_Com_Methods.WRLC() + " SET BandCode=@BandCode");
                                strSQl.AppendLine(",BandDescription=@BandDescription,LowerBound=@LowerBound,UpperBound=@UpperBound");
                                strSQl.AppendLine(",DenominationMat=@DenominationMat, ProductCcy=@ProductCcy,Product_code=@ProductCode WHERE ID=@ID AND BM_Entity_Id=@EntityID");



                                // The audit insert runs only when the UPDATE reports success, and
                                // it uses its own parameter array filled again from the request.
                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {
                                    IDbDataParameter[] oBandAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBandAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBandAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    // The maturity audit arrays bind the bounds as received,
                                    // commas included, so a request of "1,000" is stored as 1000
                                    // in BandMaturity but logged as "1,000".
                                    oBandAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                                    oBandAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                                    oBandAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBandAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBandAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBandAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.BM_ProductCcy != null)
                                        oBandAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BM_ProductCcy, DbType.String);
                                    else
                                        oBandAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationMat != null)
                                        oBandAuditParams[9] = oConn.GetINParameter("@DenominationMat", stuctAllDeltaBand_Struct.DenominationMat, DbType.String);
                                    else
                                        oBandAuditParams[9] = oConn.GetINParameter("@DenominationMat", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBandAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBandAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);

                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity_Log(AuditID,");
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcy,DenominationMat ,BM_Entity_Id ,IUDType ");
                                    strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
                                    strSQl.AppendLine(")Values(@ID,@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationMat,@EntityID,'U',@UserID,getdate(),'O','1',@IpAdress,@ProductCode)");


                                    // Commit is reached only when both the UPDATE and the log
                                    // insert report success.
                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBandAuditParams))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }
                                }
                                return false;

                            case PelroRio_Options.Insert_Update.Insert:
                                strSQl.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity  (");

                                // IsIdentitySet is asked once for the column list and again for
                                // the values. Both answers must agree, or the column and value
                                // counts differ. When ID is not an identity column,
                                // DB_Com_Methods.GetNextValue supplies the next ID, which is
                                // embedded as a quoted literal.
                                if (!oConn.IsIdentitySet("BandMaturity", "ID"))
                                    strSQl.AppendLine(" ID,");
                                strSQl.AppendLine("BandCode, BandDescription, LowerBound, UpperBound,ProductCcy, DenominationMat, BM_Entity_Id,Product_code");

                                strSQl.AppendLine(")VALUES(");

                                if (!oConn.IsIdentitySet("BandMaturity", "ID"))
                                    strSQl.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "BandMaturity", "ID").ToString() + "',");

                                strSQl.AppendLine( "@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationMat,@EntityID,@ProductCode");
                                strSQl.AppendLine(")");

                                // The audit steps run only when the band INSERT reports success.
                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {

                                    long maxID = 0;
                                    StringBuilder strsql1 = new StringBuilder();
                                    // The log's maximum AuditID plus one numbers the audit row, so
                                    // 0 for an empty log gives 1.
                                    strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity_Log with (Nolock)");
                                    maxID = oConn.ExecuteIntegerScalar(strsql1.ToString());
                                    maxID++;
                                    if (maxID == 0)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }
                                    IDbDataParameter[] oBandAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBandAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBandAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    oBandAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                                    oBandAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                                    oBandAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBandAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBandAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBandAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.BM_ProductCcy != null)
                                        oBandAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BM_ProductCcy, DbType.String);
                                    else
                                        oBandAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationMat != null)
                                        oBandAuditParams[9] = oConn.GetINParameter("@DenominationMat", stuctAllDeltaBand_Struct.DenominationMat, DbType.String);
                                    else
                                        oBandAuditParams[9] = oConn.GetINParameter("@DenominationMat", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBandAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBandAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);
                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity_Log (AuditID, ");
                                    if (!oConn.IsIdentitySet("BandMaturity_Log", "ID"))
                                        strSQl.AppendLine(" ID,");
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound  ");
                                    strSQl.AppendLine(" ,ProductCcy");
                                    strSQl.AppendLine(",DenominationMat ,BM_Entity_Id ,IUDType ,AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
                                    strSQl.AppendLine(")Values(" + maxID.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,");
                                    strSQl.AppendLine( "@ProductCcy,");
                                    // Insert audit rows carry IUDType 'I' and Old_New_Flag 'N';
                                    // the update and delete rows carry 'O'.
                                    strSQl.AppendLine("@DenominationMat,@EntityID,'I',@UserID,getdate(),'N','1',@IpAdress,@ProductCode)");

                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBandAuditParams)) {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }
                                }
                                return false;

                        }
                        break;
                    // The notional case follows the same Update and Insert flow over BandNotional
                    // and BandNotional_Log.
                    case PelroRio_BandType.BandType.BandNotional:


                        // The currency is bound as @BNProductCcy, the name used by the notional
                        // INSERT and UPDATE; the audit arrays bind it as @ProductCcy.
                        if (stuctAllDeltaBand_Struct.BN_ProductCcy != null)
                            oParams[8] = oConn.GetINParameter("@BNProductCcy", stuctAllDeltaBand_Struct.BN_ProductCcy, DbType.String);
                        else
                            oParams[8] = oConn.GetINParameter("@BNProductCcy", "", DbType.String);

                        // DenominationCcy is bound as passed for the band row, with no
                        // empty-string fallback; the audit arrays below apply one.
                        oParams[9] = oConn.GetINParameter("@DenominationCcy", stuctAllDeltaBand_Struct.DenominationCcy, DbType.String);
                       
                        if (stuctAllDeltaBand_Struct.ProductCode != null)
                            oParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                        else
                            oParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);


                        switch (Option)
                        {

                            case PelroRio_Options.Insert_Update.Update:


                                // The notional update is also keyed on ID within the entity.
                                strSQl.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional " + DB_Com_Methods.WRLC() + " SET ");
                                strSQl.AppendLine(" BandCode =@BandCode, BandDescription = @BandDescription, LowerBound=@LowerBound , UpperBound=@UpperBound");
                                strSQl.AppendLine(", DenominationCcy= @DenominationCcy ,ProductCcy=@BNProductCcy,Product_code=@ProductCode  WHERE ID= @ID AND BN_Entity_Id=@EntityID");


                                // The audit steps run only when the UPDATE reports success.
                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {


                                    long maxID = 0;
                                    IDbDataParameter[] oBnAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBnAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBnAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    // Unlike the maturity audit, the notional audit strips commas
                                    // from the bounds, so its log values match the stored band
                                    // row.
                                    oBnAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound.Replace(",", ""), DbType.String);
                                    oBnAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound.Replace(",", ""), DbType.String);
                                    oBnAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBnAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBnAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBnAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.BN_ProductCcy != null)
                                        oBnAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BN_ProductCcy, DbType.String);
                                    else
                                        oBnAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationCcy != null)
                                        oBnAuditParams[9] = oConn.GetINParameter("@DenominationCcy", stuctAllDeltaBand_Struct.DenominationCcy, DbType.String);
                                    else
                                        oBnAuditParams[9] = oConn.GetINParameter("@DenominationCcy", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBnAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBnAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);


                                    StringBuilder strsql1 = new StringBuilder();
                                    IDbDataParameter[] oBnParamsDelete = new IDbDataParameter[2];
                                    oBnParamsDelete[0] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log with(Nolock)  ");
                                    // The next AuditID is the log's current maximum plus one, for
                                    // example 17 gives 18; here it is written into the insert text
                                    // inside quotes.
                                    maxID = oConn.ExecuteIntegerScalar(strsql1.ToString(), oBnParamsDelete);
                                    
                                    maxID++;
                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log(AuditID,");
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcy,DenominationCcy ,BN_Entity_Id ,IUDType ");
                                    strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
                                    strSQl.AppendLine(")Values('" + maxID.ToString() + "',@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationCcy,@EntityID,'U',@UserID,getdate(),'O','1',@IpAdress,@ProductCode)");
                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBnAuditParams))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                return false;


                            case PelroRio_Options.Insert_Update.Insert:


                                strSQl.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional  (");

                                if (!oConn.IsIdentitySet("BandNotional", "ID"))
                                    strSQl.AppendLine(" ID,");
                                strSQl.AppendLine(" BandCode, BandDescription, LowerBound, UpperBound, ProductCcy, DenominationCcy");
                                strSQl.AppendLine(", BN_Entity_Id,Product_code) VALUES (");
                                // This second identity check has to agree with the one above so
                                // that the optional ID column and its value appear together.
                                if (!oConn.IsIdentitySet("BandNotional", "ID"))
                                    strSQl.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "BandNotional", "ID").ToString() + "',");


                                strSQl.AppendLine("@BandCode,@BandDescription,@LowerBound,@UpperBound,@BNProductCcy,@DenominationCcy");
                                strSQl.AppendLine(", @EntityID,@ProductCode)");

                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {
                                    long maxID = 0;
                                    StringBuilder strsql1 = new StringBuilder();
                                    strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log with(nolock)");
                                    // ISNULL makes an empty notional log return 0, so its first
                                    // insert audit row gets AuditID 1.
                                    maxID = oConn.ExecuteIntegerScalar(strsql1.ToString());
                                    maxID++;
                                    if (maxID == 0)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }

                                    IDbDataParameter[] oBnAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBnAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBnAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    oBnAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound.Replace(",", ""), DbType.String);
                                    oBnAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound.Replace(",", ""), DbType.String);
                                    oBnAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBnAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBnAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBnAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.BN_ProductCcy != null)
                                        oBnAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.BN_ProductCcy.ToString(), DbType.String);
                                    else
                                        oBnAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationCcy != null)
                                        oBnAuditParams[9] = oConn.GetINParameter("@DenominationCcy", stuctAllDeltaBand_Struct.DenominationCcy.ToString(), DbType.String);
                                    else
                                        oBnAuditParams[9] = oConn.GetINParameter("@DenominationCcy", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBnAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBnAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);
                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional_Log(AuditID,");
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcy,DenominationCcy ,BN_Entity_Id ,IUDType ");
                                    strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_Code");
					                // The notional log row is written with IUDType 'I',
					                // Old_New_Flag 'N' and the bound product code.
					                strSQl.AppendLine(")Values(" + maxID.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationCcy,@EntityID,'I',@UserID,getdate(),'N','1',@IpAdress,@ProductCode)");


                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBnAuditParams))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                return false;
                        }
                        break;
                    // The delta case stores the currency pair in ProductCcyPair and logs to
                    // BandDelta_Log.
                    case PelroRio_BandType.BandType.BandDelta:

                        // The pair is bound under the name @BNProductCcy, which the delta INSERT
                        // and UPDATE write to ProductCcyPair.
                        if (stuctAllDeltaBand_Struct.ProductCcyPair != null)
                            oParams[8] = oConn.GetINParameter("@BNProductCcy", stuctAllDeltaBand_Struct.ProductCcyPair, DbType.String);
                        else
                            oParams[8] = oConn.GetINParameter("@BNProductCcy", "", DbType.String);

                        oParams[9] = oConn.GetINParameter("@DenominationDelta", stuctAllDeltaBand_Struct.DenominationDelta, DbType.String);

                        if (stuctAllDeltaBand_Struct.ProductCode != null)
                            oParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                        else
                            oParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);



                        switch (Option)
                        {
                            case PelroRio_Options.Insert_Update.Update:

                                // The delta update sets ProductCcyPair from the pair and is keyed
                                // on ID within the entity.
                                strSQl.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta " + DB_Com_Methods.WRLC() + " SET ");
                                strSQl.AppendLine(" BandCode =@BandCode, BandDescription = @BandDescription, LowerBound=@LowerBound , UpperBound=@UpperBound");
                                strSQl.AppendLine(", DenominationDelta= @DenominationDelta ,ProductCcyPair=@BNProductCcy,Product_code=@ProductCode  WHERE ID= @ID AND BD_Entity_Id=@EntityID");


                                // The audit steps run only when the delta UPDATE reports success.
                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {
                                    long maxID = 0;
                                    IDbDataParameter[] oBdAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBdAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBdAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    oBdAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                                    oBdAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                                    oBdAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBdAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBdAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBdAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.ProductCcyPair != null)
                                        oBdAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.ProductCcyPair, DbType.String);
                                    else
                                        oBdAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationDelta != null)
                                        oBdAuditParams[9] = oConn.GetINParameter("@DenominationDelta", stuctAllDeltaBand_Struct.DenominationDelta, DbType.String);
                                    else
                                        oBdAuditParams[9] = oConn.GetINParameter("@DenominationDelta", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBdAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBdAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);


                                    StringBuilder strsql1 = new StringBuilder();
                                    
                                    strsql1.AppendLine("Select ISNULL(max(AuditID),0) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log with(nolock)");
                                    // Max plus one again, for example a maximum of 99 gives
                                    // AuditID 100.
                                    maxID = oConn.ExecuteIntegerScalar(strsql1.ToString());
                                    maxID++;

                                    if (maxID == 0)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }
                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log(AuditID,");
                                    // The delta log has both BN_Entity_Id and BD_Entity_Id
                                    // columns, and both receive @EntityID.
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcyPair,DenominationDelta ,BN_Entity_Id ,BD_Entity_Id,IUDType ");
                                    strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_code");
                                    strSQl.AppendLine(")Values(" + maxID.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationDelta,@EntityID,@EntityID,'U',@UserID,getdate(),'O','1',@IpAdress,@ProductCode)");

                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBdAuditParams))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                return false;
                            case PelroRio_Options.Insert_Update.Insert:

                                strSQl.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta  (");

                                if (!oConn.IsIdentitySet("BandDelta", "ID"))
                                    strSQl.AppendLine(" ID,");
                                strSQl.AppendLine(" BandCode, BandDescription, LowerBound, UpperBound, ProductCcyPair, DenominationDelta,Product_Code");
                                strSQl.AppendLine(", BD_Entity_Id) VALUES (");
                                // As in the other insert cases, both identity checks have to agree
                                // for the optional ID column and its value to line up.
                                if (!oConn.IsIdentitySet("BandDelta", "ID"))
                                    strSQl.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "BandDelta", "ID").ToString() + "',");


                                strSQl.AppendLine("@BandCode,@BandDescription,@LowerBound,@UpperBound,@BNProductCcy,@DenominationDelta,@ProductCode");
                                strSQl.AppendLine(", @EntityID)");

                                if (oConn.ExecuteSQL(strSQl.ToString(), oParams))
                                {
                                    long maxID = 0;
                                    StringBuilder strsql1 = new StringBuilder();
                                    // This path reads the maximum as a one-row table instead of a
                                    // scalar. ISNULL yields 0 for an empty log, so the cell holds
                                    // "0" rather than "", and Compute gives 0, which makes AuditID
                                    // 1. A maximum of 99 gives 100.
                                    strsql1.AppendLine("Select ISNULL(max(AuditID),0) as AuditID from " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log WITH(NOLOCK)");
                                    DataTable objTable = new DataTable();
                                    objTable = oConn.GetDataTable(strsql1.ToString());
                                    // The empty-cell branch sets AuditID to 1 directly, without
                                    // calling Compute.
                                    if ((objTable.Rows[0][0].ToString() == ""))
                                    {
                                        maxID = 1;
                                    }
                                    else
                                    {
                                        maxID = (long)(objTable.Compute("Max(AuditID)", ""));
                                        maxID++;
                                    }

                                    if (maxID == 0)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }

                                    IDbDataParameter[] oBdAuditParams = new IDbDataParameter[12];
                                    strSQl = new StringBuilder();
                                    oBdAuditParams[0] = oConn.GetINParameter("@BandCode", stuctAllDeltaBand_Struct.BandCode, DbType.String);
                                    oBdAuditParams[1] = oConn.GetINParameter("@BandDescription", stuctAllDeltaBand_Struct.BandDescription, DbType.String);
                                    oBdAuditParams[2] = oConn.GetINParameter("@LowerBound", stuctAllDeltaBand_Struct.LowerBound, DbType.String);
                                    oBdAuditParams[3] = oConn.GetINParameter("@UpperBound", stuctAllDeltaBand_Struct.UpperBound, DbType.String);
                                    oBdAuditParams[4] = oConn.GetINParameter("@ID", stuctAllDeltaBand_Struct.ID, DbType.String);
                                    oBdAuditParams[5] = oConn.GetINParameter("@EntityID", strI_Band_Entity, DbType.String);
                                    oBdAuditParams[6] = oConn.GetINParameter("@UserID", stuctAllDeltaBand_Struct.LoginID, DbType.String);
                                    oBdAuditParams[7] = oConn.GetINParameter("@IpAdress", stuctAllDeltaBand_Struct.IpAdress, DbType.String);
                                    if (stuctAllDeltaBand_Struct.ProductCcyPair != null)
                                        oBdAuditParams[8] = oConn.GetINParameter("@ProductCcy", stuctAllDeltaBand_Struct.ProductCcyPair, DbType.String);
                                    else
                                        oBdAuditParams[8] = oConn.GetINParameter("@ProductCcy", "", DbType.String);

                                    if (stuctAllDeltaBand_Struct.DenominationDelta != null)
                                        oBdAuditParams[9] = oConn.GetINParameter("@DenominationDelta", stuctAllDeltaBand_Struct.DenominationDelta, DbType.String);
                                    else
                                        oBdAuditParams[9] = oConn.GetINParameter("@DenominationDelta", "", DbType.String);


                                    if (stuctAllDeltaBand_Struct.ProductCode != null)
                                        oBdAuditParams[10] = oConn.GetINParameter("@ProductCode", stuctAllDeltaBand_Struct.ProductCode, DbType.String);
                                    else
                                        oBdAuditParams[10] = oConn.GetINParameter("@ProductCode", "", DbType.String);

                                    strSQl.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log(AuditID,");
                                    strSQl.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCcyPair,DenominationDelta ,BN_Entity_Id,BD_Entity_Id,IUDType ");
                                    strSQl.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp,Product_code");
                                    strSQl.AppendLine(")Values(" + maxID.ToString() + " ,@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationDelta,@EntityID,@EntityID,'I',@UserID,getdate(),'N','1',@IpAdress,@ProductCode)");


                                    if (oConn.ExecuteSQL(strSQl.ToString(), oBdAuditParams))
                                    {
                                        // Commit is reached only after the delta INSERT and its
                                        // log insert both report success.
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                        return true;
                                    }

                                }
                                return false;

                        }
                        break;
                    default:
                        return false;
                }
                // Reached when a handled band type's inner switch gets an option other than Update
                // or Insert.
                return false;

            }
            catch (Exception ex)
            {
                // This method rethrows a plain Exception with the innermost message, where the
                // other methods in the class throw a FaultException.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the Exception_Rules rows in which the given band code, entity and product all
        /// match. The band type chooses the compared column: MaturityBand, NotionalBand or
        /// deltaband.
        /// </summary>
        internal DataTable IS_Product_Mapping_Exist_In_Exception(PelroRio_BandType.BandType BandType, string BandCode, string EntityID, string Product)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[3];
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oParams[0] = oConn.GetINParameter("@BandCode", BandCode, DbType.String);
                oParams[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                oParams[2] = oConn.GetINParameter("@Product", Product, DbType.String);
                switch (BandType)
                {
                    case PelroRio_BandType.BandType.BandMaturity:
                        strSQl.AppendLine("Select * from  " + PELRORIO_DBN.Instance().DCDDBName + " ..Exception_Rules WITH(NOLOCK) where  MaturityBand = @BandCode and ER_Entity_Id=@EntityID and Product=@Product");
                        break;
                    case PelroRio_BandType.BandType.BandNotional:
                        strSQl.AppendLine("Select * from  " + PELRORIO_DBN.Instance().DCDDBName + " ..Exception_Rules WITH(NOLOCK) where  NotionalBand = @BandCode and ER_Entity_Id=@EntityID and Product=@Product");
                        break;
                    case PelroRio_BandType.BandType.BandDelta:
                         strSQl.AppendLine( "Select * from  " + PELRORIO_DBN.Instance().DCDDBName + " ..Exception_Rules WITH(NOLOCK) where  deltaband = @BandCode and ER_Entity_Id=@EntityID and Product=@Product");
                         break;
                }
               
                // The matching rows themselves are returned, so callers decide from their count or
                // content.
                return oConn.GetDataTable(strSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the Data_Value of every Common_Data row whose Data_Type equals strDataType; a
        /// null strDataType throws on ToString and comes back to the caller as a FaultException.
        /// </summary>
        internal DataTable DB_GetDenomination_Maturity_Data(string strDataType)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only this one parameter is filled; the text refers to @Data_Type alone.
                oParams[0] = oConn.GetINParameter("@Data_Type", strDataType.ToString(), DbType.String);
                strSQl.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() );
                strSQl.AppendLine(" WHERE Data_Type =@Data_Type " );
                return oConn.GetDataTable(strSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on both the return and the throw path, clearing the shared fields after the
                // table has been returned.
                oConn = null;
                strSQl = null;
            }
        }

      
    }
}
