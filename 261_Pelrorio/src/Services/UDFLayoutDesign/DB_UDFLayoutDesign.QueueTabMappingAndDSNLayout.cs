/*
 * Data access for template layout design: most methods build SQL text in the shared SQL field, get
 * an accessor for the common database into the shared oConn field, and return a DataTable, a
 * string or a success flag. The read methods fetch a template's tab list, grid field sequences,
 * common-data values, intersection and FX field lists, product classes and product recipe rows.
 * The write methods save a layout through a stored procedure, verify it and write an audit entry,
 * and replace a template's row and column layout mapping. SQL and oConn are fields shared by every
 * method and are cleared in most finally blocks, so calls on one instance must not overlap. Some
 * inputs are bound as SqlParameters; others are placed in the text after EscapeSqlLiteral doubles
 * their quotes.
 */
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        #region <Public Functions>

        /// <summary>
        /// Returns the template's active 'Deal Details' tab IDs as a quoted, comma-separated list
        /// that can be placed inside a SQL IN clause. Example: a stored value "T1~T2" becomes
        /// "T1,T2" in the query and is returned as "'T1','T2'".
        /// </summary>
        public string Get_QueueTabMapping(string sTempId)
        {
            try
            {
                string[] Tab;
                string strTab = string.Empty;

                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Replace(UTC_Tab_ID, '~',',')");
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl with(nolock)");
                // The template id goes into the text as a literal, so its quotes are doubled
                // first.
                SQL.AppendLine("where UTC_Template_Id ='" + EscapeSqlLiteral(sTempId) + "' AND UTC_Mode = 'Deal Details'");
                SQL.AppendLine("and UTC_WFM_Id = 0");
                SQL.AppendLine("and UTC_Active_YN = 'Y'");
                strTab = oConn.ExecuteStringScalar(SQL.ToString(), "");


                // When the scalar is null or empty, it is returned as it is, without quoting.
                if (String.IsNullOrEmpty(strTab) == false)
                {
                    Tab = strTab.ToString().Split(Convert.ToChar(","));
                    strTab = string.Empty;
                    // Only the first item is written without a leading comma, so the list never
                    // starts or ends with a separator.
                    for (int i = 0; i <= Tab.Length - 1; i++)
                    {
                        if (i != 0)
                        {
                            // Each item's quotes are doubled again, so the returned list is a
                            // valid set of SQL literals.
                            strTab = strTab + ",'" + EscapeSqlLiteral(Tab[i]) + "'";
                        }
                        else
                        {
                            strTab = "'" + EscapeSqlLiteral(Tab[i]) + "'";
                        }
                    }
                }
                return strTab;

            }
            catch (Exception Exp)
            {
                // The innermost exception's message is wrapped in a FaultException, so a WCF
                // caller gets a fault carrying that text.
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                // Clearing the shared fields leaves nothing from this call for the next method to
                // use.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs whatever text SQL holds against the common database accessor and returns the rows,
        /// wrapping any error in a FaultException.
        /// </summary>
        public DataTable DB_Det_DetailsStatic()
        {
            SQL = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);          
            try
            {
               
                    SQL.AppendLine("");
              
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the grid fields for a template, sorted by display name. These are the active
        /// master fields marked 'Grid' plus the template's active customer grid fields. A master
        /// field takes the template's mapped display name when one exists.
        /// </summary>
        public DataTable DB_GetIntersectionFieldSequence(string iTemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            try
            {


                SQL = new StringBuilder();
                SQL.AppendLine("select UCIF_Field_Name,UCIF_Display_Name,UCIF_Misc3");
                SQL.AppendLine("from((");
                // The template filter sits in the LEFT JOIN's ON clause rather than in WHERE, so
                // master fields with no mapping are still kept, and coalesce falls back to their
                // own display name.
                SQL.AppendLine("SELECT UCIF_Field_Name,coalesce(UDM_DisplayName,UCIF_Display_Name) as UCIF_Display_Name,UCIF_Misc3 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_intersection_field_master  UIFM WITH (NOLOCK) left join ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping UDM  WITH (NOLOCK) on UIFM.UCIF_Field_Name=UDM.UDM_FieldName and UDM_Active_YN='Y' and UDM_Template_ID = @TemplateID ");
                SQL.AppendLine("  WHERE UCIF_Misc1='Grid' AND UCIF_Active_YN = 'Y' )");
                // UNION ALL keeps duplicates, so a field present in both sources appears twice.
                SQL.AppendLine("union all(");
                SQL.AppendLine("SELECT UCGM_Field_Name AS UCIF_Field_Name");
                SQL.AppendLine(",UCGM_Display_Name AS UCIF_Display_Name");
                // The constant '0' gives the customer rows a third column, so both halves of the
                // union have the same shape.
                SQL.AppendLine(",'0' as UCIF_Misc3");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                SQL.AppendLine("where UCGM_Template_Id=@TemplateID and UCGM_Active_YN='Y'");
                SQL.AppendLine("  ))T");
                SQL.AppendLine(" order by UCIF_Display_Name");

                // A null template id is sent as DBNull; comparisons with NULL match nothing, so
                // only master names and no customer rows come back.
                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@TemplateID", (object)iTemplateID ?? DBNull.Value)
                };

                return oConn.GetDataTable(SQL.ToString(), @params);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the same list as DB_GetIntersectionFieldSequence, minus the master fields named
        /// in the template's active 'Visibility' mapping. A first query reads that mapping and a
        /// second builds the list.
        /// </summary>
        public DataTable DB_GetUDFFieldSeq(string iTemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strFieldName;
            DataTable dt = new DataTable();
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT UDM_FieldName");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping with(nolock)");
                SQL.AppendLine("WHERE(UDM_Template_ID = @TemplateID)");
                SQL.AppendLine("AND UDM_Type = 'Visibility' and UDM_Active_YN = 'Y'");

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@TemplateID", (object)iTemplateID ?? DBNull.Value)
                };

                dt = oConn.GetDataTable(SQL.ToString(), @params);
                string[] fieldNames;
                // With no mapping row, one empty name is used so the NOT IN list still has a
                // placeholder; it then excludes only fields named ''.
                if (dt.Rows.Count == 0)
                {
                    fieldNames = new string[] { string.Empty };
                }
                else
                {
                    // Only the first column of the first row is read, split on commas; other rows
                    // are ignored. Spaces are not trimmed, so "A, B" gives " B", which will not
                    // match a field named B.
                    fieldNames = dt.Rows[0][0].ToString().Split(',');
                }

                // Each name gets its own parameter instead of being placed in the text;
                // @TemplateID is bound again for the second query.
                List<IDbDataParameter> seqParams = new List<IDbDataParameter>();
                seqParams.Add(new SqlParameter("@TemplateID", (object)iTemplateID ?? DBNull.Value));
                StringBuilder fieldPlaceholders = new StringBuilder();
                // Example: names A and B give the placeholder text "@FieldName0,@FieldName1",
                // bound to A and B.
                for (int i = 0; i < fieldNames.Length; i++)
                {
                    string paramName = "@FieldName" + i.ToString();
                    if (i != 0)
                    {
                        fieldPlaceholders.Append(",");
                    }
                    fieldPlaceholders.Append(paramName);
                    seqParams.Add(new SqlParameter(paramName, fieldNames[i]));
                }
                strFieldName = fieldPlaceholders.ToString();



                SQL = new StringBuilder();
                SQL.AppendLine("select UCIF_Field_Name,UCIF_Display_Name,UCIF_Misc3");
                SQL.AppendLine("from((");
                SQL.AppendLine("SELECT UCIF_Field_Name,coalesce(UDM_DisplayName,UCIF_Display_Name) as UCIF_Display_Name,UCIF_Misc3 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_intersection_field_master  UIFM WITH (NOLOCK) left join ");
                // The NOT IN filter applies only to the master half; customer grid fields from the
                // second half are never excluded.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping UDM  WITH (NOLOCK) on UIFM.UCIF_Field_Name=UDM.UDM_FieldName and UDM_Active_YN='Y' and UDM_Template_ID = @TemplateID WHERE UCIF_Misc1='Grid' AND UCIF_Active_YN = 'Y' and UCIF_Field_Name not in ( " + strFieldName + " ) )");
                SQL.AppendLine("union all(");
                SQL.AppendLine("SELECT UCGM_Field_Name AS UCIF_Field_Name");
                SQL.AppendLine(",UCGM_Display_Name AS UCIF_Display_Name");
                SQL.AppendLine(",'0' as UCIF_Misc3");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                SQL.AppendLine("where UCGM_Template_Id=@TemplateID and UCGM_Active_YN='Y'");
                SQL.AppendLine("  ))T");
                SQL.AppendLine(" order by UCIF_Display_Name");

                var @paramsSeq = seqParams.ToArray();

                return oConn.GetDataTable(SQL.ToString(), @paramsSeq);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Picks the query by Type. "COMMON DATA" lists the distinct data types in Common_Data
        /// after a blank first row. "CURRENCY" lists the template's UDF metadata fields of type
        /// 'Exchange'. Any other Type matches no case, so no text or parameter is added.
        /// </summary>
        public DataTable DB_GetDynamicCustGrif_SourcingData(string Type, string TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            try
            {
                List<IDbDataParameter> arlstParams = new List<IDbDataParameter>();

                switch (Type)
                {
                    case "COMMON DATA":
                        // UNION, unlike UNION ALL, removes duplicate rows; the blank row sorts
                        // ahead of every non-empty type name.
                        SQL.AppendLine("Select '' as Field_Display_Name,'' as Field_Name Union");
                        SQL.AppendLine(" SELECT   distinct(Data_Type) as Field_Display_Name , Data_Type as Field_Name FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK)");
                        SQL.AppendLine("  ORDER BY Field_Display_Name ");
                        break;

                    case "CURRENCY":
                        SQL.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'Exchange' ");
                        SQL.AppendLine("  AND Template_ID = @TemplateID ");
                        // Only this case binds @TemplateID, so the common-data query runs with an
                        // empty parameter array.
                        arlstParams.Add(new SqlParameter("@TemplateID", (object)TemplateID ?? DBNull.Value));
                        break;

                }
                // A fresh accessor replaces the one taken at the start of the method before the
                // query runs.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTable(SQL.ToString(), arlstParams.ToArray());

            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns the active tab sequence numbers from UCP_CustomArray for a template, in
        /// ascending order.
        /// </summary>
        public DataTable Db_GetAllication(int iTemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine("select CA_TabSequence as sequence");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray with(NOLOCK)");
                // The id is an int formatted as text, so it cannot carry a quote into the literal.
                SQL.AppendLine("where CA_Template_ID='" + iTemplateID.ToString() + "' ");
                SQL.AppendLine(" and CA_ActiveYN='Y' ");
                SQL.AppendLine(" order by CA_TabSequence");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns every Data_Value of one Common_Data type, sorted, with no active-flag filter; a
        /// null type is sent as DBNull and matches no row.
        /// </summary>
        public DataTable DB_GetCommonDataValues(string sDatatype)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine("SELECT Data_Value");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(NOLOCK)");
                SQL.AppendLine("where Data_Type = @DataType");
                SQL.AppendLine("Order by Data_Value");

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@DataType", (object)sDatatype ?? DBNull.Value)
                };

                return oConn.GetDataTable(SQL.ToString(), @params);
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns intersection master fields whose UCIF_Misc1 equals strType, with a blank first
        /// entry for a drop-down. UNION removes duplicate name pairs.
        /// </summary>
        public DataTable Get_InterSectionFXFields(string strType)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select '' as Field_Name,'' as  Display_Name union ");
                SQL.AppendLine("select  UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name  from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK) where UCIF_Misc1=@Type");
                SQL.AppendLine("Order by Display_Name");

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@Type", (object)strType ?? DBNull.Value)
                };

                return oConn.GetDataTable(SQL.ToString(), @params);
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the column names of the DealsFx table after a blank first entry.
        /// INFORMATION_SCHEMA has no database prefix, so it is read from the accessor's current
        /// database.
        /// </summary>
        public DataTable DB_Get_DealsFxFields()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select '' as Field_Name union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine("TABLE_NAME=N'DealsFx'");
                SQL.AppendLine("Order by Field_Name ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                // Only oConn is cleared here; SQL keeps this query's text until another method
                // replaces it.
                oConn = null;
            }
        }

        /// <summary>
        /// Returns products whose document type is 'UCPQEN' or 'OPSTRP', sorted by name, with an
        /// empty parameter array.
        /// </summary>
        internal DataTable DB_GetProductClass()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select Product_Id,Product_Name,Tradable_Product,Product_Document_Type  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> arlstParams = new List<IDbDataParameter>();

                return oConn.GetDataTable(SQL.ToString(), arlstParams.ToArray());
            }
            catch (Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal bool DB_SaveDSNLayout(UDT_UCP_Layout[] oChangedLayoutFields, string templateID, string ApplicationType)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Both branches end with a new accessor from the factory, so the procedure always
                // runs on a freshly obtained one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                }

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@TemplateID",templateID),
                        new SqlParameter("@UDT_Layout",oChangedLayoutFields.ToDataTable<UDT_UCP_Layout>()),
                        new SqlParameter("@ApplicationType",ApplicationType),
                };

                return oConn.ExecuteStoredProc("[UCP_SaveLayout]", @params);
            }
            catch (Exception Exp)
            {

                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs UCP_VerifyLayoutDesign and, only if it returns true, UCP_AuditTrailLayout. The
        /// result of that audit call is returned. A false verify returns false without writing the
        /// audit.
        /// </summary>
        internal bool DB_VerifyDSNLayout(string layoutStyle, string ApplicationType, string templateID, string sUser)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                }

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@TemplateID",templateID),
                        new SqlParameter("@ApplicationType",ApplicationType),
                        new SqlParameter("@LayoutStyle",layoutStyle),
                        new SqlParameter("@UserID",sUser)
                };

                if (oConn.ExecuteStoredProc("[UCP_VerifyLayoutDesign]", @params) == true)
                {
                    // A separate parameter array is built for the audit call; it carries the
                    // template, application type and user but not the layout style.
                    var @paramsLog = new IDbDataParameter[]
                    {

                        new SqlParameter("@TemplateID",templateID),
                        new SqlParameter("@ApplicationType",ApplicationType),
                        new SqlParameter("@UserID",sUser)
                    };


                    return oConn.ExecuteStoredProc("[UCP_AuditTrailLayout]", @paramsLog);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                // On any failure the accessor's RollBackTransaction(true) runs before the
                // exception is rethrown.
                oConn.RollBackTransaction(true);
                throw Exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Replaces the layout mapping row for one template, application type and style in a single
        /// batch. The batch keeps the old row's ID, deletes that row, inserts a new one with the
        /// counts, widths and display options, then moves zone rows from the old ID to the new one.
        /// It returns ExecuteSQL's result.
        /// </summary>
        internal bool DB_SaveLayoutRowColCount(int ApplcaitonRowCount, int ApplcationColumnCount, int UCPColCount, int UCPRowCount, int UDFRowCount, int UDFColCount, string Orientation, string layoutStyle, string ApplicationType, string templateID, string sUser, bool showRider, int columnWidth, int Labelwidth, string BorderVisibility, string ShowPricingGrid, string HideEmptyFields, string PricingMode, string TabSeqMode, string DealEntryControlsVisibility, string Tab_Orientation, string FreshInputStyle)
        {
            StringBuilder SQLTemp;
            string iShowRider;
            // The bool is stored as 'Y' or 'N' in ShowRiderTab.
            if (showRider == true)
            {
                iShowRider = "Y";
            }
            else
            {
                iShowRider = "N";
            }
            try
            {
                // Every string placed in the batch has its quotes doubled here; for example O'Neil
                // becomes O''Neil. Ints formatted with ToString need no escaping.
                Orientation = EscapeSqlLiteral(Orientation);
                layoutStyle = EscapeSqlLiteral(layoutStyle);
                ApplicationType = EscapeSqlLiteral(ApplicationType);
                templateID = EscapeSqlLiteral(templateID);
                sUser = EscapeSqlLiteral(sUser);
                BorderVisibility = EscapeSqlLiteral(BorderVisibility);
                ShowPricingGrid = EscapeSqlLiteral(ShowPricingGrid);
                HideEmptyFields = EscapeSqlLiteral(HideEmptyFields);
                PricingMode = EscapeSqlLiteral(PricingMode);
                TabSeqMode = EscapeSqlLiteral(TabSeqMode);
                DealEntryControlsVisibility = EscapeSqlLiteral(DealEntryControlsVisibility);
                Tab_Orientation = EscapeSqlLiteral(Tab_Orientation);
                FreshInputStyle = EscapeSqlLiteral(FreshInputStyle);

                SQLTemp = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);           
                // @Temp keeps the old row's ID for the final update. If no row existed it stays
                // NULL, so the update matches no zone rows.
                SQLTemp.AppendLine("Declare @Temp As Varchar(100) ");
                SQLTemp.AppendLine("IF EXISTS (Select * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping with (NOLOCK) WHERE Template_Id = '" + templateID + "' AND Application_Type = '" + ApplicationType + "' AND LayoutStyle = '" + layoutStyle + "')");
                SQLTemp.AppendLine(" BEGIN ");
                // The scalar subquery expects at most one matching row; if there are several, SQL
                // Server raises an error and the batch stops.
                SQLTemp.AppendLine(" SET @Temp= (Select ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping with (NOLOCK) WHERE Template_Id = '" + templateID + "' AND Application_Type = '" + ApplicationType + "' AND LayoutStyle = '" + layoutStyle + "')");
                SQLTemp.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping with (ROWLOCK)");
                SQLTemp.AppendLine(" WHERE Template_Id = '" + templateID + "'");
                SQLTemp.AppendLine(" AND Application_Type = '" + ApplicationType + "'");
                SQLTemp.AppendLine("   AND LayoutStyle = '" + layoutStyle + "'");
                SQLTemp.AppendLine("END");

                SQLTemp.AppendLine(" ");
                SQLTemp.AppendLine(" ");
                          
                // Created_By takes the user and Created_At the server time from getdate().
                SQLTemp.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping (Template_Id,Application_Type,LayoutStyle,ColSize,RowSize,UDF_ColSize,UDF_RowSize,Orientation,Created_By,Created_At,ShowRiderTab,ColumnWidth,LabelWidth,BorderVisibility, ShowPricingGrid, HideEmptyFields, PricingMode, TabSeqMode, DealEntryControlsVisibility, Tab_Orientation, FreshInputStyle )");
                SQLTemp.AppendLine(" VALUES (");
                SQLTemp.AppendLine("'" + templateID + "',");
                SQLTemp.AppendLine("'" + ApplicationType + "',");
                SQLTemp.AppendLine(" '" + layoutStyle + "',");
                // The column count goes to ColSize and the row count to RowSize. The numbers are
                // sent as quoted text, and the server converts them to the column types.
                SQLTemp.AppendLine("'" + ApplcationColumnCount.ToString() + "',"); //Application field Column Count
                SQLTemp.AppendLine("'" + ApplcaitonRowCount.ToString() + "',"); //Application field Row Count
                SQLTemp.AppendLine(" '" + UDFColCount.ToString() + "',"); //UDF Application field Column Count
                SQLTemp.AppendLine("'" + UDFRowCount.ToString() + "',"); //UDF Application field Row Count
                SQLTemp.AppendLine("'" + Orientation + "',"); //Orientation
                SQLTemp.AppendLine("'" + sUser + "',");
                SQLTemp.AppendLine("getdate(),");
                SQLTemp.AppendLine("'" + iShowRider + "',");
                SQLTemp.AppendLine("'" + columnWidth.ToString() + "'," + "");
                SQLTemp.AppendLine("'" + Labelwidth.ToString() + "'," + "");
                SQLTemp.AppendLine("'" + BorderVisibility + "',");   
                SQLTemp.AppendLine("'" + ShowPricingGrid + "',"); 
                SQLTemp.AppendLine("'" + HideEmptyFields + "'," + ""); 
                SQLTemp.AppendLine("'" + PricingMode + "'," + "");
                SQLTemp.AppendLine("'" + TabSeqMode + "'," + "");
                SQLTemp.AppendLine("'" + DealEntryControlsVisibility + "'," + "");
                SQLTemp.AppendLine("'" + Tab_Orientation + "'," + "");
                SQLTemp.AppendLine("'" + FreshInputStyle + "'" + "");
                SQLTemp.AppendLine(")");
                // The ID of the row just inserted is read with SCOPE_IDENTITY(), and zones that
                // pointed to the deleted row are moved to it.
                SQLTemp.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Layout_Zone_Master set ULZM_Layout_Mapping_ID = SCOPE_IDENTITY() where ULZM_Layout_Mapping_ID = @Temp ");

                // Delete, insert and update go in one text, so SCOPE_IDENTITY reads the identity
                // from the insert in this same batch.
                if (oConn.ExecuteSQL(SQLTemp.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception Exp)
            {
                // Errors reach the caller as a FaultException carrying the innermost message.
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                SQLTemp = null;
            }
        }

        /// <summary>
        /// Get the data for product recipe
        /// </summary>
        /// <param name="templateid">template id </param>
        /// <param name="mode">Mode</param>
        /// <returns>return the data</returns> 
        public DataTable DB_GetProductRecipeData(string templateid, string mode)
        {
            // Returns building-block rows whose parent template is templateid and whose field type
            // is 'Group'; only templateid is bound. DISTINCT applies to the whole selected row,
            // even though the first column is in parentheses.
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT distinct(UBB_BB_Template_Id),UBB_Scheme_Id,UBB_Child_Template_Count,UBB_Rule_Level,UBB_Action_Class,UBB_Recipe_Type,UBB_UDF_Parent,UBB_Active_YN,UBB_Misc1,UBB_ID,UBB_ROH_Mode,UBB_ManualMode_YN,UBB_DealSavingMode,UBB_Workflow,UBB_WFLButton,UBB_UCPMode  ");

                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UBB_Parent_Template_Id = @TemplateID ");
                SQL.AppendLine("and UBB_Field_Type='Group'");

                var @params = new IDbDataParameter[]
                {
                        new SqlParameter("@TemplateID", (object)templateid ?? DBNull.Value)
                };

                return oConn.GetDataTable(SQL.ToString(), @params);
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion <Public Functions>

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal; for example "A'B"
        /// becomes "A''B". Null stays null, and C# concatenation then writes it as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
