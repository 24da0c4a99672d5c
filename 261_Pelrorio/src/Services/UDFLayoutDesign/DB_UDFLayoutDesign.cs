/*
 * Reads layout-designer data from the common database and writes one column back to it. The data
 * covers layout style codes, schemes, product–scheme–template links, colon-joined layout settings,
 * UDF metadata and a stored-procedure layout design, and the single write sets layoutSequence on
 * Template_Master. Each method builds its query in the shared SQL builder, gets an accessor from
 * PELRORIO_DB_FACTORY and returns a DataTable, a string or a bool. The SQL and oConn fields are
 * shared between calls: most methods null both in finally, but some keep oConn, and methods that
 * test oConn for null before creating one can then reuse a leftover accessor. Text values placed
 * inside quoted literals go through EscapeSql, and errors are rethrown as they are or wrapped in a
 * FaultException that carries only the innermost message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        #region | Property(s)

        /// <summary>
        /// Rebuilt at the start of each method and set to null in most finally blocks, so it holds
        /// no query text between calls.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Shared accessor; methods that only create one when it is null rely on earlier calls
        /// having cleared it, otherwise they reuse whatever accessor the last call left here.
        /// </summary>
        IFINIQDBAccess oConn = null;
        bool bExists = false;

        #endregion | Property(s)

        #region | Escape SQL Value |

        /// <summary>
        /// Escape a value placed inside a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value cannot end the surrounding literal, e.g.
            // O'Neil becomes O''Neil. A null input returns null, and C# concatenation turns that
            // into an empty string, so the query then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion | Escape SQL Value |

        #region | Get LayoutStyle |

        /// <summary>
        /// Get the Layout Style
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetLayoutStyle()
        {
            try
            {
                SQL = new StringBuilder();
                // The accessor is built from DBN.CommonDBName, while table names in the text are
                // prefixed with PELRORIO_DBN.Instance().CommonDBName using the database..table
                // form, which takes the default schema.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the layout style codes stored in Common_Data under the UCPLayoutCode
                // type, upper-cased, as a single Data_Value column.
                SQL.AppendLine("SELECT Upper(Data_Value) as Data_Value ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                SQL.AppendLine("where Data_Type='UCPLayoutCode' ");
                SQL.AppendLine("order by Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing both fields means the next method that checks oConn for null will
                // obtain a new accessor rather than reuse this one.
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get LayoutStyle |

        #region | Get Scheme By ModuleId |

        /// <summary>
        /// Get the Scheme Details By ModuleId
        /// </summary>
        /// <param name="ModuleId"></param>
        internal DataTable DB_GetScheme(string ModuleId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Scheme_Code,Scheme_Name ");
                // The inner join to Product_Class drops any scheme whose Misc2 has no matching
                // Product_Id, so only schemes tied to a known product are listed.
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC WITH(NOLOCK) inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC  WITH(NOLOCK) on SC.Misc2=PC.Product_Id ");
                SQL.AppendLine("where  Active_YN='Y' ");
                // The comparison is case-sensitive: only the exact text ALL returns every active
                // scheme, and any other value, including all or an empty string, becomes a Misc2
                // filter.
                if (ModuleId != "ALL")
                {
                    // Misc2 holds the product id here, so ModuleId filters schemes by the product
                    // they belong to.
                    SQL.AppendLine("and SC.Misc2='" + EscapeSql(ModuleId) + "'");
                }
                SQL.AppendLine("order by Scheme_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get Scheme By ModuleId |

        #region | Get Product Scheme Template |

        /// <summary>
        /// Get the Product Scheme Template Details
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_getProdSchemeByTemplate()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Walks product → scheme (via SC.Misc2) → scheme-template link → template master,
                // returning one row per active template attached to a scheme.
                SQL.AppendLine("SELECT PC.Product_Id, PC.Product_Name, SC.Scheme_Alias,SC.Scheme_Code, SC.Scheme_Name, ST_Template_Id, TM.Template_Name ,TM.Template_Code");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Product_Class PC WITH(NOLOCK)");
                SQL.Append("join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH(NOLOCK) on PC.Product_Id = SC.Misc2 ");
                SQL.Append("join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH(NOLOCK) on ST.ST_Scheme_Code = SC.Scheme_Code ");
                SQL.Append("join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH(NOLOCK) on TM.Template_Id = ST.ST_Template_Id");
                // Only products whose document type is UCPQEN or OPSTRP are included.
                SQL.Append("where Active_YN='Y' and Product_Document_Type in ('UCPQEN','OPSTRP') ");
                // The scheme-template link must be flagged Y, while a template with a null
                // ActiveYN_Flag is counted as active because ISNULL turns it into Y.
                SQL.Append(" AND ST.ActiveYN_Flag='Y' and ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                SQL.AppendLine("order by Product_Name, Scheme_Name, Template_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only SQL is cleared here; oConn keeps this call's accessor, so a following
                // method that tests oConn for null will reuse it.
                SQL = null;
            }
        }

        #endregion | Get Product Scheme Template |

        #region | Get TemplateRowColumnCount |

        /// <summary>
        /// To Get RowColumnCount
        /// </summary>
        /// <param name="strTemplateId"></param>
        /// <param name="strApplication"></param>
        /// <param name="layoutStyle"></param>
        /// <returns></returns>
        public string DB_getRowColumnCount(string strTemplateId, string strApplication, string layoutStyle)
        {
            // Stays empty when no row qualifies, so callers receive "" rather than null for a
            // missing mapping.
            string strRowColumn = "";
            DataTable dtRowColumn = new DataTable();
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Builds one colon-separated string of eleven parts:
                // Application_Type:RowSize:ColSize:UDF_RowSize:UDF_ColSize:Orientation:ColumnWidth:LabelWidth:BorderVisibility:ShowPricingGrid:HideEmptyFields.
                // ShowPricingGrid and HideEmptyFields are not wrapped in ISNULL, so under SQL
                // Server's default null concatenation a null in either makes the whole value NULL,
                // which the loop below then skips.
                SQL.AppendLine("SELECT  Convert(nvarchar, isnull(Application_Type,'')) +':' + 	Convert(nvarchar,isnull(RowSize,'')) 	+':' + Convert(nvarchar,isnull(ColSize,'')) +':' + Convert(nvarchar,isnull(UDF_RowSize,'')) +':' + Convert(nvarchar,isnull(UDF_ColSize,'')) +':' + 	Convert(nvarchar,isnull(Orientation,''))+':' +  Convert(nvarchar,isnull(ColumnWidth,'')) +':'+Convert(nvarchar,isnull(LabelWidth,''))  +':' + Convert(nvarchar,isnull(BorderVisibility,'')) + ':' + ShowPricingGrid + ':' + HideEmptyFields As Index_Coordinates ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping WITH (NOLOCK)");
                SQL.AppendLine("where Template_ID='" + EscapeSql(strTemplateId) + "'");
                SQL.AppendLine("and Application_Type = '" + EscapeSql(strApplication) + "'  ");
                SQL.AppendLine("and LayoutStyle='" + EscapeSql(layoutStyle) + "'");
                // One row is expected per template, application type and layout style, but every
                // returned row is still checked.
                dtRowColumn = oConn.GetDataTable(SQL.ToString());
                if (dtRowColumn != null && dtRowColumn.Rows.Count > 0)
                {
                    // The loop overwrites the result on every qualifying row, so the last row with
                    // a colon wins. For rows "A:1:2..." then "B:3:4..." the method returns the B
                    // string.
                    for (int i = 0; i <= dtRowColumn.Rows.Count - 1; i++)
                    {
                        // A NULL column reads back as an empty string, which splits into one part
                        // and fails this test, so such rows are ignored.
                        if ((dtRowColumn.Rows[i]["Index_Coordinates"].ToString().Split(':').Length) > 1)
                        {
                            strRowColumn = dtRowColumn.Rows[i]["Index_Coordinates"].ToString();
                        }
                    }
                }

                return strRowColumn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get TemplateRowColumnCount |

        #region | Get TemplateVisibleRowColumnCount |

        /// <summary>
        /// Get the Template Visible RowColumn Count
        /// </summary>
        /// <param name="strTemplateId"></param>
        /// <returns></returns>
        public string DB_getVisibleRowColumnCount(string strTemplateId)
        {
            string strRowColumn = "";
            DataTable dtRowColumn = new DataTable();
            try
            {
                SQL = new StringBuilder();
                // No finally block follows in this method, so the accessor stays in oConn after
                // return and later null-checking calls reuse it.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT collapses templates with repeated layoutSequence values, leaving one
                // row per distinct sequence string.
                SQL.AppendLine("select distinct(layoutSequence) from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK)");
                SQL.AppendLine("where Template_ID='" + EscapeSql(strTemplateId) + "'");
                // A null ActiveYN_Flag counts as active.
                SQL.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtRowColumn = oConn.GetDataTable(SQL.ToString());
                if (dtRowColumn != null && dtRowColumn.Rows.Count > 0)
                {
                    // As in DB_getRowColumnCount, the last non-empty value containing a colon is
                    // returned, and "" when none does.
                    for (int i = 0; i <= dtRowColumn.Rows.Count - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(dtRowColumn.Rows[i]["layoutSequence"].ToString()))
                        {
                            if ((dtRowColumn.Rows[i]["layoutSequence"].ToString().Split(':').Length) > 1)
                            {
                                strRowColumn = dtRowColumn.Rows[i]["layoutSequence"].ToString();
                            }
                        }
                    }
                }

                return strRowColumn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion | Get TemplateVisibleRowColumnCount |

        #region | Get ApplicationLayoutMapping |

        /// <summary>
        /// Get the Application Layout Mapping
        /// </summary>
        /// <param name="iTemplateID"></param>
        /// <param name="sApplicationType"></param>
        /// <returns></returns>
        public DataTable DB_Get_ApplicationLayoutMapping(int iTemplateID, string sApplicationType)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Application_Type,ColSize,RowSize from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping  WITH (NOLOCK)");
                // The integer id is written as a quoted literal; SQL Server converts it implicitly
                // when compared with Template_Id.
                SQL.AppendLine("where Template_Id='" + iTemplateID.ToString() + "' and Application_Type='" + EscapeSql(sApplicationType) + "'");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get ApplicationLayoutMapping |

        #region | GetTemplate |

        /// <summary>
        /// Get the Template Details
        /// </summary>
        /// <param name="sSchemeId"></param>
        internal DataTable DB_GetTemplate(long sSchemeId)
        {
            // The builder and accessor are created before the try block, so an exception from the
            // factory here is neither caught nor passed through the finally block.
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN ,TM.Beneficiary,TM.UCP_CollaterExposure");
                // An empty or null HedgingType is reported as YYY so callers always get a
                // three-character value.
                SQL.AppendLine(",TM.Layout_Style,TM.Layout_Size,CASE ISNULL(HedgingType,'') WHEN '' THEN 'YYY' ELSE  HedgingType END AS 'Hedging_Type' ");

                // Empty or null market and client side labels default to Buy and Sell, so each of
                // the four columns always has text.
                SQL.AppendLine(",case ISNULL(TM.MarketBuy,'') when '' then 'Buy' else TM.MarketBuy end MarketBuy");
                SQL.AppendLine(",case ISNULL(TM.MarketSell,'') when '' then 'Sell' else TM.MarketSell end [MarketSell]");
                SQL.AppendLine(",case ISNULL(TM.ClientBuy,'') when '' then 'Buy' else TM.ClientBuy end ClientBuy");
                SQL.AppendLine(",case ISNULL(TM.ClientSell,'') when '' then 'Sell' else TM.ClientSell end [ClientSell],Product_FinderYN ,MarketLeg ,ClientLeg,ISNULL(Client_Only,'') as Client_Only");
                SQL.AppendLine(",UCP_Schema,UCP_TableName,UCP_DbName");
                SQL.AppendLine(",Control_type,TM.LayoutSequence,ISNULL(Max_Client_Legs,'') as Max_Client_Legs, ShowClientGrid ,ST.ST_Scheme_Code as Scheme_Code ");
                SQL.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM With(NOLOCK)");
                // The comma join is turned into an inner join by the Template_ID = ST_Template_ID
                // condition in the WHERE clause that follows.
                SQL.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST  With(NOLOCK) ");
                SQL.Append(" Where TM.Template_ID = ST.ST_Template_ID  And ST.ActiveYN_Flag = 'Y' ");
                SQL.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y'");
                // A scheme id of 0 means no scheme filter, returning every active template linked
                // to any active scheme.
                if (sSchemeId != 0)
                {
                    // The numeric id is written as a quoted literal and compared with
                    // ST_Scheme_Code.
                    SQL.Append("And ST_Scheme_Code = '").Append(sSchemeId).Append("'");
                }

                SQL.AppendLine(" Order by Template_Name ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | GetTemplate |

        #region | Get_UDFDATA |

        /// <summary>
        /// To Get UDF Data
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="UDFsearch"></param>
        /// <param name="sapplicationType"></param>
        /// <returns></returns>
        public DataTable DB_Get_UDFDATA(string templateID, string UDFsearch, string sapplicationType)
        {
            // dbName and strTemplateCode are filled by the first two queries and both feed the
            // column check in the third.
            String dbName = string.Empty;
            String strTemplateCode = string.Empty;
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left in oConn by an earlier call, otherwise creates one.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Id='" + EscapeSql(templateID) + "'");
                // First lookup: the template code for the given id, which is used both to read the
                // app user name and as the table name in the column check.
                strTemplateCode = oConn.ExecuteScalar(SQL.ToString(), "").ToString();


                SQL = new StringBuilder();
                // If several templates share this code, the scalar result comes from the first row
                // returned.
                SQL.AppendLine("select TM_AppUserName from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + EscapeSql(strTemplateCode) + "'");
                dbName = oConn.ExecuteScalar(SQL.ToString(), "").ToString();
                // An empty TM_AppUserName falls back to PelroRioApp for the name qualifier used in
                // the column check.
                if (dbName == "")
                    dbName = "PelroRioApp";

                SQL = new StringBuilder();
                // Single flag letters are read from Field_Visible_YN by position: 4 is DealEntry,
                // 2 is Mandatory, 6 is ReadOnly. For "YNYYNY" that gives DealEntry Y, Mandatory N,
                // ReadOnly Y.
                SQL.AppendLine(" SELECT Field_Display_Name as Display_Name , Field_Name, Field_Visible_YN,Field_PelroRio_Type, Sr_No,SUBSTRING(Field_Visible_YN, 4, 1) AS DealEntry,SUBSTRING(Field_Visible_YN, 2, 1) AS Mandatory,");
                SQL.AppendLine("  SUBSTRING(Field_Visible_YN, 6, 1) AS ReadOnly ,Reference ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Template_ID ='" + EscapeSql(templateID) + "'");
                // Only fields with no tab sequence (null or empty) are returned.
                SQL.AppendLine(" AND isnull(tab_Sequence,'')=''");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");

                if (!string.IsNullOrEmpty(UDFsearch))
                {
                    // Matches the search text anywhere in the display name; EscapeSql only doubles
                    // quotes, so a % or _ in the search text still acts as a LIKE wildcard.
                    SQL.AppendLine(" AND Field_Display_Name like '%" + EscapeSql(UDFsearch) + "%'");
                }
                SQL.AppendLine("And Field_Name <> ''");
                // The application type is matched against the Index_Coordinates column of the
                // metadata.
                SQL.AppendLine(" and Index_Coordinates ='" + EscapeSql(sapplicationType) + "'");
                // Keeps only fields whose Field_Name is a real column of the object named
                // dbName.strTemplateCode. OBJECT_ID reads that two-part name as schema.object in
                // the connection's current database, and if no such object exists OBJECT_ID
                // returns NULL, so the result is empty.
                SQL.Append("And Field_Name in(SELECT name FROM sys.columns WHERE OBJECT_ID = OBJECT_ID('").Append(EscapeSql(dbName)).Append(".").Append(EscapeSql(strTemplateCode)).AppendLine("'))");
                SQL.Append(" ORDER BY Field_Display_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // Wraps the innermost exception's message in a WCF FaultException so the service
                // caller receives that text as a fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get_UDFDATA |

        #region | Get_UDFDATA_Details |

        /// <summary>
        /// Get the UDF METADATA Details
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public DataTable DB_Get_UDFDATA_Details(string templateID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Same column set as DB_Get_UDFDATA without Reference, and without the tab,
                // search, application-type or table-column filters, so every active named field of
                // the template is returned.
                SQL.AppendLine(" SELECT Field_Display_Name as Display_Name , Field_Name, Field_Visible_YN,Field_PelroRio_Type, Sr_No,SUBSTRING(Field_Visible_YN, 4, 1) AS DealEntry,SUBSTRING(Field_Visible_YN, 2, 1) AS Mandatory,");
                SQL.AppendLine("  SUBSTRING(Field_Visible_YN, 6, 1) AS ReadOnly ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Template_ID ='" + EscapeSql(templateID) + "'");
                SQL.AppendLine(" And Field_Name <> ''");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQL.AppendLine(" ORDER BY Field_Display_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get_UDFDATA_Details |

        #region | Get_UDFDATA_Custom_Tab |

        /// <summary>
        /// Get the UDFDATA Custom Tab details
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public DataTable DB_Get_UDFDATA_Custom_Tab(string templateID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT udf.Field_Display_Name,udf.Field_Name  ");
                // Joins each layout mapping row to its UDF metadata row through the serial number,
                // returning the display and field names placed on a mapping.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH (NOLOCK) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK) on ULM.ULM_UDFSr_no=UDF.Sr_No  ");
                // Any application value that contains CustomTab matches, not only one equal to it.
                SQL.AppendLine(" WHERE ULM_Application LIKE '%CustomTab%' ");
                SQL.AppendLine("   AND ULM_Template_ID ='" + EscapeSql(templateID) + "' ");
                // Both the mapping row (ulm_Active_YN must be Y) and the metadata row (null counts
                // as Y) must be active.
                SQL.AppendLine("AND ulm_Active_YN = 'Y' AND ISNULL(Active_YN, 'Y')='Y' ");
                SQL.AppendLine(" order by udf.Field_Display_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get_UDFDATA_Custom_Tab |

        #region | Get_UDFLayoutData |

        /// <summary>
        /// Get the UDF Layout Data
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="MarketClient"></param>
        /// <param name="sApplicationtype"></param>
        /// <param name="UDFsearch"></param>
        /// <returns></returns>
        public DataTable DB_Get_UDFLayoutData(string templateID, string MarketClient, string sApplicationtype, string UDFsearch = "")
        {
            try
            {
                // Created once before the branches, so every branch runs on this accessor; the
                // later null checks inside the default and else branches find it already set.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // RESPONSE picks its query by MarketClient; EQC DEAL and every other application
                // type, including null, use the branches further down.
                if (sApplicationtype == "RESPONSE") /*FOR UCP QUOTE ENQUIRY UDF DATA*/
                {
                    // A null or unlisted MarketClient falls through to the default case, which
                    // returns UDF metadata placed on the layout.
                    switch (MarketClient)
                    {
                        case ("MARKET"):
                            SQL = new StringBuilder();
                            // MARKET, CLIENT and BOTH build the same query. A blank row is
                            // combined with Grid-flagged intersection fields using UNION, which
                            // removes duplicates in that part, then UNION ALL adds the template's
                            // customer grid mappings without removing duplicates. Ordering by
                            // Display_Name puts the blank row first.
                            SQL.AppendLine("select Field_Name,Display_Name from((");
                            SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                            SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                            SQL.AppendLine("where UCIF_Active_YN='Y'");
                            SQL.AppendLine("AND UCIF_Misc1='Grid')");
                            SQL.AppendLine("union all(");
                            SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                            SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                            SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                            SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(templateID) + "' and UCGM_Active_YN='Y'))T");
                            SQL.AppendLine("order by Display_Name");
                            break;
                        case ("CLIENT"):
                            SQL = new StringBuilder();
                            SQL.AppendLine("select Field_Name,Display_Name from((");
                            SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                            SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                            SQL.AppendLine("where UCIF_Active_YN='Y'");
                            SQL.AppendLine("AND UCIF_Misc1='Grid')");
                            SQL.AppendLine("union all(");
                            SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                            SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                            SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                            SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(templateID) + "' and UCGM_Active_YN='Y'))T");
                            SQL.AppendLine("order by Display_Name");
                            break;
                        case ("BOTH"):
                            SQL = new StringBuilder();
                            SQL.AppendLine("select Field_Name,Display_Name from((");
                            SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                            SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                            SQL.AppendLine("where UCIF_Active_YN='Y'");
                            SQL.AppendLine("AND UCIF_Misc1='Grid')");
                            SQL.AppendLine("union all(");
                            SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                            SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                            SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                            SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(templateID) + "' and UCGM_Active_YN='Y'))T");
                            SQL.AppendLine("order by Display_Name");
                            break;
                        case ("DEAL"):
                            SQL = new StringBuilder();
                            // USE switches the batch to the common database so the unqualified
                            // INFORMATION_SCHEMA.COLUMNS lists that database's Note_Deals columns.
                            // Each column name is returned as both display and field name, and
                            // DEAL, CUSTOMER DEAL and COUNTERPARTY DEAL all run the same query.
                            SQL.AppendLine("use " + PELRORIO_DBN.Instance().CommonDBName);
                            SQL.AppendLine("select COLUMN_NAME As Display_Name, COLUMN_NAME As Field_Name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='Note_Deals'");
                            break;
                        case ("CUSTOMER DEAL"):
                            SQL = new StringBuilder();
                            SQL.AppendLine("use " + PELRORIO_DBN.Instance().CommonDBName);
                            SQL.AppendLine("select COLUMN_NAME As Display_Name, COLUMN_NAME As Field_Name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='Note_Deals'");
                            break;
                        case ("COUNTERPARTY DEAL"):
                            SQL = new StringBuilder();
                            SQL.AppendLine("use " + PELRORIO_DBN.Instance().CommonDBName);
                            SQL.AppendLine("select COLUMN_NAME As Display_Name, COLUMN_NAME As Field_Name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='Note_Deals'");
                            break;
                        default:
                            SQL = new StringBuilder();
                            if (oConn == null)
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            // DISTINCT applies to the whole selected row, not just Sr_No, so a
                            // field mapped more than once with identical values appears once.
                            SQL.AppendLine(" SELECT distinct(Sr_No),Field_Display_Name as Display_Name,Field_Name,Field_Visible_YN,Field_PelroRio_Type,SUBSTRING(Field_Visible_YN,4,1) as DealEntry,");
                            SQL.AppendLine(" SUBSTRING(Field_Visible_YN,2,1) as Mandatory,SUBSTRING(Field_Visible_YN,6,1) as ReadOnly ");
                            SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)  ");
                            SQL.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_layoutmapping  ULM WITH (NOLOCK)");
                            SQL.AppendLine(" on UDF.Sr_No=ULM.ULM_UDFSr_no");
                            SQL.AppendLine(" WHERE Template_ID ='" + EscapeSql(templateID) + "' ");
                            SQL.AppendLine(" and UDF.Template_ID = ulm.ULM_Template_ID ");
                            // Rows with layout sequence 0 are excluded, leaving only fields that
                            // have a position in the layout.
                            SQL.AppendLine(" AND ULM_LAYOUTSEQUENCE <> 0 ");
                            SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                            if (!string.IsNullOrEmpty(UDFsearch))
                            {
                                SQL.AppendLine(" AND Field_Display_Name like '%" + EscapeSql(UDFsearch) + "%'");
                            }
                            SQL.AppendLine(" ORDER BY Display_Name");
                            break;
                    }
                }
                else if (sApplicationtype == "EQC DEAL")  /* FOR EQC TREE VIEW IN UCP DEAL DATA*/
                {
                    SQL = new StringBuilder();
                    // EQC DEAL runs the same blank-row, intersection-field and customer-grid query
                    // as the MARKET case above.
                    SQL.AppendLine("select Field_Name,Display_Name from((");
                    SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                    SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine("where UCIF_Active_YN='Y'");
                    SQL.AppendLine("AND UCIF_Misc1='Grid')");
                    SQL.AppendLine("union all(");
                    SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                    SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                    SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(templateID) + "' and UCGM_Active_YN='Y'))T");
                    SQL.AppendLine("order by Display_Name");
                }
                else /*FOR UCP TERM SHEET TREE VIEW IN UCP DEAL DATA*/
                {
                    SQL = new StringBuilder();
                    if (oConn == null)
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Same layout-placed UDF query as the RESPONSE default case, used for every
                    // application type other than RESPONSE and EQC DEAL.
                    SQL.AppendLine(" SELECT distinct(Sr_No),Field_Display_Name as Display_Name,Field_Name,Field_Visible_YN,Field_PelroRio_Type,SUBSTRING(Field_Visible_YN,4,1) as DealEntry,");
                    SQL.AppendLine(" SUBSTRING(Field_Visible_YN,2,1) as Mandatory,SUBSTRING(Field_Visible_YN,6,1) as ReadOnly ");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)  ");
                    SQL.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_layoutmapping  ULM WITH (NOLOCK)");
                    SQL.AppendLine(" on UDF.Sr_No=ULM.ULM_UDFSr_no");
                    SQL.AppendLine(" WHERE Template_ID ='" + EscapeSql(templateID) + "' ");
                    SQL.AppendLine(" and UDF.Template_ID = ulm.ULM_Template_ID ");
                    SQL.AppendLine(" AND ULM_LAYOUTSEQUENCE <> 0 ");
                    SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                    if (!string.IsNullOrEmpty(UDFsearch))
                    {
                        SQL.AppendLine(" AND Field_Display_Name like '%" + EscapeSql(UDFsearch) + "%'");
                    }
                    SQL.AppendLine(" ORDER BY Display_Name");
                }
                // SQL is always assigned by one of the branches above, so the query text is never
                // empty here.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get_UDFLayoutData |

        #region | Update_Template_Master |

        /// <summary>
        /// Update the Template Master
        /// </summary>
        /// <param name="TempalteID"></param>
        /// <param name="layoutSequence"></param>
        /// <returns></returns>
        public Boolean Update_Template_Master(string TempalteID, string layoutSequence)
        {
            try
            {
                SQL = new StringBuilder();
                // This local variable hides the oConn field, so the field is not touched while the
                // update runs; only the finally block sets the field to null.
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(ROWLOCK) ");
                SQL.AppendLine(" SET ");
                // Overwrites the whole layoutSequence string; DB_getVisibleRowColumnCount later
                // reads it back and returns it only when it contains a colon.
                SQL.AppendLine(" layoutSequence='" + EscapeSql(layoutSequence) + "'");
                SQL.AppendLine(" Where Template_ID = '" + EscapeSql(TempalteID) + "'");

                // The result simply mirrors the accessor's ExecuteSQL return value.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Update_Template_Master |

        #region | Get_VisibleSequence |

        /// <summary>
        /// Get the Sequence
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="sVerifyYN"></param>
        /// <param name="sApplicationType"></param>
        /// <param name="layoutStyle"></param>
        /// <returns></returns>
        public DataTable Get_Sequence(string templateID, string sVerifyYN, string sApplicationType, String layoutStyle)
        {
            string Verified = "";
            SQL = new StringBuilder();
            // Whichever branch below runs, oConn ends up holding an accessor obtained in this
            // call, not one left by an earlier call.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the first five slots of the ten-slot array are filled before the array is
                // passed to the stored procedure call.
                IDbDataParameter[] oData = new IDbDataParameter[10];
                oData[0] = new SqlParameter("@TemplateID", templateID);
                oData[1] = new SqlParameter("@ApplicationType", sApplicationType);
                oData[2] = new SqlParameter("@LayoutStyle", layoutStyle);
                // sVerifyYN is sent as @Verified; the local Verified variable only supplies an
                // initial empty value for the @Error output.
                oData[3] = new SqlParameter("@Verified", sVerifyYN);
                oData[4] = new SqlParameter("@Error", Verified);
                oData[4].Direction = ParameterDirection.Output;
                // A size of -1 declares the output parameter with maximum length, so the
                // procedure's error text is not cut off.
                oData[4].Size = -1;
                // UCP_getLayoutDesign is run with these parameters, and its result set is returned
                // as the layout design table.
                return oConn.GetDataTableFromStProc("[UCP_getLayoutDesign]", oData);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion | Get_VisibleSequence |
    }
}
