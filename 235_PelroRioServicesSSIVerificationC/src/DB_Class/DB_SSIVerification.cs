/*
 * Builds and runs SQL Server queries for SSI verification. It covers lookups of FX and EQ asset
 * codes, product codes, account types and customer names, lists of customers and of their
 * SSIDefinition rows filtered by verification and rejection state, and two updates that stamp an
 * instruction as verified or rejected. Every method gets an accessor from PELRORIO_DB_FACTORY for
 * DBN.DCDDBName and builds its text in a StringBuilder, taking database names from
 * PELRORIO_DBN.Instance(). User values are bound as named parameters through GetINParameter, and
 * the text runs through GetDataTable or ExecuteSQL. Both fields are reassigned at the start of
 * each method and set to null in its finally block. Most lookups return null rather than an empty
 * table when no row comes back.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.SSIVerification.Class.DataContract;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.SSIVerification.Class.DB_Class
{
    public class DB_SSIVerification
    {
        /// <summary>
        /// Accessor for the call in progress; each method takes a new one from the factory and
        /// clears it in finally.
        /// </summary>
        IFINIQDBAccess objCon;
        /// <summary>
        /// SQL text for the call in progress; each method creates a new builder before appending to
        /// it.
        /// </summary>
        StringBuilder strSQL;

        /// <summary>
        /// Returns customers of entity I_EntityID with CustomerActivationFlag '0' that own at least
        /// one SSIDefinition row with ActivationFlag 1. Depending on I_Cust_Status, that row must
        /// be either verified (Verified_YN 'Y') or unverified and not rejected (Verified_YN 'N',
        /// rejected_yn NULL). The comma join matches on CustomerId, and DISTINCT folds a customer
        /// with, say, five matching instructions into a single row, since every row in a branch
        /// carries the same Verified_YN.
        /// </summary>
        internal DataTable Get_VerifiedSSI_Cust_Records(string I_Cust_Status,string I_EntityID)
        {
            try
            {
               
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null };
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable oDT = new DataTable("dt_VerifiedCusSSIDetails");


                strSQL = null;
                strSQL = new StringBuilder();


                // The match is exact and case-sensitive after trimming, so "verified" or any other
                // value appends nothing and empty command text reaches GetDataTable; a null status
                // throws NullReferenceException, which the catch rethrows.
                if (I_Cust_Status.Trim() == "Verified")
                {
                    strSQL.AppendLine("");
                    strSQL.AppendLine(" Select distinct CD.CustomerId,CD.CustomerName,Cd.PrintName,CD.BookName BookName,CD.CustomerRegisterDate as [Created_at],");
                    strSQL.AppendLine(" CD.CustomerMisc4 as [Created_By],CD.CustomerMisc5 as [Verified_By],CD.CustomerActivationFlag as [Active],");
                    strSQL.AppendLine(" CD.DisabledFlag, CD.AccountNote, Verified_YN,CD.ExternalId ");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD  WITH (NOLOCK) ,");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI  WITH (NOLOCK)  ");
                    strSQL.AppendLine(" WHERE CD.CustomerActivationFlag='0'  ");
                    strSQL.AppendLine(" AND CD.Customer_Entity_Id=@I_EntityID");
                    strSQL.AppendLine(" AND CD.CustomerId = SSI.CustomerId ");
                    strSQL.AppendLine(" AND SSI.Verified_YN ='Y' ");
                    // The missing leading space is harmless because AppendLine ends the previous
                    // piece with a line break.
                    strSQL.AppendLine("AND SSI.ActivationFlag =1");



                }
                else if (I_Cust_Status.ToString().Trim() == "Unverified")
                {

                    strSQL.AppendLine(" Select distinct CD.CustomerId,CD.CustomerName,Cd.PrintName,CD.BookName BookName,CD.CustomerRegisterDate as [Created_at],");
                    strSQL.AppendLine(" CD.CustomerMisc4 as [Created_By],CD.CustomerMisc5 as [Verified_By],CD.CustomerActivationFlag as [Active],CD.ExternalId, ");
                    strSQL.AppendLine(" CD.DisabledFlag, CD.AccountNote, Verified_YN");
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD  WITH (NOLOCK) ,");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI  WITH (NOLOCK)  ");
                    strSQL.AppendLine(" WHERE CD.CustomerActivationFlag='0'  ");
                    strSQL.AppendLine(" AND CD.Customer_Entity_Id=@I_EntityID");
                    strSQL.AppendLine(" AND CD.CustomerId = SSI.CustomerId ");
                    strSQL.AppendLine(" AND SSI.Verified_YN ='N' ");
                    strSQL.AppendLine("AND SSI.ActivationFlag =1");
                    // Only this branch tests rejection; Update_SSIReject sets Rejected_YN, so a
                    // rejected instruction leaves the unverified list, while the verified branch
                    // ignores the column.
                    strSQL.AppendLine("AND SSI.rejected_yn IS NULL ");
                }

                // Bound for both branches; only the first of the two slots is filled, and a null
                // I_EntityID throws here before any query runs.
                arrPara[0] = objCon.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);

                // The table is handed back even with zero rows, unlike the lookup methods that
                // turn an empty result into null.
                return objCon.GetDataTable(strSQL.ToString(), arrPara);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns active FX asset codes (typemarket and typeasset both 'FX', activationflag 1)
        /// from AssetDef in ascending order, or null when none match; no caller input reaches the
        /// text, so nothing is bound.
        /// </summary>
        internal DataTable Get_Asset()
        {
            DataTable dt_AssType;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt_AssType = new DataTable("dt_Asset");
                strSQL = null;
                strSQL = new StringBuilder();
            
                strSQL.AppendLine("SELECT Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK) where typemarket = 'FX' and typeasset = 'FX' and activationflag = 1 order by code");
                dt_AssType = objCon.GetDataTable(strSQL.ToString());

                // Callers must test for null, not for zero rows, because an empty result never
                // leaves this method as a table.
                if (dt_AssType.Rows.Count > 0)
                {
                    return dt_AssType;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The return value was taken from the local before finally runs, so clearing
                // dt_AssType here does not affect what the caller receives.
                objCon = null;
                strSQL = null;
                dt_AssType = null;
            }
        }
        /// <summary>
        /// Returns the distinct Product_Code, Product_Name and Product_ID combinations of
        /// Product_Class ordered by code, with no activation filter, or null when the table is
        /// empty; DISTINCT spans all three columns, so one code listed with two names yields two
        /// rows.
        /// </summary>
        internal DataTable Fill_ProductCode()
        {
            DataTable dt_ProductCode;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt_ProductCode = new DataTable("dt_ProductCode");
                strSQL = null;
                strSQL = new StringBuilder();
               
                strSQL.AppendLine("SELECT DISTINCT Product_Code,Product_Name, Product_ID");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (NOLOCK) ");
                strSQL.AppendLine(" ORDER BY Product_Code");
                dt_ProductCode = objCon.GetDataTable(strSQL.ToString());

                if (dt_ProductCode.Rows.Count > 0)
                {
                    return dt_ProductCode;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception  )
            {
                throw; 
            }
            finally
            {
                objCon = null;
                strSQL = null;
                dt_ProductCode = null;
            }
        }
        /// <summary>
        /// Picks the account-type source from I_Acc_Source. The exact trimmed value "OLD" reads
        /// AttAcc_Lookup, and any other value reads active ACTypeDefinition rows for entity
        /// I_EntityID; null is returned when nothing comes back.
        /// </summary>
        internal DataTable DB_Get_Account_Type(string I_Acc_Source,string I_EntityID)
        {
            DataTable dt_ProductCode;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt_ProductCode = new DataTable("dt_ProductCode");
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null };
                strSQL = null;
                strSQL = new StringBuilder();

                
                // Here Their_Code fills both AC_Type_Code and AC_Type_Desc, so a lookup row with
                // Their_Code 'X1' returns code 'X1' and description 'X1'. This branch ignores the
                // entity and returns no Visibility_Map column.
                if (I_Acc_Source.Trim() == "OLD")
                {
                    strSQL.AppendLine("");
                    strSQL.AppendLine("SELECT ");
                    strSQL.AppendLine(" Their_Code [AC_Type_Code], Their_Code [AC_Type_Desc] ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..AttAcc_Lookup  WITH (NOLOCK) ");
                    strSQL.AppendLine(" ORDER BY Their_Code");
                }

                else
                {
                    strSQL.AppendLine("SELECT AC_Type_Code, AC_Type_Desc,Visibility_Map ");
                    strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition  WITH (NOLOCK) ");
                    strSQL.AppendLine("WHERE ");
                    strSQL.AppendLine("Entity_ID =@I_EntityID ");
                    strSQL.AppendLine(" AND ActiveYN = 'Y' ");
                    strSQL.AppendLine("ORDER BY AC_Type_Code");
                }


                // Bound whichever branch ran, so a null I_EntityID throws even on the "OLD" path
                // that never names @I_EntityID.
                arrPara[0] = objCon.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);

                dt_ProductCode = objCon.GetDataTable(strSQL.ToString(), arrPara);


                if (dt_ProductCode.Rows.Count > 0)
                {
                    return dt_ProductCode;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception )
            {
                throw; 
            }
            finally
            {
                objCon = null;
                strSQL = null;
                dt_ProductCode = null;
            }
        }

        /// <summary>
        /// Lists one customer's SSIDefinition rows. Optional filters narrow them by currency,
        /// product, direction, activation and verification state, and Chk_Rejected picks rejected
        /// rows or rows never rejected. Start and end dates come back as text in SQL Server style
        /// 106 (day, abbreviated month, year), and the default and activation flags come back as
        /// 'Y' or 'N'.
        /// </summary>
        internal DataTable DB_Get_Verified_Unverified_SSI_Details(string I_CustomerId,string I_Currency,string I_Product,
            string I_Direction, string I_Active,string I_VerifySI,string I_strVerifyFlag,bool Chk_Rejected)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dt_SSIDetails = new DataTable("dt_SSIDetails");
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null, null, null,null,null };
                
                strSQL = null;
                strSQL = new StringBuilder();

                // SIDefault values other than 'Y', NULL included, come back as 'N'.
                strSQL.AppendLine("SELECT InstructionID as [SSI_ID],SICurrency as [Currency],Product,Direction,case when SIDefault = 'Y' then 'Y'  else 'N'  end as [Default],SIRule as [Account_Type],AccountNo as [Account_No],AC_Tenor as [AC_Tenor],Bank,Swift_Code as [Swift_Code],City,Reason,Rejected_Reason,");
                strSQL.AppendLine(" Created_By,Created_At,Updated_At,Updated_By,Verified_At,Verified_By, ");
                // Verified_YN is selected only when I_VerifySI is "YES" or "Y" in any case after
                // trimming; the same test guards the Verified_YN filter below, so the column and
                // the filter appear together.
                if (I_VerifySI.ToString().ToUpper().Trim() == "YES" || I_VerifySI.ToString().ToUpper().Trim() == "Y")
                {
                    strSQL.AppendLine(" Verified_YN ,");
                }
                // ActivationFlag 1 becomes 'Y' and anything else, NULL included, 'N'; CustomerId
                // is the only filter applied on every call.
                strSQL.AppendLine("convert(char(15),StartDate,106) as [Start_Date],convert(char(15),EndDate,106) as [End_Date],ParentSSID, case when (ActivationFlag=1)then 'Y' else 'N' end as ActivationFlag  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition with(NOLOCK) WHERE CustomerId=@I_CustomerId");
                // An empty value or exactly "ALL" means no filter; product and direction follow
                // the same rule.
                if (I_Currency.ToString().Trim() != "" && I_Currency.ToString().Trim() != "ALL")
                {
                    strSQL.AppendLine(" AND SICurrency=@I_Currency");
                }
                if (I_Product.ToString().Trim() != "" && I_Product.ToString().Trim() != "ALL")
                {

                    strSQL.AppendLine(" AND Product=@I_Product");
                }
                if (I_Direction.ToString().Trim() != "" && I_Direction.ToString().Trim() != "ALL")
                {

                    strSQL.AppendLine(" AND Direction=@I_Direction");
                }
                // Only "-1" turns the activation filter off; any other value, empty included, is
                // compared with activationflag.
                if (I_Active.ToString().Trim() != "-1")
                {
                    strSQL.AppendLine(" AND activationflag=@I_Active");
                }
                if (I_VerifySI.ToString().ToUpper().Trim() == "YES" || I_VerifySI.ToString().ToUpper().Trim() == "Y")
                {

                    strSQL.AppendLine(" AND Verified_YN=@I_strVerifyFlag");

                }
                // One rejection clause is always appended, so rows whose Rejected_YN is neither
                // 'Y' nor NULL appear in neither mode.
                if (Chk_Rejected)
                {
                    strSQL.AppendLine(" AND Rejected_YN ='Y' ");

                }
                else
                {
                    strSQL.AppendLine(" AND Rejected_YN  is null ");
                }

                // All six parameters are bound whatever filters were appended, and every argument,
                // I_strVerifyFlag included, is dereferenced here, so any null argument throws.
                // Trace: currency "ALL", product "FX", direction "", active "-1", VerifySI "y",
                // Chk_Rejected false gives WHERE CustomerId=@I_CustomerId AND Product=@I_Product
                // AND Verified_YN=@I_strVerifyFlag AND Rejected_YN is null, with Verified_YN also
                // in the select list.
                arrPara[0] = objCon.GetINParameter("@I_Currency", I_Currency.ToString().Trim(), DbType.String);
                arrPara[1] = objCon.GetINParameter("@I_Product", I_Product.ToString().Trim(), DbType.String);
                arrPara[2] = objCon.GetINParameter("@I_Direction", I_Direction.ToString().Trim(), DbType.String);
                arrPara[3] = objCon.GetINParameter("@I_Active", I_Active.ToString().Trim(), DbType.String);
                arrPara[4] = objCon.GetINParameter("@I_strVerifyFlag", I_strVerifyFlag.ToString().Trim(), DbType.String);
                arrPara[5] = objCon.GetINParameter("@I_CustomerId", I_CustomerId.Trim(), DbType.String);


                return objCon.GetDataTable(strSQL.ToString(), arrPara);

            }

            catch (Exception  )
            {
                throw; 
            }
            finally
            {
                objCon = null;
                strSQL = null;

            }
        }
        /// <summary>
        /// Looks up Customername for the trimmed Customer_ID and returns that table, or null when
        /// no customer matches.
        /// </summary>
        internal DataTable DB_Get_CustomerName(string Customer_ID)
        {
            DataTable dt_cname;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt_cname = new DataTable("dt_CustomerName");
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null };
                strSQL = null;
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select Customername FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails with(nolock)  WHERE CustomerId =@Customer_ID");
                arrPara[0] = objCon.GetINParameter("@Customer_ID", Customer_ID.ToString().Trim(), DbType.String);
                dt_cname = objCon.GetDataTable(strSQL.ToString(), arrPara);
                if (dt_cname.Rows.Count > 0)
                {
                    return dt_cname;
                }
                else
                {
                    return null;
                }

            }

            catch(Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                strSQL = null;
                dt_cname = null;
            }
        }
        /// <summary>
        /// Works like Get_Asset but returns active 'EQ' asset codes, or null when none exist.
        /// </summary>
        internal DataTable Get_Securities()
        {
            DataTable dt_ProductCode;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt_ProductCode = new DataTable("dt_ProductCode");

                strSQL = null;
                strSQL = new StringBuilder();
              
                strSQL.AppendLine("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  with(nolock)  where typemarket = 'EQ' and typeasset = 'EQ' and activationflag = 1 order by code");
                dt_ProductCode = objCon.GetDataTable(strSQL.ToString());

                if (dt_ProductCode.Rows.Count > 0)
                {
                    return dt_ProductCode;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                strSQL = null;
                dt_ProductCode = null;
            }
        }
        /// <summary>
        /// Sets Verified_YN to the trimmed strverify on instruction strID, stamps Verified_At from
        /// the server clock and Verified_By with strAppUser, and returns what ExecuteSQL reports;
        /// the rejection columns are not touched.
        /// </summary>
        internal bool Update_SSIVerify(string strID, string strAppUser, string strverify)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = null;
                strSQL = new StringBuilder();
                // Four slots are allocated and three are filled; the last stays null.
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null, null, null };
                strSQL.AppendLine("");
                strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition with(RowLock)");
                strSQL.AppendLine(" SET Verified_YN = @strverify,");
                strSQL.AppendLine(" Verified_At = GETDATE(),");
                strSQL.AppendLine(" Verified_By = @strAppUser");
                strSQL.AppendLine(" where InstructionID=@strID");
                arrPara[0] = objCon.GetINParameter("@strverify", strverify.ToString().Trim(), DbType.String);
                arrPara[1] = objCon.GetINParameter("@strAppUser", strAppUser.ToString().Trim(), DbType.String);
                arrPara[2] = objCon.GetINParameter("@strID", strID.ToString().Trim(), DbType.String);
                if (objCon.ExecuteSQL(strSQL.ToString(), arrPara))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

            catch (Exception  )
            {
                throw; 
            }
            finally
            {
                objCon = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Returns AccountNote and BookName from CustomerDetails with Country_Name from
        /// Country_Master for the trimmed customer id; the table is returned even when empty.
        /// </summary>
        internal DataTable DB_Get_Customer_Details(string I_CustomerID, string I_EntityID)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable dt_CustomerDetails = new DataTable("dt_CusDetails");
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null };

                strSQL = null;


                strSQL = new StringBuilder();
                strSQL.AppendLine(" select cd.AccountNote,cd.BookName,cm.Country_Name from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails cd with(nolock)," + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master cm with(nolock) ");
                strSQL.AppendLine(" where  cd.CustomerID=@I_CustomerID ");

                arrPara[0] = objCon.GetINParameter("@I_CustomerID", I_CustomerID.ToString().Trim(), DbType.String);

                return objCon.GetDataTable(strSQL.ToString(), arrPara);

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objCon = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Writes the trimmed Rejected_YN value and reason to instruction strID, stamps Rejected_At
        /// from the server clock and Rejected_By with strAppUser, and returns ExecuteSQL's result.
        /// The verification columns are left as they were, so a rejected row keeps its Verified_YN.
        /// </summary>
        internal bool Update_SSIReject(string strID, string strAppUser, string strRejectedYN, string strRejectedReason)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = null;
                strSQL = new StringBuilder();
                IDbDataParameter[] arrPara = new IDbDataParameter[] { null, null, null, null };
                strSQL.AppendLine("");
                strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition with(RowLock)");
                strSQL.AppendLine(" SET Rejected_YN = @strRejectedYN,");
                strSQL.AppendLine(" Rejected_Reason = @strRejectedReason,");
                strSQL.AppendLine(" Rejected_At = GETDATE(),");
                strSQL.AppendLine(" Rejected_By = @strAppUser");
                strSQL.AppendLine(" where InstructionID=@strID");

                arrPara[0] = objCon.GetINParameter("@strRejectedYN", strRejectedYN.ToString().Trim(), DbType.String);

                arrPara[1] = objCon.GetINParameter("@strRejectedReason", strRejectedReason.ToString().Trim(), DbType.String);

                arrPara[2] = objCon.GetINParameter("@strAppUser", strAppUser.ToString().Trim(), DbType.String);
      
                arrPara[3] = objCon.GetINParameter("@strID", strID.ToString().Trim(), DbType.String);
                if (objCon.ExecuteSQL(strSQL.ToString(), arrPara))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

            catch (Exception)
            {
                throw  ; 
            }
            finally
            {
                objCon = null;
                strSQL = null;

            }
        }


    }
}
