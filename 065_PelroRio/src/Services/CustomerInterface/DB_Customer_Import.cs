/*
 * Wraps the customer-import database work: existence checks, lookups of reference data (languages,
 * document and customer types, segments, dealers, branches, countries) and the stored-procedure
 * calls that validate and save uploaded customer rows. Every method asks PELRORIO_DB_FACTORY for
 * an accessor, builds its SQL text in a StringBuilder, and runs it through that accessor with
 * named parameters. The accessor and the builder sit in two shared fields that each method
 * reassigns at its start, and most methods reset them to null in a finally block. Many methods
 * write begin and end debug markers through the logger, so the Logger property has to be set
 * before those methods are called.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Services.CustomerInterface
{
    /// <summary>
    /// Has no constructor of its own, so its fields start as null and the logger comes only from
    /// the Logger setter.
    /// </summary>
    internal class DB_Customer_Import
    {
        #region Variables
        /// <summary>
        /// SQL text for the current call; each method makes a new builder before it appends, so no
        /// text carries over from an earlier call.
        /// </summary>
        System.Text.StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call, fetched again by each method for the database it needs
        /// (customer, common or DCD).
        /// </summary>
        SVCLib.Core.DB.IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Set only through the Logger property; every method that writes begin or end markers, and
        /// the catch block of ValidateAllocationCode, dereferences it without a null check.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;
        #endregion

        #region Methods

        internal bool IsValueExist(SVCLib.Core.DB.DBN I_DBName, string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strWhereCond = "", string tableSchema = "dbo")
        {
             bool isExsists = false;
            try
            {
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(I_DBName);
                strSQL = new System.Text.StringBuilder();
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                // A non-blank condition replaces the field comparison completely: it is appended
                // as raw SQL, no parameter is added, and I_strFieldValue is ignored.
                if (!string.IsNullOrEmpty(I_strWhereCond.Trim()))
                {
                    strSQL.Append("SELECT ").Append(I_strFieldName).Append(" FROM ")
                        .Append(I_strDBName).Append(".").Append(tableSchema).Append(".").Append(I_strTableName).Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" WHERE ");
                    strSQL.AppendLine(I_strWhereCond);
                }
                else
                {
                    strSQL.Append("SELECT ").Append(I_strFieldName).Append(" FROM ")
                        .Append(I_strDBName).Append(".").Append(tableSchema).Append(".").Append(I_strTableName).Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" WHERE ");
                    strSQL.Append(I_strFieldName).AppendLine(" = @FieldValue");
                    DBParameter.Add(oDBAccess.GetINParameter("@FieldValue", I_strFieldValue.Trim(), DbType.String));
                }

                // Only the row count matters here; the selected column is never read.
                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                {
                    isExsists = true;
                }
                else { isExsists = false; }

            }
            catch (Exception ex)
            {
                // GetBaseException puts the innermost message into the new text, while the full
                // chain stays available through the inner exception.
                throw new Exception("Error while IsValueExist : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            };
            return isExsists;
        }

        /// <summary>
        /// Looks up the customer ID linked to a TLT ID and writes it into BCFXCustomerID even when
        /// it is zero, so the caller's value is always overwritten on success. COALESCE turns a
        /// null CDM_Customer_ID into 0, which this method treats as "no record".
        /// </summary>
        internal bool CheckIfRecordExistsForTLT_ID(string TLT_CustomerID, ref long BCFXCustomerID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CustomerDbName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine("SELECT COALESCE(CDM_Customer_ID,0)");
                strSQL.Append("FROM CustomerDetails_Misc CDM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.Append("INNER JOIN CustomerDetails CD ").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" ON CDM.CDM_Customer_ID = CD.CustomerID");
                // The inner join means a misc row counts only when a matching CustomerDetails row
                // also exists.
                strSQL.AppendLine("WHERE CDM.CDM_TLT_Id = @TLTCustomerID");

                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@TLTCustomerID", TLT_CustomerID, DbType.String));
                // The ID is read as an integer scalar and widened into the long ref argument.
                BCFXCustomerID = oDBAccess.ExecuteIntegerScalar(strSQL.ToString(), DBParameter.ToArray());

                if (BCFXCustomerID != 0) //There is some ID for CustomerId, meaning the record exists
                    return true;
                else
                    return false; //There is no TLT Id present
            }
            catch (Exception ex)//handle exception
            {
                throw new Exception("Error while CheckIfRecordExistsForTLT_ID : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// The reverse of the lookup above: given a customer ID, reports whether its misc row
        /// carries a non-empty TLT ID. COALESCE turns a null TLT ID into an empty string, so both a
        /// null column and an empty value return false.
        /// </summary>
        internal bool CheckIfRecordContainsTLTID(string CustomerID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CustomerDbName);
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT COALESCE(CDM_TLT_Id,'')");
                strSQL.Append("FROM CustomerDetails_Misc CDM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.Append("INNER JOIN CustomerDetails CD ").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" ON CDM.CDM_Customer_ID = CD.CustomerID");
                strSQL.AppendLine("WHERE CDM.CDM_Customer_Id = @CustomerID");

                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@CustomerID", CustomerID, DbType.String));
                // The third argument is the fallback string passed to ExecuteStringScalar; an
                // empty result fails the IsNullOrEmpty test below.
                string TLT_ID = oDBAccess.ExecuteStringScalar(strSQL.ToString(), DBParameter.ToArray(), "");

                if (!String.IsNullOrEmpty(TLT_ID)) //There is some TLT ID for CustomerId
                    return true;
                else
                    return false;//There is no TLT Id present
            }
            catch (Exception ex)//handle exception
            {
                throw new Exception("Error while CheckIfRecordContainsTLTID : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns every row the table-valued function CheckCustomerIDTypeAndNumber yields for the
        /// document type and number. Both inputs are trimmed and passed through gFixSQLString
        /// before being bound, so a null argument throws at Trim. The bare rethrow keeps the
        /// original exception and its stack trace.
        /// </summary>
        internal DataTable CheckDocIDTypeAndDocNumber(string ID_Type, string ID_Number)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT * FROM [dbo].[CheckCustomerIDTypeAndNumber] (@DocIDType,@DocNumber)");
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@DocIDType", NDLib.Core.Com.Core_String.gFixSQLString(ID_Type.Trim()), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@DocNumber", NDLib.Core.Com.Core_String.gFixSQLString(ID_Number.Trim()), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception) { throw; }
            finally
            {
                strSQL = null;
                oDBAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Returns the rows of the GetCustomerAccountDetailsByTLTCustomerId function for one
        /// trimmed, fixed TLT customer ID, read from the common database.
        /// </summary>
        internal DataTable GetCustomerAccountDetailsByTLTCustomerId(string TLTCustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT * FROM [dbo].[GetCustomerAccountDetailsByTLTCustomerId] (@TLTCustomerId)");
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@TLTCustomerId", NDLib.Core.Com.Core_String.gFixSQLString(TLTCustomerId.Trim()), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception) { throw; }
            finally
            {
                strSQL = null;
                oDBAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Overload that takes only the customer number and calls the first version of the
        /// function; unlike the two-argument overload, it writes logger markers, so it needs the
        /// Logger set.
        /// </summary>
        internal DataTable GetCustomerAccountDetailsByCIFNo(string RMCustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT * FROM [dbo].[GetCustomerAccountDetailsByCIFNo] (@RM_Customer_ID) ");
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@RM_Customer_ID", NDLib.Core.Com.Core_String.gFixSQLString(RMCustomerId.Trim()), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception) { throw; }
            finally
            {
                strSQL = null;
                oDBAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Calls the _v2 function, which also takes the entity. The entity ID is bound as its
        /// decimal text with DbType.String, for example 12 becomes "12".
        /// </summary>
        internal DataTable GetCustomerAccountDetailsByCIFNo(string RMCustomerId,long EntityID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT * FROM [dbo].[GetCustomerAccountDetailsByCIFNo_v2] (@RM_Customer_ID ,@Entity_ID)");
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@RM_Customer_ID", NDLib.Core.Com.Core_String.gFixSQLString(RMCustomerId.Trim()), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@Entity_ID", EntityID.ToString(), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception) { throw; }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }

        }

        /// <summary>
        /// Same binding pattern as the two-argument account lookup, but it reads the
        /// GetProfileDetailsByCIFNo function, so the rows describe profiles rather than accounts.
        /// </summary>
        internal DataTable GetProfileDetailsByCIFNo(string RMCustomerId, long EntityID)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT * FROM [dbo].[GetProfileDetailsByCIFNo] (@RM_Customer_ID,@Entity_ID)");
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@RM_Customer_ID", NDLib.Core.Com.Core_String.gFixSQLString(RMCustomerId.Trim()), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@Entity_ID", EntityID.ToString(), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception) { throw; }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }

        }


        /// <summary>
        /// Returns the column layout of a user-defined table type: the batch declares a table
        /// variable of that type and selects from it. The variable is never filled, so the
        /// DataTable has the type's columns and zero rows. The type name is placed directly into
        /// the SQL text, not bound as a parameter.
        /// </summary>
        internal DataTable DB_GetUDTSchema(SVCLib.Core.DB.DBN I_DBName, string I_strUDTName)
        {
            try
            {
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(I_DBName);
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("DECLARE @udt AS " + I_strUDTName);
                strSQL.AppendLine("SELECT * FROM @UDT");

                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetUDTSchema : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Chooses one language ID for an entity. An ENGLISH row wins, and if several exist, the
        /// lowest Language_Id among them, because the view is sorted by Language_Id. Otherwise it
        /// takes the first row of the query result, and 0 when the entity has no languages. For
        /// example, rows (3, FRENCH) and (1, ENGLISH) give 1; rows (3, FRENCH) and (5, GERMAN) give
        /// 3.
        /// </summary>
        internal int GetLanguageID(long I_Entity_ID)
        {
            int intLanguageID = 0;
            DataTable dt_LanguageID = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine("SELECT LM.Language_Id");
                strSQL.AppendLine(",Language_Name");
                strSQL.Append("FROM Language_Master LM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.Append(",Entity_Language_Map ELM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // The entity ID is written into the text as its number rather than bound; the
                // comma join is limited to matching rows by the Language_Id condition on the next
                // line.
                strSQL.Append("WHERE Entity_Id = ").AppendLine(I_Entity_ID.ToString());
                strSQL.AppendLine("AND LM.Language_Id = ELM.Language_Id");
                dt_LanguageID = oDBAccess.GetDataTable(strSQL.ToString());

                if (dt_LanguageID.Rows.Count > 0)
                {
                    DataView dview = new DataView(dt_LanguageID, "Language_Name = 'ENGLISH'", "Language_Id", DataViewRowState.CurrentRows);

                    // ToTable is called twice; both calls copy the same filtered rows, so the
                    // count and the value come from the same data.
                    if (dview.ToTable().Rows.Count > 0)
                        intLanguageID = Convert.ToInt32(dview.ToTable().Rows[0]["Language_Id"]);
                    else
                        intLanguageID = Convert.ToInt32(dt_LanguageID.Rows[0]["Language_Id"]);
                }
                else
                    intLanguageID = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetLanguageID : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            };
            return intLanguageID;
        }

        /// <summary>
        /// Lists the document types mapped to an entity: Entity_Member_Map rows of member type 'DT'
        /// whose Member_Id equals an Identity_Document_Types code for the same entity. Member_Id is
        /// upper-cased and used for ordering, and Misc3 and Misc4 are returned under the column
        /// names IIS and TLT, so callers read those names.
        /// </summary>
        internal DataTable GetAccountHolderType(long I_Entity_ID)
        {
            DataTable dt_AH_Types = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT UPPER(Member_Id) AS Member_Id");
                strSQL.AppendLine(",IDT.Misc1");
                strSQL.AppendLine(",IDT.ID_Doc_Description,IDT.Misc3 [IIS],IDT.Misc4 [TLT]");
                strSQL.Append("FROM Entity_Member_Map EMM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine("INNER JOIN Identity_Document_Types IDT ").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" ON IDT.Entity_Id = EMM.Entity_Id ");
                strSQL.Append("WHERE EMM.Entity_Id = ").AppendLine(I_Entity_ID.ToString());
                strSQL.AppendLine("AND Member_Type = 'DT'");
                strSQL.AppendLine("AND ID_Doc_Type = Member_Id");
                strSQL.AppendLine("ORDER BY Member_Id");

                dt_AH_Types = oDBAccess.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetAccountHolderType : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            };

            return dt_AH_Types;
        }

        internal DataTable GetCustomerAccountType(long I_Entity_ID)
        {
            DataTable dt_CustA_Types = null;
            List<IDbDataParameter> DBParameter;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT Entity_Membermap_Id");
                strSQL.AppendLine(",Member_Id");
                strSQL.AppendLine(",CT.Misc1");
                strSQL.Append("FROM Entity_Member_Map EMM ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.Append("INNER JOIN Customer_Types CT ").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" ON EMM.Member_Id = CT.Customer_Type");
                strSQL.AppendLine("WHERE EMM.Entity_Id = @EntityID");
                strSQL.AppendLine("AND Member_Type = 'CT'");
                // Append, not AppendLine, is enough here because this is the last clause of the
                // statement.
                strSQL.Append("AND CT.Entity_Id = @EntityID");
                DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", I_Entity_ID.ToString(), DbType.String));
                dt_CustA_Types = oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetCustomerAccountType : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                DBParameter = null;
                oLogger.WriteMethodEndDebugSymbol();
            };

            return dt_CustA_Types;
        }

        /// <summary>
        /// True when the DCD database's ssidefinition table has a row for the account and, when a
        /// currency is given, for that currency as well. A null or empty CCy drops the currency
        /// filter, so any currency matches. There is no finally block, so the shared fields keep
        /// this call's accessor and builder until the next method replaces them.
        /// </summary>
        internal bool DB_SSI_AccountExist(string AccountNo, string CCy)

        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                strSQL = new System.Text.StringBuilder();
                //check in ssi definition

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where   AccountNo=@AccountNo");
                if (!String.IsNullOrEmpty(CCy)) {
                    strSQL.AppendLine(" and SICurrency=@CCy  ");
                    DBParameter.Add(oDBAccess.GetINParameter("@CCy", CCy.ToString(), DbType.String));
                }
                // Parameters are matched by name, so adding @AccountNo after @CCy does not matter;
                // a null AccountNo throws at ToString.
                DBParameter.Add(oDBAccess.GetINParameter("@AccountNo", AccountNo.ToString(), DbType.String));

                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                { return false; }
               
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// True when a dealer in the given entity has exactly this name, found by joining
        /// DealerDetails to DealerMisc on DealerID. Both table names carry the DCD database name
        /// read from PELRORIO_DBN, while the accessor is chosen through the DBN enum.
        /// </summary>
        internal bool DB_RM_Name_Exist(string RM_Name, long EntityID)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(nolock) inner join " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName);
                strSQL.AppendLine("..DealerMisc DM with(nolock) on DD.DealerID = DM.DealerID ");
                strSQL.AppendLine(" where DM.DealerName = @RM_Name and DD.Dealer_Entity_id = @EntityID ");

                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@RM_Name", RM_Name.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));


                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the name and the Misc5 code of every dealer in the entity whose
        /// DealerActivationFlag is '0', as a DataTable that may be empty.
        /// </summary>
        internal DataTable DB_RM_Name_Code_Exist(long EntityID)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select DM.DealerName,DM.Misc5  from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(nolock) inner join " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName);
                strSQL.AppendLine(" ..DealerMisc DM with(nolock) on DD.DealerID = DM.DealerID ");
                strSQL.AppendLine(" where DD.Dealer_Entity_id = @EntityID ");
                strSQL.AppendLine(" and DealerActivationFlag= '0' ");

                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Boolean form of the lookup above: true only when a single dealer row matches the name,
        /// the Misc5 code and the entity together and also has flag '0'.
        /// </summary>
        internal bool DB_RM_Name_Code_Exist(string RM_Code, string RM_Name, long EntityID)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(nolock) inner join " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName);
                strSQL.AppendLine(" ..DealerMisc DM with(nolock) on DD.DealerID = DM.DealerID ");
                strSQL.AppendLine(" where DM.DealerName = @RM_Name and DM.Misc5 = @RM_Code and DD.Dealer_Entity_id = @EntityID ");
                strSQL.AppendLine(" and DealerActivationFlag= '0' ");

                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@RM_Code", RM_Code.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@RM_Name", RM_Name.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));


                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// True when another account holder in the same entity, one with a different CIF number,
        /// already uses this document ID. For example, if doc "P123" belongs to CIF "A1", the check
        /// for CIF "B2" returns true, while the check for "A1" itself returns false.
        /// </summary>
        internal bool DB_AH_DocID_Exist(string AH_Doc_ID, long EntityID, DataContracts.CustomerInterface.IsAccountMode oMode, string CIFNumber)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Account_holder " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where  AH_DOc_ID=@AH_Doc_ID and AH_Entity_ID=@EntityID and AH_CIF_NO <> @CIFNumber");



                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@AH_Doc_ID", AH_Doc_ID.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@CIFNumber", CIFNumber.ToString(), DbType.String));


                // Update, None and Insert all run the same query; any other mode returns true
                // without touching the database.
                if (oMode == DataContracts.CustomerInterface.IsAccountMode.Update || oMode == DataContracts.CustomerInterface.IsAccountMode.None)
                {
                    if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                        return true;
                    else
                        return false;

                }
                else if (oMode == DataContracts.CustomerInterface.IsAccountMode.Insert)
                {


                    if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                        return true;
                    else
                        return false;

                }
                else
                    return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every Data_Value of type 'CUSTOMER_Segment' from Common_Data, or null rather
        /// than an empty table when there are none, so callers must test for null.
        /// </summary>
        internal DataTable DB_Customer_Segment_Exist_DataTable()
        {
            DataTable dt = null;

            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select Data_Value from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where  Data_Type=  'CUSTOMER_Segment' ");

                dt = oDBAccess.GetDataTable(strSQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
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
        }

        /// <summary>
        /// True when the given value is one of the 'CUSTOMER_Segment' entries in Common_Data; the
        /// comparison follows the database's collation.
        /// </summary>
        internal bool DB_Customer_Segment_Exist(string CustomerSegment)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where  Data_Type=  'CUSTOMER_Segment' and Data_Value=@CustomerSegment");



                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@CustomerSegment", CustomerSegment.ToString(), DbType.String));

                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the group codes of the entity's customer segments, or null when the entity has
        /// none. The accessor is fetched for the common database, but the table name is qualified
        /// with the customer database name, so that prefix is what points the query at
        /// Customer_Segment.
        /// </summary>
        internal DataTable GetCustomerSegmentData(long EntityID)
        {
            DataTable dt = null;

            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select Group_Code from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where   CS_Entity_Id = @EntityID");



                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                dt = oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Boolean overload: true when the entity has a Customer_Segment row with this group code.
        /// </summary>
        internal bool GetCustomerSegmentData(string CustomerSegment, long EntityID)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where  Group_Code = @CustomerSegment and CS_Entity_Id = @EntityID");



                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@CustomerSegment", CustomerSegment.ToString(), DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                if (oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes every row of AH_Update_Log, since there is no WHERE clause, and returns whatever
        /// ExecuteSQL reports. The shared fields are not reset afterwards.
        /// </summary>
        internal bool delete_AH_Update_Log()
        {
            try
            {


                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" delete from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..AH_Update_Log");


                return oDBAccess.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Despite its parameter name, the value is matched against Entity_ID. The result is the
        /// first two characters of that entity's home currency, for example "SGD" gives "SG", and
        /// an empty string is the fallback value.
        /// </summary>
        internal string DB_Country_Code(long CountryCode)
        {
            try
            {

                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Select LEFT(Entity_home_CCy,2) as CountryCode from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where Entity_ID = @CountryCode");



                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();

                DBParameter.Add(oDBAccess.GetINParameter("@CountryCode", CountryCode.ToString(), DbType.String));

                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), DBParameter.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the uploaded account-holder rows as a table-valued parameter, together with the
        /// entity ID, to the validation procedure picked by Template, and returns the procedure's
        /// result rows. A template other than PROFILE_UPLOAD or ACCOUNT_UPLOAD calls nothing and
        /// returns the empty, column-less table created above. An empty input table throws and
        /// comes back wrapped as "Error while Validation of Customer".
        /// </summary>
        internal DataTable Validate_Customer(DataTable dtAccountHolder, long EnttiyID, string Template)
        {
            List<IDbDataParameter> DBParameter;
            DataTable dt_Customer_Data = new DataTable();
            try
            {
                // Renames the table to AccountHolder and adds it to a local DataSet. Any exception
                // here, for example if the table already belongs to another DataSet, is swallowed,
                // so the rename is all that can be relied on afterwards.
                try
                {
                    DataSet ds = new DataSet("CustomerInterface");
                    dtAccountHolder.TableName = "AccountHolder";

                    ds.Tables.Add(dtAccountHolder);
                }
                catch (Exception) { }

                if (dtAccountHolder.Rows.Count > 0)
                {
                    DBParameter = new List<IDbDataParameter>();
                    oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                    DBParameter.Add(oDBAccess.GetUdtParameter("@UDT_ImportTable", dtAccountHolder, ParameterDirection.Input));
                    DBParameter.Add(oDBAccess.GetINParameter("@EntityID", EnttiyID.ToString(),DbType.String));
                    oLogger.LogDebugMessage("Calling GetDataTableFromStProc");

                    if (Template == "PROFILE_UPLOAD")
                        dt_Customer_Data = oDBAccess.GetDataTableFromStProc("USP_Validate_Profile_Import_Data", DBParameter.ToArray());

                     else if (Template == "ACCOUNT_UPLOAD")
                        dt_Customer_Data = oDBAccess.GetDataTableFromStProc("USP_Validate_Account_Import_Data", DBParameter.ToArray());
                    // Logs the number of rows returned; this runs for every template, including
                    // the one that calls nothing.
                    oLogger.LogDebugMessage("Log details is "+ dt_Customer_Data.Rows.Count.ToString());
                }
                else { throw new Exception("Invalid record count for Account Holder or CustomerDetails."); }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while Validation of Customer : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            };
            return dt_Customer_Data;
        }

        internal DataTable Create_Update_Customer(DataTable dtAccountHolder, string I_LoginID, string I_EntityID, string Template)
        {
            List<IDbDataParameter> DBParameter;
            DataTable dt_Customer_Data = new DataTable();

            try
            {
                try
                {
                    DataSet ds = new DataSet("CustomerInterface");
                    dtAccountHolder.TableName = "AccountHolder";

                    ds.Tables.Add(dtAccountHolder);
                }
                catch (Exception) { }

                if (dtAccountHolder.Rows.Count > 0)
                {
                    DBParameter = new List<IDbDataParameter>();
                    oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                    DBParameter.Add(oDBAccess.GetUdtParameter("@AccountHolderUDT", dtAccountHolder, ParameterDirection.Input));
                    DBParameter.Add(oDBAccess.GetINParameter("@CreatedBy", I_LoginID, DbType.String));
                    DBParameter.Add(oDBAccess.GetINParameter("@EntityId", I_EntityID, DbType.String));
                    if (Template == "PROFILE_UPLOAD")
                        dt_Customer_Data = oDBAccess.GetDataTableFromStProc("usp_Insert_Update_Customer_Profile", DBParameter.ToArray());

                    else if (Template == "ACCOUNT_UPLOAD")
                        dt_Customer_Data = oDBAccess.GetDataTableFromStProc("usp_Insert_Update_Customer_Account", DBParameter.ToArray());
                }
                else { throw new Exception("Invalid record count for Account Holder or CustomerDetails."); }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while Create_Update_Customer : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            };
            return dt_Customer_Data;
        }

        /// <summary>
        /// Creates or updates a customer from an account-holder table and a customer-account table
        /// through usp_InsertUpdateCustomer_v2, and returns Db_Successful whenever no exception
        /// escapes. Both tables must have rows, or it throws. The new or existing ID is read back
        /// from the output parameter into CustomerID. If the procedure succeeds but the output is
        /// DBNull, the caller's CustomerID is left unchanged.
        /// </summary>
        internal SVCLib.Core.DB.Database_Transaction_Response Create_Update_Customer(ref long CustomerID, DataTable dtAccountHolder, DataTable dtCustomerAccount, DataContracts.CustomerInterface.OperationMode mode, string I_LoginID, string strSourceSystem, bool blnAccountExists, PelroRio.DataContracts.CustomerInterface.IsAccountMode AccountMode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                try
                {
                    DataSet ds = new DataSet("CustomerInterface");
                    dtAccountHolder.TableName = "AccountHolder";
                    dtCustomerAccount.TableName = "CustomerAccount";
                    ds.Tables.Add(dtAccountHolder);
                    ds.Tables.Add(dtCustomerAccount);
                }
                catch (Exception) { }

                if (dtAccountHolder.Rows.Count > 0 && dtCustomerAccount.Rows.Count > 0)
                {
                    List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                    oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                    DBParameter.Add(oDBAccess.GetUdtParameter("@AccountHolderUDT", dtAccountHolder, ParameterDirection.Input));
                    DBParameter.Add(oDBAccess.GetUdtParameter("@CustomerAccountUDT", dtCustomerAccount, ParameterDirection.Input));
                    // The enum names are upper-cased, for example IsAccountMode.Update is sent as
                    // "UPDATE", so the procedure compares against upper-case text.
                    DBParameter.Add(oDBAccess.GetINParameter("@Mode", mode.ToString().ToUpper(), DbType.String));
                    DBParameter.Add(oDBAccess.GetINParameter("@CreatedBy", I_LoginID, DbType.String));
                    // The flag is bound as 1 or 0 with DbType.Boolean.
                    DBParameter.Add(oDBAccess.GetINObjectParameter("@IsAccountExist", blnAccountExists == true ? 1 : 0, DbType.Boolean));
                    DBParameter.Add(oDBAccess.GetINParameter("@SourceSystem", strSourceSystem, DbType.String));
                    DBParameter.Add(oDBAccess.GetINParameter("@AccountMode", AccountMode.ToString().ToUpper(), DbType.String));
                    // This must stay the eighth parameter added: the read-back below uses index 7,
                    // so adding or reordering parameters above it would read the wrong value.
                    DBParameter.Add(oDBAccess.GetOUTParameter("@CustomerID", 10, DbType.String));
                    if (oDBAccess.ExecuteStoredProc("usp_InsertUpdateCustomer_v2", DBParameter.ToArray()))

                    {

                        if (DBParameter[7].Value != DBNull.Value)
                        {
                            // The output comes back as a string of up to 10 characters, is
                            // converted with Convert.ToInt32 and then widened to long; text that
                            // is not an integer throws and ends up in the wrapped exception.
                            CustomerID = Convert.ToInt32(DBParameter[7].Value);
                        }
                    }
                    else
                    {
                        // Resets the caller's ID before throwing, so a failed run never leaves an
                        // earlier ID in place.
                        CustomerID = 0;
                        throw new Exception("usp_InsertUpdateCustomer_v2 did not complete.");
                    }
                }
                else { throw new Exception("Invalid record count for Account Holder or CustomerDetails."); }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while Create_Update_Customer : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            };
            return SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
        }

        /// <summary>
        /// Returns the Involved_Party_Code that the view VW_GetInvolvedPartyCode maps to a CT code,
        /// taking only one row through TOP 1. An empty string is the fallback value passed to
        /// ExecuteStringScalar.
        /// </summary>
        internal string DB_GetInvolvedPartyCode(string CT_Code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine("SELECT TOP 1 [Involved_Party_Code] FROM [dbo].[VW_GetInvolvedPartyCode]");
                strSQL.AppendLine("WHERE [CT_Code] = @CT_Code");
                IDbDataParameter[] DBParameter = new IDbDataParameter[1];
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                DBParameter[0] = oDBAccess.GetINParameter("@CT_Code", NDLib.Core.Com.Core_String.gFixSQLString(CT_Code), DbType.String);
                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), DBParameter, string.Empty);

            }
            catch (Exception)
            {
                throw;
            }
            finally //clean up
            {
                strSQL = null;
                oDBAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the Common_Data entries of one data type, with Data_Value as ValueMember and
        /// Misc1 as DisplayMember, sorted by Misc1. These names fit list binding. A null DataType
        /// is bound as an empty string.
        /// </summary>
        internal DataTable DB_GetCommonData(string DataType)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL.Append("SELECT Data_Value [ValueMember],Misc1 [DisplayMember] FROM dbo.Common_Data").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Data_Type = @DataType ORDER BY Misc1 ASC");
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@DataType", DataType ?? string.Empty, DbType.String));
                return oDBAccess.GetDataTable(strSQL.ToString(), DBParameter.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Maps a home-branch code to a book name through BookMisc.Misc2 and throws a message
        /// naming the code when nothing is found. The empty local doubles as the fallback value, so
        /// a missing row and an empty BookName both lead to that exception.
        /// </summary>
        internal string DB_GetBranchNameFromHomeBranchCode(string HomeBranch)
        {
            string strBranchName = string.Empty;
            try
            {
                strSQL = new System.Text.StringBuilder();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.DCDDBName);
                strSQL.Append("SELECT TOP 1 BookName FROM dbo.BookMisc ").AppendLine(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Misc2 = @HomeBranch");
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@HomeBranch", NDLib.Core.Com.Core_String.gFixSQLString(HomeBranch), DbType.String));
                strBranchName = oDBAccess.ExecuteStringScalar(strSQL.ToString(), DBParameter.ToArray(), strBranchName);
                if (!string.IsNullOrEmpty(strBranchName))
                    return strBranchName;
                else
                    throw new Exception("Book Details not found for Home Branch Code '" + HomeBranch + "'.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }

        /// <summary>
        /// True when a Credit_Officer row with this code has a non-zero Officer_ID. Any failure,
        /// including a database error, is logged and returns false, so callers cannot tell an error
        /// from an unknown code; this logging also needs the Logger set.
        /// </summary>
        internal bool ValidateAllocationCode(string AllocationCode)
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                DBParameter.Add(oDBAccess.GetINParameter("@AllocationCode", NDLib.Core.Com.Core_String.gFixSQLString(AllocationCode), DbType.String));
                strSQL.AppendLine("SELECT Officer_ID FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName +
                    ".dbo.Credit_Officer " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE Officer_Code = @AllocationCode");
                if (oDBAccess.ExecuteIntegerScalar(strSQL.ToString(), DBParameter.ToArray()) != 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while retriving ValidateAllocationCode for allocation code '" + AllocationCode + "' : " + ex.GetBaseException().Message);
                return false;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }

        #endregion

        /// <summary>
        /// Write-only; this setter is the only way the logger gets assigned.
        /// </summary>
        internal NDLib.Core.Com.Logger Logger
        {
            set { oLogger = value; }
        }

        /// <summary>
        /// Returns the code and name of every country whose Active_YN_Flag is 'Y'.
        /// </summary>
        internal DataTable DB_GetCountryMaster()
        {
            try
            {
                strSQL = new System.Text.StringBuilder();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                strSQL.Append("SELECT Country_Code,Country_Name FROM dbo.Country_Master " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE Active_YN_Flag = 'Y'");
                return oDBAccess.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }

        internal DataTable Update_margin_man(DataTable CIFsDetails, long entityID)
        {
            try
            {
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                DBParameter.Add(oDBAccess.GetUdtParameter("@UDT_CIFsMarginMan", CIFsDetails, ParameterDirection.Input));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", entityID.ToString(),DbType.Int64));
                return oDBAccess.GetDataTableFromStProc("usp_Update_CIfs_Margin", DBParameter.ToArray());
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs usp_InsertProfile_v4 for the login and entity and returns ExecuteStoredProc's
        /// success flag. It binds the entity the same way as Update_margin_man and also leaves the
        /// shared field set.
        /// </summary>
        internal bool Insert_Profile(string LoginID,long entityID)
        {
            try
            {
                List<IDbDataParameter> DBParameter = new List<IDbDataParameter>();
                oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                DBParameter.Add(oDBAccess.GetINParameter("@CreatedBy", LoginID, DbType.String));
                DBParameter.Add(oDBAccess.GetINParameter("@EntityID", entityID.ToString(), DbType.Int64));
                return oDBAccess.ExecuteStoredProc("usp_InsertProfile_v4", DBParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }//end class
}
