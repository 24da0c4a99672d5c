/*
 * Reads lookup and customer-profile data from the common and customer databases, and writes
 * user-defined-field template assignments back to account-holder or customer-detail rows. Each
 * method follows the same path. It asks PELRORIO_DB_FACTORY for an IFINIQDBAccess accessor, builds
 * the SQL text in a StringBuilder, binds its inputs as IN parameters, and passes both to
 * GetDataTable or ExecuteSQL. Optional filters are added only when an argument is non-blank or an
 * entity id is positive, so empty or zero inputs widen the result instead of failing. Apart from
 * the shared strSQL field, the methods keep no state between calls and need no particular call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    partial class DB_CustomerProfile
    {
        /// <summary>
        /// SQL buffer shared by the methods that do not declare a local strSQL of their own. Each
        /// of those methods assigns a new StringBuilder before appending, so text from an earlier
        /// call is never carried into the next query.
        /// </summary>
        StringBuilder strSQL;
        bool l_blnConn;


        // Loads country names for the drop down list in the Customer Demographic screen
        internal DataTable DB_Get_Country_Names()
        {
            IFINIQDBAccess objDB = null;
            try
            {
                // The accessor is picked by logical database name, and the table is also qualified
                // in the SQL text with PELRORIO_DBN's CommonDBName, so the query names its
                // database explicitly.
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Both columns are trimmed on both sides in SQL, so callers get values without
                // padding. Only rows with ACTIVE_YN_FLAG = 'Y' are returned, sorted by name for
                // the drop-down.
                strSQL.AppendLine(" SELECT Ltrim(Rtrim(Country_Name)) as Country_Name,Ltrim(Rtrim(Country_Code)) as Country_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE ACTIVE_YN_FLAG ='Y' ORDER BY Country_Name");
                return objDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception and keeps only its message.
                // Callers therefore receive a plain Exception without the original type, inner
                // exception or stack trace. Every method in this class wraps errors the same way.
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        // Loads common data for the drop down lists in the Customer Demographic screen

        internal DataTable DB_Get_CommonDataValues(string strDataType)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The data type is bound as a parameter rather than written into the text, so any
                // string is matched literally against Data_Type.
                arrParam[0] = objDB.GetINParameter("@strDataType", strDataType, DbType.String);
                strSQL = new StringBuilder();
                // Desc joins value and text with a slash: Data_Value "AB" and Misc1 "Text" give
                // "AB/Text". Under SQL Server's default null-concatenation setting, a NULL Misc1
                // makes Desc NULL while Value is still returned.
                strSQL.AppendLine("SELECT (Data_Value + '/' + Misc1) AS [Desc],Data_Value as Value , Misc1 ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE Data_Type = @strDataType Order by Data_Value ");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Returns CREDIT_OFFICER rows filtered by an industry prefix, an exact officer code, both,
        /// or neither. An empty string drops that argument's filter, so two empty strings return
        /// the whole table.
        /// </summary>
        internal DataTable DB_Get_Allocation_code(string Industry, string RMofficer)
        {
            IFINIQDBAccess i_objDB = null;
            StringBuilder strSQL = null;
            try
            {
                i_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParam = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT *  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CREDIT_OFFICER " + DB_Com_Methods.WNLC() + "");
                // The industry filter compares the first five characters of Officer_Code, so
                // Industry must be that five-character prefix to match anything. The test is
                // against the empty string only, so a null argument is not equal to "" and still
                // adds the clause.
                if (Industry != "")
                {
                    strSQL.AppendLine("  Where SubString(Officer_Code,1,5) = @Industry ");
                }
                if (RMofficer != "")
                {
                    // The keyword depends on whether the industry clause was written. Industry
                    // "ABCDE" with RMofficer "X" gives a WHERE on the prefix plus AND on the code.
                    // Industry "" with RMofficer "X" gives WHERE Officer_Code = @RMofficer alone.
                    strSQL.AppendLine(Industry != "" ? "  And Officer_Code = @RMofficer " : "  Where Officer_Code = @RMofficer ");
                }

                // Both parameters are always bound, even when the SQL text does not reference one
                // of them.
                arrParam[0] = i_objDB.GetINParameter("@Industry", Industry, DbType.String);
                arrParam[1] = i_objDB.GetINParameter("@RMofficer", RMofficer, DbType.String);

                return i_objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                i_objDB = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Stores a UDF template id and serial number into one of five numbered slot columns of a
        /// single row and returns the ExecuteSQL result. DB_Get_UdfSerialNo reads the serial number
        /// back from a slot chosen by the same SetupType and UDFType routing.
        /// </summary>
        public bool DB_Insert_UpdateUdf(DC_UDFDetails UdfDetails)
        {
            IFINIQDBAccess i_objDB = null;
            StringBuilder strSQL = null;
            try
            {
                i_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParam = new IDbDataParameter[3];
                strSQL = new StringBuilder();
                // SetupType is upper-cased before the comparison, so "profile" or "Profile" also
                // select Account_Holder, keyed by AH_ID. Any other value goes to
                // CustomerDetails_Misc, keyed by CDM_Customer_Id. A null SetupType throws here,
                // and the error is rewrapped by the catch below.
                if (UdfDetails.SetupType.ToUpper() == "PROFILE")
                {
                    // UDFType is compared through its string form. The values 1 to 4 pick their
                    // own slot, and every other value, such as 0 or 6, falls through to slot 5.
                    if (UdfDetails.UDFType.ToString() == "1")
                    {
                        strSQL.AppendLine(" Update "+ PELRORIO_DBN.Instance().CommonDBName+" ..Account_Holder WITH(ROWLOCK) "
                                         + "Set UDFTemplateID1 =@TemplateID,UDFSerialNo1 =@SerialNo Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "2")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK) "
                                         + "Set UDFTemplateID2 =@TemplateID,UDFSerialNo2 =@SerialNo Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "3")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK) "
                                         + "Set UDFTemplateID3 =@TemplateID,UDFSerialNo3 =@SerialNo Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "4")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK) "
                                         + "Set UDFTemplateID4 =@TemplateID,UDFSerialNo4 =@SerialNo Where AH_ID=@AH_ID ");
                    }
                    else
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK) "
                                         + "Set UDFTemplateID5 =@TemplateID,UDFSerialNo5 =@SerialNo Where AH_ID=@AH_ID ");
                    }
                }
                else
                {
                    // This branch updates the customer database by naming CustomerDbName in the
                    // SQL text, even though the accessor was opened for the common database.
                    if (UdfDetails.UDFType.ToString() == "1")
                    {
                        strSQL.AppendLine(" Update "+PELRORIO_DBN.Instance().CustomerDbName+" ..CustomerDetails_Misc WITH(ROWLOCK) Set UDFTemplateID1 =@TemplateID"
                                         +",UDFSerialNo1 =@SerialNo Where CDM_Customer_Id=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "2")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK) Set UDFTemplateID2 =@TemplateID"
                                         + ",UDFSerialNo2 =@SerialNo Where CDM_Customer_Id=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "3")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK) Set UDFTemplateID3 =@TemplateID"
                                         + ",UDFSerialNo3 =@SerialNo Where CDM_Customer_Id=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "4")
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK) Set UDFTemplateID4 =@TemplateID"
                                         + ",UDFSerialNo4 =@SerialNo Where CDM_Customer_Id=@AH_ID ");
                    }
                    else
                    {
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK) Set UDFTemplateID5 =@TemplateID"
                                         + ",UDFSerialNo5 =@SerialNo Where CDM_Customer_Id=@AH_ID ");
                    }
                }

                    // AH_ID is bound as a string and matched against AH_ID in the profile branch
                    // and against CDM_Customer_Id in the other, so one property carries either
                    // key.
                    arrParam[0] = i_objDB.GetINParameter("@AH_ID", UdfDetails.AH_ID, DbType.String);
                arrParam[1] = i_objDB.GetINParameter("@TemplateID", UdfDetails.TemplateID, DbType.String);
                arrParam[2] = i_objDB.GetINParameter("@SerialNo", UdfDetails.SerialNo, DbType.String);

                // The method reports whatever ExecuteSQL returns; the number of rows changed is
                // not checked here.
                if (i_objDB.ExecuteSQL(strSQL.ToString(),arrParam))
                {
                   return true;
                }
               return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                i_objDB = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the serial number held in one UDF slot. The column is aliased SerialNo, so callers
        /// read the same column name whichever slot was chosen.
        /// </summary>
        public DataTable DB_Get_UdfSerialNo(DC_UDFDetails UdfDetails)
        {
            IFINIQDBAccess i_objDB = null;
            StringBuilder strSQL = null;
            try
            {
                i_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                // Routing matches DB_Insert_UpdateUdf for the values 1 to 5 but has no fallback
                // branch. Any other UDFType appends nothing, and the empty command text is what
                // reaches GetDataTable.
                if (UdfDetails.SetupType.ToUpper() == "PROFILE")
                {
                    if (UdfDetails.UDFType.ToString() == "1")
                    {
                        strSQL.AppendLine(" SELECT UDFSerialNo1 [SerialNo] FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK)" +
                                           "   Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "2")
                    {
                        strSQL.AppendLine(" SELECT UDFSerialNo2 [SerialNo] FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK)" +
                                           "   Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "3")
                    {
                        strSQL.AppendLine(" SELECT UDFSerialNo3 [SerialNo] FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK)" +
                                           "  Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "4")
                    {
                        strSQL.AppendLine(" SELECT UDFSerialNo4 [SerialNo] FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK)" +
                                           "  Where AH_ID=@AH_ID ");
                    }
                    else if (UdfDetails.UDFType.ToString() == "5")
                    {
                        strSQL.AppendLine(" SELECT UDFSerialNo5 [SerialNo] FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Account_Holder WITH(ROWLOCK)" +
                                           "  Where AH_ID=@AH_ID ");
                    }
                }
                else
                {
                if (UdfDetails.UDFType.ToString() == "1")
                {
                    strSQL.AppendLine(" SELECT UDFSerialNo1 [SerialNo] FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK)" +
                                       "  Where CDM_Customer_Id=@AH_ID ");
                }
                else if (UdfDetails.UDFType.ToString() == "2")
                {
                    strSQL.AppendLine(" SELECT UDFSerialNo2 [SerialNo] FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK)" +
                                       "  Where CDM_Customer_Id=@AH_ID ");
                }
                else if (UdfDetails.UDFType.ToString() == "3")
                {
                    strSQL.AppendLine(" SELECT UDFSerialNo3 [SerialNo] FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK)" +
                                       "  Where CDM_Customer_Id=@AH_ID ");
                }
                else if (UdfDetails.UDFType.ToString() == "4")
                {
                    strSQL.AppendLine(" SELECT UDFSerialNo4 [SerialNo] FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK)" +
                                       "  Where CDM_Customer_Id=@AH_ID ");
                }
                else if (UdfDetails.UDFType.ToString() == "5")
                {
                    strSQL.AppendLine(" SELECT UDFSerialNo5 [SerialNo] FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..CustomerDetails_Misc WITH(ROWLOCK)" +
                                       "  Where CDM_Customer_Id=@AH_ID ");
                }
                   
                }
                // Only the row key is a parameter; the slot column is picked by the branches above
                // and written into the SQL text.
                arrParam[0] = i_objDB.GetINParameter("@AH_ID", UdfDetails.AH_ID, DbType.String);

                return i_objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                i_objDB = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up the industry description and the officer's English name for one allocation code
        /// within one entity.
        /// </summary>
        internal DataTable DB_Get_Industry_RMOfficer_Name(string AllocCode, string EntityID)
        {
            IFINIQDBAccess i_objDB = null;
            StringBuilder strSQL = null;
            try
            {
                IDbDataParameter[] arrParam = new IDbDataParameter[2];
                i_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // The tables carry no database prefix, so they resolve in the database the
                // accessor connects to. The join links an officer to the industry whose CODE
                // equals the first five characters of OFFICER_CODE. The officer and entity filters
                // sit in the inner join's ON clause, which filters rows the same way a WHERE
                // would.
                strSQL.AppendLine(" SELECT  ID.DESCRIPTION_ENG AS IndustryName , CO.ENG_NAME AS OfficerName " +
                                  "FROM CREDIT_OFFICER CO WITH(NOLOCK) " +
                                  "JOIN  INDUSTRY_DESCRIPTION  ID WITH(NOLOCK) ON SUBSTRING(CO.OFFICER_CODE,1,5) = ID.CODE " +
                                  "AND CO.OFFICER_CODE = @AllocCode AND CO.EntityID = @EntityID ");
                arrParam[0] = i_objDB.GetINParameter("@AllocCode", AllocCode, DbType.String);
                arrParam[1] = i_objDB.GetINParameter("@EntityID", EntityID, DbType.String);
                return i_objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                i_objDB = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// To Fetch Common Data - Education_level.
        /// </summary>
        internal DataTable DB_Get_Common_Data_Education_level()
        {
            IFINIQDBAccess objDB = null;
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Returns Misc1 as Text and Data_Value as Value for the fixed data type
                // Education_Level. There is no ORDER BY, so row order is not guaranteed.
                strSQL.AppendLine(" SELECT [Misc1] AS [Text], [Data_Value] AS [Value]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE Data_Type = 'Education_Level'");
                return objDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Document type Details.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Read_Document_Types(string I_lngEntityId)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The entity id arrives as a string and is bound as a string parameter.
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId, DbType.String);
                strSQL = new StringBuilder();
                // Member_Id is upper-cased in the output. The condition ID_Doc_Type = Member_Id
                // below pairs each DT member of the entity with its document-type row for the same
                // entity.
                strSQL.AppendLine("SELECT EMM.Entity_Id,UPPER(Member_Id) as Member_Id,Doc_No_Format_Type, Doc_No_Format,IDT.Misc1");
                strSQL.AppendLine(" ,IDT.ID_Doc_description");
                // The comma-separated tables form an inner join whose conditions come in the WHERE
                // lines below. Members without a matching document type are dropped.
                strSQL.AppendLine(" FROM Entity_Member_Map EMM " + DB_Com_Methods.WNLC() + ",Identity_Document_Types IDT " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE EMM.Entity_Id =@I_lngEntityId AND Member_Type='DT'");
                strSQL.AppendLine(" and idt.Entity_Id=EMM.Entity_Id and ID_Doc_Type=Member_Id");
                strSQL.AppendLine(" Order By Member_Id");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get Generic Common Data Strings.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data(string I_strWhereCond)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                List<DC_Get_Common_Data> objGet_Common_Data = new List<DC_Get_Common_Data>();
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = objDB.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                strSQL = new StringBuilder();
                // Value and Text are aliases of Data_Value and Misc1 for list binding. The raw
                // columns are also returned under their own names, so callers can read either.
                strSQL.AppendLine("SELECT Data_Value AS [Value],Misc1 AS [Text], Data_Value,Misc1,Misc2 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " +DB_Com_Methods.WNLC());
                // The caller's condition is placed into the SQL text as written. It must be a
                // complete predicate over Common_Data columns, for example Data_Type = 'X'.
                strSQL.AppendLine(" WHERE " + I_strWhereCond + " ORDER BY Data_Value");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get Common Data Map
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data_Map(string I_strWhereCond)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = objDB.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value,Misc1,Misc2 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " +DB_Com_Methods.WNLC());
                // The lookup runs in two steps. The subquery finds the Common_Data row whose
                // Data_Value equals the input and follows Common_Data_Map from Data_Value_Left
                // (that row's CommonData_ID) to Data_Value_Map. The outer query then returns the
                // Common_Data rows with those ids. For example, if value "A" has id 10 and the map
                // holds 10→21 and 10→22, rows 21 and 22 come back, ordered by Data_Value.
                strSQL.AppendLine(" WHERE CommonData_ID IN (SELECT CDM.Data_Value_Map FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD With(nolock),"  
                    + PELRORIO_DBN.Instance().CommonDBName +"" + "..Common_Data_Map CDM With(nolock)" +
                    "\tWHERE CD.Data_Value = @I_strWhereCond AND CDM.Data_Value_Left = CD.CommonData_ID) ORDER BY Data_Value");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get_Relationship_Pkg_Code.
        /// </summary>
        /// <returns></returns>
        internal DataTable Get_Relationship_Pkg_Code(Int64 I_lngEntityId)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                // This method opens an accessor for the customer database. When IsTableExists
                // reports Customer_Relationship_Master missing, the method returns null rather
                // than an empty table, so callers must check for null before reading rows.
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // The id is passed as its string form but declared as DbType.Int64. The parameter
                // is built before the table check, so it exists even when the method returns
                // early.
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.Int64);
                //Check Table Exists
                if (!objDB.IsTableExists("Customer_Relationship_Master")) { return null; }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Relationship_Master " + DB_Com_Methods.WNLC() + "");
                // An entity id of zero or below adds no filter, so every row of the table is
                // returned; a positive id restricts the rows to that entity.
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" WHERE CRM_Entity_Id= @I_lngEntityId ");
                }
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get_Customer_Segment_Indicator.
        /// </summary>
        /// <returns></returns>
        internal DataTable Get_Customer_Segment_Indicator(Int64 I_lngEntityId)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // Same shape as Get_Relationship_Pkg_Code: it returns null when
                // Customer_Segment_Indicator is missing and every row when the entity id is not
                // positive.
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.Int64);
                //Check Table Exists
                if (!objDB.IsTableExists("Customer_Segment_Indicator")) { return null; }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment_Indicator " + DB_Com_Methods.WNLC() + "");
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" WHERE CSI_Entity_Id= @I_lngEntityId ");
                }
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To get State_Master Details.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_State_Details(Int64 I_lngEntityId)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.Int64);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT STM_ID, STM_Code, STM_State_Long_Name, STM_Post_Code_Digit, STM_Country_Code ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..State_Master " + DB_Com_Methods.WNLC() + "");
                // Inactive states are always excluded. This fixed WHERE also lets the optional
                // entity filter begin with AND.
                strSQL.AppendLine(" WHERE STM_Active_YN = 'Y' ");
                // An entity id of 0 or below returns the active states of all entities, still
                // ordered by STM_Code.
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" AND STM_Entity_ID= @I_lngEntityId ");
                }
                strSQL.AppendLine(" ORDER BY STM_Code ");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Account_Holder Datatable.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_AH_Names(Int64 I_lngEntityId)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.Int64);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT AH_Name,AH_Id ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder " + DB_Com_Methods.WNLC() + "");
                // Without a positive entity id, every account holder is listed, sorted by name.
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" WHERE AH_Entity_Id= @I_lngEntityId ");
                }
                strSQL.AppendLine(" ORDER BY AH_Name");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get Account_Holder Details.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_AH_Details(string I_strAHId, string I_strDocType, string I_strDocId, Int64 I_lngEntityId, string
           I_strWhereClause)
        {
            IFINIQDBAccess objDB = null;
            // All four parameters are bound up front, whether or not the matching clause is added
            // below.
            IDbDataParameter[] arrParam = new IDbDataParameter[4];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = objDB.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), DbType.Int64);
                // ToString is called on each string argument, so a null argument throws before any
                // SQL is built, and the caller sees the wrapped message.
                arrParam[1] = objDB.GetINParameter("@I_strAHId", I_strAHId.ToString(), DbType.String);
                arrParam[2] = objDB.GetINParameter("@I_strDocType", I_strDocType.ToString(), DbType.String);
                arrParam[3] = objDB.GetINParameter("@I_strDocId", I_strDocId.ToString(), DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder " + DB_Com_Methods.WNLC() + "");
                // 1=1 is always true, so each optional filter below can begin with AND whatever
                // combination applies. With no filters, the query returns all account holders.
                strSQL.AppendLine(" WHERE 1=1 ");
                // A non-blank account-holder id takes priority, and the document pair is then
                // ignored. Otherwise a non-blank document id adds both document type and id, so
                // the type must also match.
                if (I_strAHId.Trim().Length > 0)
                {
                    strSQL.AppendLine(" AND AH_Id = @I_strAHId  ");
                }
                else if (I_strDocId.Trim().Length > 0)
                {
                    strSQL.AppendLine(" AND AH_Doc_Type = @I_strDocType AND AH_Doc_Id=@I_strDocId ");
                }
                //CHECK THE ADDITIONAL WHERE CONDITION
                if (I_strWhereClause.Trim().Length > 0)
                {
                    // The extra clause is appended verbatim after AND, so it must be a complete
                    // predicate on Account_Holder columns.
                    strSQL.AppendLine(" AND " + I_strWhereClause + " ");
                }
                // When the id is positive, the entity filter is added on top of whichever filters
                // were chosen above.
                if (I_lngEntityId > 0)
                {
                    strSQL.AppendLine(" AND AH_Entity_Id= @I_lngEntityId ");
                }
                strSQL.AppendLine(" ORDER BY AH_Name");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Country_Master Details.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_Country_Details(string I_strCountryCode, string I_strCountryName)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            try
            {
                DC_Get_Country_Details objGet_Country_Details = new DC_Get_Country_Details();
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Both arguments must be non-null, because ToString and Trim are called on them.
                arrParam[0] = objDB.GetINParameter("@I_strCountryCode", I_strCountryCode.ToString(), DbType.String);
                arrParam[1] = objDB.GetINParameter("@I_strCountryName", I_strCountryName.ToString(), DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Country_Code,Country_Name ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master " + DB_Com_Methods.WNLC() + "");
                // The country code wins when both arguments are given. With both blank, no WHERE
                // is written and every country is returned. Unlike DB_Get_Country_Names, this
                // query includes inactive rows and has no ORDER BY.
                if (I_strCountryCode.Trim().Length > 0) { strSQL.AppendLine("WHERE Country_Code = @I_strCountryCode"); }
                else if (I_strCountryName.Trim().Length > 0) { strSQL.AppendLine(" WHERE Country_Name = @I_strCountryName"); }
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Check Value Already Exist.
        /// </summary>
        /// <returns></returns>
        internal bool IsValueExist(DBN I_DBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[3];
            DataTable dtDuplicateCheck = new DataTable("DUMMY");
            try
            {
                DC_IsValueExist objIsValueExist = new DC_IsValueExist();
                // The database comes from the caller's DBN value, so the same check can run
                // against any logical database the factory knows.
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(I_DBName);
                arrParam[0] = objDB.GetINParameter("@I_strTableName", I_strTableName.ToString(), DbType.String);
                arrParam[1] = objDB.GetINParameter("@I_strFieldName", I_strFieldName.ToString(), DbType.String);
                // The compared value is trimmed and upper-cased, so " abc " becomes "ABC". Whether
                // a lower-case stored value still matches depends on the column's collation.
                arrParam[2] = objDB.GetINParameter("@I_strFieldValue", I_strFieldValue.Trim().ToUpper().ToString(), DbType.String);
                strSQL = new StringBuilder();
                // Table and field names are written into the SQL text, because identifiers cannot
                // be bound as parameters. A non-blank condition replaces the default equality test
                // entirely. The field value is then still bound, but it is used only if the
                // condition itself references @I_strFieldValue.
                if (I_strWhereCond.Trim().Length > 0)
                {
                    strSQL.AppendLine("SELECT " + I_strFieldName + " FROM " + I_strTableName + " WHERE " + I_strWhereCond);
                }
                else
                {
                    strSQL.AppendLine("SELECT " + I_strFieldName + " FROM " + I_strTableName + " WHERE " + I_strFieldName + " = @I_strFieldValue ");
                }
                // Existence means at least one returned row; the values in those rows are not
                // inspected.
                if (objDB.GetDataTable(strSQL.ToString(), arrParam).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To get Parent Company Name.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_ParentCompanyName(int Ahid)
        {
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The int id is bound as its string form with DbType.Int64. The query returns
                // every Account_Holder column for the holder with that Ah_ID.
                arrParam[0] = objDB.GetINParameter("@Ahid", Ahid.ToString(), DbType.Int64);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE Ah_ID = @Ahid");
                return objDB.GetDataTable(strSQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
    }
}
