/*
 * Reads and writes template-to-document mappings in Template_Document_Map, together with the
 * lookup lists used to define them, and every method gets an accessor for the common database. A
 * mapping's file goes through a review cycle. An upload lands in the unverified columns with
 * Verified_YN and Rejected_YN set to 'N', which lists it in GetUnverifiedTemplates.
 * VerifyFileTemplate or RejectFileTemplate then copy the row into Template_Document_Map_Tracking
 * before promoting or discarding the upload, and the audit methods read those copies back by
 * AuditId. Whole mappings are written through stored procedures that receive a one-row table built
 * by DtDocMapParam.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.DocGen.TemplateUsedTags;
namespace PelroRio.Services.DocumentMapping
{
    /// <summary>
    /// Keeps no state other than the logger, so its methods can be called in any order and each
    /// call works on its own. The calls are linked only through the flag and image columns of the
    /// mapping rows they read and write.
    /// </summary>
    internal class DatabaseOperaions
    {

        /// <summary>
        /// Only RejectFileTemplate uses this logger: for the e-mail notification setting and for
        /// failures of the notification call. No method checks it for null, so a null logger given
        /// to the constructor raises an exception there once a rejection has been written.
        /// </summary>
        private Logger OLogger = null;

        /// <summary>
        /// Only stores the logger. Each method creates its own accessor, so nothing here opens a
        /// connection or reads configuration.
        /// </summary>
        public DatabaseOperaions(Logger PLogger)
        {
            OLogger = PLogger;
        }

        /// <summary>
        /// Lists active entities for a picker, sorted by Entity_name because ORDER BY 2 refers to
        /// the second selected column. A NULL ActiveYN counts as active, since ISNULL turns it into
        /// 'Y'; only a stored value other than 'Y' hides an entity. The five names in the NOT IN
        /// list are always left out, whatever their ActiveYN.
        /// </summary>
        internal DataTable GetEntityDetails()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            try
            {
                // The accessor targets the common database. The query text still names the table
                // as CommonDBName..Entity_Master, and the '..' form picks that database's default
                // schema, so the table is found by its full name rather than by the connection's
                // current database.
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);



                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT EM.Entity_id,");
                odbStringBuilder.AppendLine(" Em.Entity_name ");
                odbStringBuilder.AppendLine(" FROM ");
                // WITH(NOLOCK) reads without taking shared locks, as the other reads in this class
                // do. The list can therefore include rows from transactions that have not
                // committed yet, and it can miss rows that are being moved.
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" EM.entity_name NOT IN( 'SysAdm', 'SysAut', 'SysReg','SupAdm','SupAut') ");
                odbStringBuilder.AppendLine(" AND ISNULL(ActiveYN,'Y')='Y' ");
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Returns only the languages linked to the entity through Entity_Language_Map, sorted by
        /// Language_Name. An entity without map rows gives an empty table, not an error, and the
        /// caller gets no 'Default' entry because this list, unlike the product and template lists,
        /// has none.
        /// </summary>
        internal DataTable GetLanguageDetails(int EntityId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT LM.Language_Id, ");
                odbStringBuilder.AppendLine(" LM.Language_Name ");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master LM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" INNER JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Language_Map LMP WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" ON LMP.Language_Id =LM.Language_Id  ");
                odbStringBuilder.AppendLine(" WHERE ");
                // EntityId is an int turned into digits in the SQL text; for example 12 gives
                // "WHERE LMP.Entity_Id =12". A negative id such as -1 simply matches nothing.
                odbStringBuilder.AppendLine(" LMP.Entity_Id =" + Convert.ToString(EntityId));
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Returns the product classes plus a leading synthetic row with id '0' and name 'Default'.
        /// Id 0 is the value that the mapping listings below show as 'Default' through CASE ...
        /// WHEN 0, so picking this row stores a product id of 0.
        /// </summary>
        internal DataTable GetProductDetails()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                // UNION, not UNION ALL, drops rows that are exact duplicates. ORDER BY 2 sorts the
                // whole combined result by name, so 'Default' takes its alphabetical place among
                // the products rather than being forced to the top.
                odbStringBuilder.AppendLine(" SELECT '0' AS Product_Id ");
                odbStringBuilder.AppendLine(",'Default' AS Product_Name");
                odbStringBuilder.AppendLine(" UNION ");
                odbStringBuilder.AppendLine(" SELECT PC.Product_Id,");
                odbStringBuilder.AppendLine(" PC.Product_Name ");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + ".. Product_Class PC WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Lists the schemes that are linked to at least one template, with each scheme's product
        /// taken from Scheme_Codes.Misc2, plus a 'Default' row with id '0'. All joins are inner, so
        /// a scheme with no template link, or whose Misc2 matches no product class, is left out.
        /// DISTINCT collapses the repeats that arise when one scheme is linked to several
        /// templates.
        /// </summary>
        internal DataTable GetProductSchemeDetails(int ProductId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT '0' AS Scheme_ID ");
                odbStringBuilder.AppendLine(",'Default' AS Scheme_Name");
                odbStringBuilder.AppendLine(" UNION ");
                odbStringBuilder.AppendLine(" SELECT DISTINCT SC.Scheme_Code AS Scheme_ID, SC.Scheme_Name  ");
                odbStringBuilder.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" INNER JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" ON st.ST_Template_ID = TM.Template_Id");
                odbStringBuilder.AppendLine(" INNER JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" ON sc.Scheme_Code = st.ST_Scheme_Code");
                odbStringBuilder.AppendLine(" INNER JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" ON PC.Product_Id = sc.Misc2");
                // The product filter is added only for ids above 0, so 0 or below returns schemes
                // for every product. For example, ProductId 7 appends "WHERE PC.Product_Id ='7'",
                // with the id written as a quoted literal.
                if (ProductId > 0)
                    odbStringBuilder.AppendLine(" WHERE PC.Product_Id ='"+ProductId.ToString()+"'"); 

                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Lists active templates plus a 'Default' row with id '0'. Whether ProductId and SchemeId
        /// narrow the list depends on the DocMap_EnableSchemeFilter setting: when it is off, both
        /// arguments are ignored and every active template is returned.
        /// </summary>
        internal DataTable GetTemplateDetails(int ProductId,int SchemeId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            string EnableSchemeFilter = string.Empty;

            try
            {
                // The setting is looked up on each call. 'Y' or 'YES' in any letter case turns
                // scheme filtering on, because the value is upper-cased before the comparison. Any
                // other value, including an empty one, leaves it off.
                EnableSchemeFilter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocMap_EnableSchemeFilter", 0L, "");
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT '0' AS Template_Id ");
                odbStringBuilder.AppendLine(",'Default' AS Template_Name");
                odbStringBuilder.AppendLine(" UNION ");
                odbStringBuilder.AppendLine(" SELECT DISTINCT TM.Template_Id ,TM.Template_Name    ");
                odbStringBuilder.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                // With filtering on, each template is joined to its schemes and, through
                // Scheme_Codes.Misc2, to a product class. A template with several schemes would
                // repeat, which the DISTINCT above collapses. Product_Class is LEFT joined, so
                // schemes without a product still count when no product filter is applied.
                if(EnableSchemeFilter.ToUpper()=="YES" || EnableSchemeFilter.ToUpper() == "Y")
                {
                    odbStringBuilder.AppendLine(" INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK) ");
                    odbStringBuilder.AppendLine(" ON st.ST_Template_ID = TM.Template_Id ");
                    odbStringBuilder.AppendLine(" INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ");
                    odbStringBuilder.AppendLine(" ON sc.Scheme_Code = st.ST_Scheme_Code ");
                    odbStringBuilder.AppendLine(" LEFT JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                    odbStringBuilder.AppendLine(" ON PC.Product_Id = sc.Misc2 ");
                }
                // ActiveYN_Flag is written without a table alias. SQL Server resolves it to
                // whichever joined table has that column, so adding a table with a column of the
                // same name to the filtered joins would make the query ambiguous.
                odbStringBuilder.AppendLine(" WHERE ActiveYN_Flag ='Y' ");
                if (EnableSchemeFilter.ToUpper() == "YES" || EnableSchemeFilter.ToUpper() == "Y")
                {
                    // Each filter is added only when filtering is on and its id is above 0, so 0
                    // means 'any'. Example: ProductId 3 with SchemeId 0 adds just "And
                    // PC.Product_Id ='3'". Because that test is in the WHERE on the LEFT-joined
                    // PC, templates whose schemes have no product are dropped once a product is
                    // chosen, since their PC columns are NULL.
                    if (ProductId > 0)
                        odbStringBuilder.AppendLine(" And  PC.Product_Id ='" + ProductId.ToString() + "' ");
                    if (SchemeId > 0)
                        odbStringBuilder.AppendLine(" AND SC.Scheme_Code  ='" + SchemeId.ToString() + "' ");
                }
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Returns event ids and names sorted by name. Unlike the product and template lists there
        /// is no id-0 'Default' row. The mapping listings below inner-join Event_Master, so a
        /// mapping is listed only when its event id exists in this table.
        /// </summary>
        internal DataTable GetEventDetails()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT EM.Event_Id,");
                odbStringBuilder.AppendLine(" EM.Event_Name");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" ORDER BY EM.Event_Name ASC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Runs Usp_Get_DocMap_Details with the request's keys and filters. Which mappings come
        /// back is decided inside that procedure; this method only passes parameters and returns
        /// the procedure's table as it is.
        /// </summary>
        internal DataTable GetMappedTemplateDetails(RequestTemplateDocumentMap ObjRequestTemplateDocumentMap)
        {
            IFINIQDBAccess odbAccess = null;

            try
            {

                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The parameter builder runs before the procedure call, so an exception from
                // reading the request surfaces here before anything is sent to the database.
                return odbAccess.GetDataTableFromStProc("Usp_Get_DocMap_Details", InitializeGetMappedTemplateDetailsStordProcedureParameters(ObjRequestTemplateDocumentMap));
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
            }
        }

        private IDbDataParameter[] InitializeGetMappedTemplateDetailsStordProcedureParameters(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            IDbDataParameter[] odbParams = new IDbDataParameter[22];
            try
            {
                odbParams[0] = new SqlParameter("@HomeEntityID", ObjTemplateDocumentMap.HomeEntityId);
                odbParams[1] = new SqlParameter("@TDP_Entity_Id", ObjTemplateDocumentMap.TDP_Entity_Id);
                odbParams[2] = new SqlParameter("@TDP_Language_Id", ObjTemplateDocumentMap.TDP_Language_Id);
                odbParams[3] = new SqlParameter("@TDP_Template_Id", ObjTemplateDocumentMap.TDP_Template_Id);
                odbParams[4] = new SqlParameter("@TDP_Event_Id", ObjTemplateDocumentMap.TDP_Event_Id);
                odbParams[5] = new SqlParameter("@TDP_Product_ID", ObjTemplateDocumentMap.TDP_Product_ID);
                odbParams[6] = new SqlParameter("@TDP_SubProduct_ID", ObjTemplateDocumentMap.TDP_SubProductId);
                odbParams[7] = new SqlParameter("@TDP_Issuer_ID", ObjTemplateDocumentMap.TDP_IssuerId);
                odbParams[8] = new SqlParameter("@TDP_OptionStyle", ObjTemplateDocumentMap.TDP_OptionStyle);
                odbParams[9] = new SqlParameter("@DocOrEmailTypeFilter", ObjTemplateDocumentMap.TDP_DocOrEmailTypeFilter);
                // These values are names of databases, not data. They come from PELRORIO_DBN so
                // that every call points at the databases configured for this installation.
                odbParams[10] = new SqlParameter("@PelroRioCommonDbName", PELRORIO_DBN.Instance().CommonDBName);
                odbParams[11] = new SqlParameter("@DocGenDbName", PELRORIO_DBN.Instance().DOCGENDBName);
                odbParams[12] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                odbParams[13] = new SqlParameter("@DefintionDbName", PELRORIO_DBN.Instance().DefinitionDBName);
                odbParams[14] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                odbParams[16] = new SqlParameter("@DcdDbName", PELRORIO_DBN.Instance().DCDDBName);
                odbParams[17] = new SqlParameter("@DeliveryType", ObjTemplateDocumentMap.DeliveryType);
                odbParams[18] = new SqlParameter("@SegmentId", ObjTemplateDocumentMap.SegmentId);
                odbParams[19] = new SqlParameter("@ProductIdentifier", ObjTemplateDocumentMap.ProductIdentifier);
                odbParams[20] = new SqlParameter("@SubTemplateId", ObjTemplateDocumentMap.SubTemplateId);
                odbParams[21] = new SqlParameter("@EffectiveFromDate", ObjTemplateDocumentMap.EffectiveFromDate);
                return odbParams;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {


            }
        }



        /// <summary>
        /// Sends one bulk request to Usp_Insert_Update_Bulk_Templates as the home entity id plus
        /// the one-row table built by the RequestBulkTemplateMap overload of DtDocMapParam. The
        /// returned boolean is whatever the accessor's ExecuteStoredProc reports for that call.
        /// </summary>
        internal bool InsertBulkMapping(RequestBulkTemplateMap ObjTemplateDocumentMap)
        {
            IFINIQDBAccess odbAccess = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return odbAccess.ExecuteStoredProc("Usp_Insert_Update_Bulk_Templates", InitializeStordProcedureParametersBulk(ObjTemplateDocumentMap));
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
            }
        }
        internal bool InsertUpdateDeleteDocMapping(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            IFINIQDBAccess odbAccess = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return odbAccess.ExecuteStoredProc("Usp_Insert_Update_Delete_DocMap", InitializeStordProcedureParameters(ObjTemplateDocumentMap));
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
            }
        }

        private IDbDataParameter[] InitializeStordProcedureParametersBulk(RequestBulkTemplateMap ObjTemplateDocumentMap)
        {
            IDbDataParameter[] odbParams = new IDbDataParameter[2];
            try
            {
                odbParams[0] = new SqlParameter("@HomeEntityID", Convert.ToString(ObjTemplateDocumentMap.HomeEntityId));
                odbParams[1] = new SqlParameter("@UDTDocMap", DtDocMapParam(ObjTemplateDocumentMap));
                return odbParams;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Has the same shape as the bulk builder, with the operation flag added in the first slot.
        /// The flag is also converted to text with Convert.ToString before binding, so the
        /// procedure receives it as a string whatever its .NET type.
        /// </summary>
        private IDbDataParameter[] InitializeStordProcedureParameters(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            IDbDataParameter[] odbParams = new IDbDataParameter[3];
            try
            {
                odbParams[0] = new SqlParameter("@InserUpdateDeleteFlag", Convert.ToString(ObjTemplateDocumentMap.InsertUpdateDeleteFlag));
                odbParams[1] = new SqlParameter("@HomeEntityID", Convert.ToString(ObjTemplateDocumentMap.HomeEntityId));
                odbParams[2] = new SqlParameter("@UDTDocMap", DtDocMapParam(ObjTemplateDocumentMap));
                return odbParams;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
            }
        }
        private DataTable DtDocMapParam(RequestBulkTemplateMap ObjTemplateDocumentMap)
        {
            DataTable oDtUdtState = null;
            try
            {
                oDtUdtState = new DataTable();
                oDtUdtState.Columns.Add("TDP_Entity_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Language_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Template_Id", typeof(string));
                oDtUdtState.Columns.Add("TDP_Event_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Product_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_SubProduct_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_Issuer_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_OptionStyle", typeof(string));
                oDtUdtState.Columns.Add("DocOrEmailTypeFilter", typeof(string));
                oDtUdtState.Columns.Add("EmailSubject", typeof(string));
                oDtUdtState.Columns.Add("Source_File_Extension", typeof(string));
                oDtUdtState.Columns.Add("Output_File_Extension", typeof(string));
                oDtUdtState.Columns.Add("Template_Document_Path", typeof(string));
                oDtUdtState.Columns.Add("Output_Document_Path", typeof(string));
                oDtUdtState.Columns.Add("Created_By", typeof(string));
                oDtUdtState.Columns.Add("Created_At", typeof(string));
                oDtUdtState.Columns.Add("Verified_File_Image", typeof(byte[]));
                oDtUdtState.Columns.Add("PelroRioCommonDbName", typeof(string));
                oDtUdtState.Columns.Add("DocGenDbName", typeof(string));
                oDtUdtState.Columns.Add("CustomerDbName", typeof(string));
                oDtUdtState.Columns.Add("DefinitionDbName", typeof(string));
                oDtUdtState.Columns.Add("RatesDbName", typeof(string));
                oDtUdtState.Columns.Add("DcdDbName", typeof(string));
                oDtUdtState.Columns.Add("TDP_Delivery_Type", typeof(string));
                oDtUdtState.Columns.Add("SegmentId", typeof(int));
                oDtUdtState.Columns.Add("UseCustomTags", typeof(string));
                oDtUdtState.Columns.Add("ProductIdentifier", typeof(string));
                oDtUdtState.Columns.Add("EnablePasswordProtection", typeof(string));
                oDtUdtState.Columns.Add("SubTemplateId", typeof(string));
                oDtUdtState.AcceptChanges();


                // Exactly one row is added, so each call sends a single mapping even on the bulk
                // path. Values go into the row by column name, so their order here does not
                // matter, only the column order above.
                DataRow dr = oDtUdtState.NewRow();
                dr["TDP_Entity_Id"] = ObjTemplateDocumentMap.TDP_Entity_Id;
                dr["TDP_Language_Id"] = ObjTemplateDocumentMap.TDP_Language_Id;
                dr["TDP_Template_Id"] = ObjTemplateDocumentMap.TDP_Template_Id;
                dr["TDP_Event_Id"] = ObjTemplateDocumentMap.TDP_Event_Id;
                dr["TDP_Product_ID"] = ObjTemplateDocumentMap.TDP_Product_ID;
                dr["TDP_SubProduct_ID"] = ObjTemplateDocumentMap.TDP_SubProductId;
                dr["TDP_Issuer_ID"] = ObjTemplateDocumentMap.TDP_IssuerId;
                dr["TDP_OptionStyle"] = ObjTemplateDocumentMap.TDP_OptionStyle;
                dr["DocOrEmailTypeFilter"] = ObjTemplateDocumentMap.TDP_DocOrEmailTypeFilter;
                dr["EmailSubject"] = ObjTemplateDocumentMap.TDP_EmailSubject;
                dr["Source_File_Extension"] = ObjTemplateDocumentMap.Source_File_Extension;
                dr["Output_File_Extension"] = ObjTemplateDocumentMap.Output_File_Extension;
                dr["Template_Document_Path"] = ObjTemplateDocumentMap.Template_Document_Path;
                dr["Output_Document_Path"] = ObjTemplateDocumentMap.Output_Document_Path;
                dr["Created_By"] = ObjTemplateDocumentMap.Created_By;
                // Created_At is always sent as DBNull and never taken from the request. The
                // listings later read CREATED_AT from the stored row, so its value is whatever the
                // procedure or the table default puts there.
                dr["Created_At"] = DBNull.Value;
                dr["Verified_File_Image"] = ObjTemplateDocumentMap.Verified_File_Image;
                // The row also carries the database names configured in PELRORIO_DBN, read at the
                // time of the call, in the same column positions that the server type expects.
                dr["PelroRioCommonDbName"] = PELRORIO_DBN.Instance().CommonDBName;
                dr["DocGenDbName"] = PELRORIO_DBN.Instance().DOCGENDBName;
                dr["CustomerDbName"] = PELRORIO_DBN.Instance().CustomerDbName;
                dr["DefinitionDbName"] = PELRORIO_DBN.Instance().DefinitionDBName;
                dr["RatesDbName"] = PELRORIO_DBN.Instance().RatesDBName;
                dr["DcdDbName"] = PELRORIO_DBN.Instance().DCDDBName;
                dr["TDP_Delivery_Type"] = ObjTemplateDocumentMap.DeliveryType;
                dr["SegmentId"] = ObjTemplateDocumentMap.SegmentId;
                dr["UseCustomTags"] = ObjTemplateDocumentMap.UseCustomTags;
                dr["ProductIdentifier"] = ObjTemplateDocumentMap.ProductIdentifier;
                dr["EnablePasswordProtection"] = ObjTemplateDocumentMap.EnablePasswordProtection;

                oDtUdtState.Rows.Add(dr);
                oDtUdtState.AcceptChanges();
                return oDtUdtState;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
        }
        /// <summary>
        /// Uses the same column contract as the bulk overload, but TDP_Template_Id is an int and an
        /// EffectiveFromDate DateTime column is added at the end. This overload fills SubTemplateId
        /// and EffectiveFromDate, so the table type used by Usp_Insert_Update_Delete_DocMap must
        /// end with these columns in this order.
        /// </summary>
        private DataTable DtDocMapParam(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            DataTable oDtUdtState = null;
            try
            {
                oDtUdtState = new DataTable();
                oDtUdtState.Columns.Add("TDP_Entity_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Language_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Template_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Event_Id", typeof(int));
                oDtUdtState.Columns.Add("TDP_Product_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_SubProduct_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_Issuer_ID", typeof(int));
                oDtUdtState.Columns.Add("TDP_OptionStyle", typeof(string));
                oDtUdtState.Columns.Add("DocOrEmailTypeFilter", typeof(string));
                oDtUdtState.Columns.Add("EmailSubject", typeof(string));
                oDtUdtState.Columns.Add("Source_File_Extension", typeof(string));
                oDtUdtState.Columns.Add("Output_File_Extension", typeof(string));
                oDtUdtState.Columns.Add("Template_Document_Path", typeof(string));
                oDtUdtState.Columns.Add("Output_Document_Path", typeof(string));
                oDtUdtState.Columns.Add("Created_By", typeof(string));
                oDtUdtState.Columns.Add("Created_At", typeof(string));
                oDtUdtState.Columns.Add("Verified_File_Image", typeof(byte[]));
                oDtUdtState.Columns.Add("PelroRioCommonDbName", typeof(string));
                oDtUdtState.Columns.Add("DocGenDbName", typeof(string));
                oDtUdtState.Columns.Add("CustomerDbName", typeof(string));
                oDtUdtState.Columns.Add("DefinitionDbName", typeof(string));
                oDtUdtState.Columns.Add("RatesDbName", typeof(string));
                oDtUdtState.Columns.Add("DcdDbName", typeof(string));
                oDtUdtState.Columns.Add("TDP_Delivery_Type", typeof(string));
                oDtUdtState.Columns.Add("SegmentId", typeof(int));
                oDtUdtState.Columns.Add("UseCustomTags", typeof(string));
                oDtUdtState.Columns.Add("ProductIdentifier", typeof(string));
                oDtUdtState.Columns.Add("EnablePasswordProtection", typeof(string));
                oDtUdtState.Columns.Add("SubTemplateId", typeof(string));
                // A DateTime column accepts only DateTime values or DBNull. A request date of
                // another type therefore fails when the row is filled below, before any database
                // call is made.
                oDtUdtState.Columns.Add("EffectiveFromDate", typeof(DateTime));
                oDtUdtState.AcceptChanges();


                DataRow dr = oDtUdtState.NewRow();
                dr["TDP_Entity_Id"] = ObjTemplateDocumentMap.TDP_Entity_Id;
                dr["TDP_Language_Id"] = ObjTemplateDocumentMap.TDP_Language_Id;
                dr["TDP_Template_Id"] = ObjTemplateDocumentMap.TDP_Template_Id;
                dr["TDP_Event_Id"] = ObjTemplateDocumentMap.TDP_Event_Id;
                dr["TDP_Product_ID"] = ObjTemplateDocumentMap.TDP_Product_ID;
                dr["TDP_SubProduct_ID"] = ObjTemplateDocumentMap.TDP_SubProductId;
                dr["TDP_Issuer_ID"] = ObjTemplateDocumentMap.TDP_IssuerId;
                dr["TDP_OptionStyle"] = ObjTemplateDocumentMap.TDP_OptionStyle;
                dr["DocOrEmailTypeFilter"] = ObjTemplateDocumentMap.TDP_DocOrEmailTypeFilter;
                dr["EmailSubject"] = ObjTemplateDocumentMap.TDP_EmailSubject;
                dr["Source_File_Extension"] = ObjTemplateDocumentMap.Source_File_Extension;
                dr["Output_File_Extension"] = ObjTemplateDocumentMap.Output_File_Extension;
                dr["Template_Document_Path"] = ObjTemplateDocumentMap.Template_Document_Path;
                dr["Output_Document_Path"] = ObjTemplateDocumentMap.Output_Document_Path;
                dr["Created_By"] = ObjTemplateDocumentMap.Created_By;
                dr["Created_At"] = DBNull.Value;
                dr["Verified_File_Image"] = ObjTemplateDocumentMap.Verified_File_Image;
                dr["PelroRioCommonDbName"] = PELRORIO_DBN.Instance().CommonDBName;
                dr["DocGenDbName"] = PELRORIO_DBN.Instance().DOCGENDBName;
                dr["CustomerDbName"] = PELRORIO_DBN.Instance().CustomerDbName;
                dr["DefinitionDbName"] = PELRORIO_DBN.Instance().DefinitionDBName;
                dr["RatesDbName"] = PELRORIO_DBN.Instance().RatesDBName;
              dr["DcdDbName"] = PELRORIO_DBN.Instance().DCDDBName;
                dr["TDP_Delivery_Type"] = ObjTemplateDocumentMap.DeliveryType;
                dr["SegmentId"] = ObjTemplateDocumentMap.SegmentId;
                dr["UseCustomTags"] = ObjTemplateDocumentMap.UseCustomTags;
                dr["ProductIdentifier"] = ObjTemplateDocumentMap.ProductIdentifier;
                dr["EnablePasswordProtection"] = ObjTemplateDocumentMap.EnablePasswordProtection;
                dr["SubTemplateId"] = ObjTemplateDocumentMap.SubTemplateId;
                // EffectiveFromDate is passed on as given. In the listings, a NULL stored
                // EffectiveFromDate falls back to CREATED_AT, so a mapping without a date shows
                // and sorts by its creation time.
                dr["EffectiveFromDate"] = ObjTemplateDocumentMap.EffectiveFromDate;
                oDtUdtState.Rows.Add(dr);
                oDtUdtState.AcceptChanges();
                return oDtUdtState;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
        }


        /// <summary>
        /// Returns every mapping whose OperationFlag is not 'D', with ids turned into display
        /// names. A NULL flag counts as kept, since ISNULL makes it ''. Entity, language and event
        /// are inner joins, so a mapping whose id has no master row is not listed. Template and
        /// product are LEFT joins, because id 0 stands for 'Default' and is shown through the CASE
        /// expressions rather than through a master row.
        /// </summary>
        internal DataTable GetEntityLanguageEventProductTemplateMapping()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("  SELECT EM.ENTITY_NAME ");
                odbStringBuilder.AppendLine("  ,LM.LANGUAGE_NAME ");
                // Id 0 prints 'Default'. Any other id without a matching master row prints NULL,
                // because the LEFT join leaves TM.TEMPLATE_NAME or PC.PRODUCT_NAME empty.
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Template_Id   WHEN 0  THEN 'Default' ELSE  TM.TEMPLATE_NAME end AS [TEMPLATE_NAME]");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Product_ID    WHEN 0  THEN 'Default' ELSE  PC.PRODUCT_NAME end as [PRODUCT_NAME]");
                odbStringBuilder.AppendLine("  ,EVM.EVENT_NAME ");
                odbStringBuilder.AppendLine("  ,TDM.TYPEFILTER ");
                odbStringBuilder.AppendLine("  ,TDM.SOURCE_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.Output_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.TEMPLATE_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.OUTPUT_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.EMAILSUBJECT ");
                odbStringBuilder.AppendLine("  ,TDM.CREATED_BY ");
                // Style 113 formats the date as 'dd mon yyyy hh:mi:ss:mmm'. char(20) keeps the
                // first 20 characters, which drops the milliseconds, and the two STUFF calls
                // replace the spaces at positions 3 and 7 with hyphens, giving 'dd-mon-yyyy
                // hh:mi:ss'. The result is text, so sorting on this column would not be
                // chronological.
                odbStringBuilder.AppendLine("  ,STUFF(STUFF(CONVERT(char(20), TDM.CREATED_AT, 113),3,1, '-'),7,1,'-') AS CREATED_AT ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Id ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Delivery_Type");
                odbStringBuilder.AppendLine("  ,TDM.Verified_YN ");
                odbStringBuilder.AppendLine("  ,PP.PP_Name  AS [Issuer]");
                // String + propagates NULL under the default CONCAT_NULL_YIELDS_NULL setting. A
                // NULL Misc3 or Exotic_ShortName, or a sub-product id with no Exotic_Types row,
                // therefore makes the whole SubProductName NULL instead of a partial name.
                odbStringBuilder.AppendLine("  ,ET.Misc3 +' ('+ ET.Exotic_ShortName +')'  AS [SubProductName]");
                odbStringBuilder.AppendLine("  ,TDM.TDP_OptionStyle AS [OptionStyle]");
                odbStringBuilder.AppendLine("  ,SM.SEG_Code AS [SegmentCode]");
                odbStringBuilder.AppendLine("  ,ISNULL(TDM.UseCustomTags,'N') AS [UseCustomTags]");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Code AS Scheme_ID");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Name");
                odbStringBuilder.AppendLine(" ,TDM.ProductIdentifier");
                odbStringBuilder.AppendLine(" ,TOM.TOM_Sub_Template_Name AS [SubTemplateName]");
                odbStringBuilder.AppendLine(" ,isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) AS EffectiveFromDate");
                odbStringBuilder.AppendLine(" ,TOM.TOM_ID AS [SubTemplateId]");
                odbStringBuilder.AppendLine("  FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER EVM WITH(NOLOCK) ON EVM.EVENT_ID = TDM.TDP_EVENT_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LANGUAGE_MASTER LM WITH(NOLOCK) ON LM.LANGUAGE_ID = TDM.TDP_LANGUAGE_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM WITH(NOLOCK) ON EM.ENTITY_ID = TDM.TDP_ENTITY_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER TM WITH(NOLOCK) ON TM.TEMPLATE_ID = TDM.TDP_TEMPLATE_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..PRODUCT_CLASS PC WITH(NOLOCK) ON PC.PRODUCT_ID = TDM.TDP_PRODUCT_ID");
                // The scheme joins hang off the template, not off the mapping. A template linked
                // to several schemes therefore yields one output row per scheme for the same
                // TDP_Id, and code that keys on TDP_Id should expect repeats.
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK)  ON st.ST_Template_ID = TM.Template_Id");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ON sc.Scheme_Code = st.ST_Scheme_Code");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PCS WITH(NOLOCK) ON PCS.Product_Id = sc.Misc2");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH(NOLOCK) ON PP.PP_ID = TDM.TDP_IssuerId");
                // Exotic_Types lives in the definition database, so this is the only join in the
                // query built from DefinitionDBName instead of CommonDBName.
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Exotic_Types ET WITH(Nolock) ON ET.Exotic_ID =TDM.TDP_SubProductId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Segment_Master SM WITH(NOLOCK) ON SM.SEG_ID=TDM.SegmentId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master TOM WITH(NOLOCK) ON  TOM.TOM_ID = TDM.TDP_SubTemplateID");
                odbStringBuilder.AppendLine(" WHERE");
                odbStringBuilder.AppendLine(" ISNULL(TDM.OperationFlag, '')<>'D'");
                // Rows are grouped by entity, language, event, product and template names, with
                // the latest effective date first within each group. EffectiveFromDate here is the
                // output alias, so its fallback to CREATED_AT applies to the sort as well. With
                // DESC, NULL dates sort last.
                odbStringBuilder.AppendLine("  ORDER BY EM.Entity_Name ASC,LM.Language_Name ASC , EVM.EVENT_NAME ASC,PC.PRODUCT_NAME ASC , TM.TEMPLATE_NAME ASC, EffectiveFromDate DESC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());

            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }


     

        /// <summary>
        /// Uses the same select list, joins and ordering as the full listing above, adding a filter
        /// on the verification, rejection and deletion flags. This query, the full listing and
        /// GetUnverifiedTemplates return the same columns in the same order, so a change to one
        /// breaks that match unless it is repeated in the others.
        /// </summary>
        internal DataTable GetVerifiedMappingDetails()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("  SELECT EM.ENTITY_NAME ");
                odbStringBuilder.AppendLine("  ,LM.LANGUAGE_NAME ");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Template_Id   WHEN 0  THEN 'Default' ELSE  TM.TEMPLATE_NAME end AS [TEMPLATE_NAME]");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Product_ID    WHEN 0  THEN 'Default' ELSE  PC.PRODUCT_NAME end as [PRODUCT_NAME]");
                odbStringBuilder.AppendLine("  ,EVM.EVENT_NAME ");
                odbStringBuilder.AppendLine("  ,TDM.TYPEFILTER ");
                odbStringBuilder.AppendLine("  ,TDM.SOURCE_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.Output_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.TEMPLATE_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.OUTPUT_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.EMAILSUBJECT ");
                odbStringBuilder.AppendLine("  ,TDM.CREATED_BY ");
                odbStringBuilder.AppendLine("  ,STUFF(STUFF(CONVERT(char(20), TDM.CREATED_AT, 113),3,1, '-'),7,1,'-') AS CREATED_AT ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Id ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Delivery_Type");
                odbStringBuilder.AppendLine("  ,TDM.Verified_YN ");
                odbStringBuilder.AppendLine("  ,PP.PP_Name  AS [Issuer]");
                odbStringBuilder.AppendLine("  ,ET.Misc3 +' ('+ ET.Exotic_ShortName +')'  AS [SubProductName]");
                odbStringBuilder.AppendLine("  ,TDM.TDP_OptionStyle AS [OptionStyle]");
                odbStringBuilder.AppendLine("  ,SM.SEG_Code AS [SegmentCode]");
                odbStringBuilder.AppendLine("  ,ISNULL(TDM.UseCustomTags,'N') AS [UseCustomTags]");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Code AS Scheme_ID");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Name");
                odbStringBuilder.AppendLine(" ,TDM.ProductIdentifier");
                odbStringBuilder.AppendLine(" ,TOM.TOM_Sub_Template_Name AS [SubTemplateName]");
                odbStringBuilder.AppendLine(" ,isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) AS EffectiveFromDate");
                odbStringBuilder.AppendLine(" ,TOM.TOM_ID AS [SubTemplateId]");
                odbStringBuilder.AppendLine("  FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER EVM WITH(NOLOCK) ON EVM.EVENT_ID = TDM.TDP_EVENT_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LANGUAGE_MASTER LM WITH(NOLOCK) ON LM.LANGUAGE_ID = TDM.TDP_LANGUAGE_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM WITH(NOLOCK) ON EM.ENTITY_ID = TDM.TDP_ENTITY_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER TM WITH(NOLOCK) ON TM.TEMPLATE_ID = TDM.TDP_TEMPLATE_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..PRODUCT_CLASS PC WITH(NOLOCK) ON PC.PRODUCT_ID = TDM.TDP_PRODUCT_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK)  ON st.ST_Template_ID = TM.Template_Id");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ON sc.Scheme_Code = st.ST_Scheme_Code");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PCS WITH(NOLOCK) ON PCS.Product_Id = sc.Misc2");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH(NOLOCK) ON PP.PP_ID = TDM.TDP_IssuerId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + " ..Exotic_Types ET WITH(Nolock) ON ET.Exotic_ID =TDM.TDP_SubProductId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Segment_Master SM WITH(NOLOCK) ON SM.SEG_ID=TDM.SegmentId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master TOM WITH(NOLOCK) ON  TOM.TOM_ID = TDM.TDP_SubTemplateID");
                // ISNULL with 'Y' means that a NULL Verified_YN or Rejected_YN passes its test, so
                // rows whose flags were never set are returned as well.
                odbStringBuilder.AppendLine(" WHERE ISNULL(TDM.Verified_YN,'Y') ='Y' or ISNULL(Rejected_YN,'Y') = 'Y'  ");
                odbStringBuilder.AppendLine(" AND ISNULL(TDM.OperationFlag, '')<>'D'");
                odbStringBuilder.AppendLine(" ORDER BY EM.Entity_Name ASC,LM.Language_Name ASC , EVM.EVENT_NAME ASC,PC.PRODUCT_NAME ASC , TM.TEMPLATE_NAME ASC, EffectiveFromDate DESC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
        /// <summary>
        /// Reads the same Event_Master rows as GetEventDetails, but returns Event_Code in place of
        /// Event_Id, with the name as the first column. Both lists are sorted by name, so their
        /// rows line up one-to-one.
        /// </summary>
        internal DataTable GetDocGenTransactionEventCode()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT EM.Event_Name ,");
                odbStringBuilder.AppendLine(" EM.Event_Code");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine(" ORDER BY EM.Event_Name ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
        /// <summary>
        /// Reads the values stored under Data_Type 'DocGenTransactionType' in Common_Data. The
        /// first column therefore always holds that same literal. There is no ORDER BY, so the row
        /// order is whatever the server returns.
        /// </summary>
        internal DataTable GetDocGenTransactionType()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT Data_Type AS TransactionDataType,");
                odbStringBuilder.AppendLine(" Data_Value  AS TransactionType");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE Data_Type ='DocGenTransactionType'");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
        /// <summary>
        /// Starts from a 'Default' row with id '0'. For a ProductId of 0 or more it adds that
        /// product's Exotic_Types rows, so a negative id returns only the Default row. Example:
        /// ProductId 4 appends "WHERE ET.ProductId = 4", and ProductId 0 adds any sub-products
        /// stored under product 0.
        /// </summary>
        internal DataTable GetSubProductDetails(int ProductId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT '0' AS SubProductId ");
                odbStringBuilder.AppendLine(",'Default' AS SubProductName");
                if (ProductId >= 0)
                {
                    odbStringBuilder.AppendLine(" UNION");
                    odbStringBuilder.AppendLine(" SELECT ET.Exotic_ID  AS SubProductId");
                    odbStringBuilder.AppendLine(",ET.Misc3+' ('+ ET.Exotic_ShortName  +')' AS SubProductName");
                    odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Exotic_Types ET WITH (NOLOCK)");
                    odbStringBuilder.AppendLine(" WHERE ET.ProductId = " + Convert.ToString(ProductId));
                }
                // The ORDER BY uses the alias SubProductName from the first SELECT and applies to
                // the whole union, so 'Default' sorts alphabetically among the sub-product names.
                odbStringBuilder.AppendLine(" ORDER BY SubProductName ASC");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
        /// <summary>
        /// Returns every price provider as an issuer, plus a 'Default' row with id '0'. The ORDER
        /// BY written after the second SELECT applies to the whole union, so the Default row is
        /// ordered by its IssuerId together with the providers.
        /// </summary>
        internal DataTable GetIssuerDetails(int EntityId,int TetmplateId,int ProductId,int SubProductId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("SELECT '0' AS IssuerId ");//PP_ID
                odbStringBuilder.AppendLine(",'Default' AS IssuerName ");//PP_Name
                odbStringBuilder.AppendLine("UNION ");
                odbStringBuilder.AppendLine("SELECT PP_ID AS IssuerId ");//PP_ID
                odbStringBuilder.AppendLine(",PP_Name AS IssuerName ");//PP_Name
                odbStringBuilder.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider WITH (NOLOCK) ORDER BY  IssuerId ASC ");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Fetches the verified file bytes and the source extension for one mapping.
        /// </summary>
        internal DataTable GetMappedTemplateData(int TemplateDocumentMapId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {

                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT TDM.Source_File_Extension, ");
                odbStringBuilder.AppendLine(" TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map  TDM WITH(NOLOCK) ");//Verified file image binary
                // Requiring Verified_File_Image to be non-NULL means a mapping that has never been
                // verified returns an empty table. Callers must check the row count before reading
                // the image column.
                odbStringBuilder.AppendLine(" WHERE TDM.TDP_ID =" + TemplateDocumentMapId.ToString() + " And TDM.Verified_File_Image IS NOT NULL");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Stores a new upload as the pending file of an existing mapping. Setting Verified_YN and
        /// Rejected_YN to 'N' is what lists the row in GetUnverifiedTemplates. The verified file
        /// stays untouched until VerifyFileTemplate copies this image over it. The IF EXISTS guard
        /// means an unknown TDP_Id runs no UPDATE and raises no error.
        /// </summary>
        internal bool UpdateUnverifiedFileTemplate(DC_Unverified_Template_Update unverifiedTemplate)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            IDbDataParameter[] odbParameter = null;
            try
            {               

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" IF EXISTS (");
                odbStringBuilder.AppendLine(" SELECT TDP_Id,TDP_Entity_Id, UnVerified_File_Image, UnverifiedBy, UnverifiedAt, UnverifiedComment ");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(" )");
                odbStringBuilder.AppendLine(" ");
                odbStringBuilder.AppendLine(" BEGIN");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(ROWLOCK) ");
                odbStringBuilder.AppendLine(" SET ");
                odbStringBuilder.AppendLine(" UnVerified_File_Image = ");
                // SqlParameter infers VarBinary from a byte array. The explicit CONVERT keeps the
                // stored value binary even if the image arrives as some other SQL type.
                odbStringBuilder.AppendLine(" convert(varbinary(MAX), @Unverified_File_Image)");
                odbStringBuilder.AppendLine(" ,UnverifiedBy = @unverified_by");
                odbStringBuilder.AppendLine(" ,UnVerifiedAt = GETDATE()");
                odbStringBuilder.AppendLine(" ,UnVerifiedComment = @unverified_comment ");
                odbStringBuilder.AppendLine(" ,Verified_YN = 'N' ");
                odbStringBuilder.AppendLine(" ,Rejected_YN = 'N' ");
                // UnVerified_EffectiveFromDate holds the proposed date while the upload is
                // pending. VerifyFileTemplate moves it into EffectiveFromDate, and
                // RejectFileTemplate sets it back to NULL.
                odbStringBuilder.AppendLine(" ,UnVerified_EffectiveFromDate = @EffectiveFromDate ");
                odbStringBuilder.AppendLine("  WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(" --=========================================================================================");

                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" END");
                // All five values are bound as parameters, so the comment and user text need no
                // quoting. Unlike the verify and reject paths, no null is replaced here, so a null
                // property leaves its parameter unsupplied, which SQL Server rejects when the
                // batch runs.
                odbParameter = new IDbDataParameter[5];
                odbParameter[0] = new SqlParameter("@tdp_id", unverifiedTemplate.TDP_Id);
                odbParameter[1] = new SqlParameter("@unverified_by", unverifiedTemplate.UnverifiedBy);
                odbParameter[2] = new SqlParameter("@unverified_comment", unverifiedTemplate.UnverifiedComment);
                odbParameter[3] = new SqlParameter("@Unverified_File_Image", unverifiedTemplate.Unverified_File_Image);
                odbParameter[4] = new SqlParameter("@EffectiveFromDate", unverifiedTemplate.EffectiveFromDate);
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return odbAccess.ExecuteSQL(odbStringBuilder.ToString(), odbParameter);
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }


        /// <summary>
        /// Approves the pending upload of one mapping in a single batch. First, a copy of the
        /// current row, still holding the pending image and flags, goes into
        /// Template_Document_Map_Tracking; then the live row is updated. Because the copy is taken
        /// before the update, that audit row shows the state just before verification. If no row
        /// has the id, IF EXISTS skips both statements.
        /// </summary>
        internal bool VerifyFileTemplate(DC_VerifyOrRejectTemplate verifyTemplate)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            IDbDataParameter[] odbParameter = null;
            try
            {


                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" IF EXISTS (");
                odbStringBuilder.AppendLine(" SELECT TDP_Id,TDP_Entity_Id, UnVerified_File_Image, UnVerifiedBy, UnVerifiedAt, UnVerifiedComment ");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(")");
                odbStringBuilder.AppendLine(" ");
                odbStringBuilder.AppendLine(" BEGIN");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" INSERT INTO Template_Document_Map_Tracking ( ");
                odbStringBuilder.AppendLine(" [TDP_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Entity_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Language_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Event_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Product_ID] ");
                odbStringBuilder.AppendLine(",[Exe_Name] ");
                odbStringBuilder.AppendLine(",[Source_File_Extension] ");
                odbStringBuilder.AppendLine(",[Output_File_Extension] ");
                odbStringBuilder.AppendLine(",[Template_Document_Path] ");
                odbStringBuilder.AppendLine(",[Output_Document_Path] ");
                odbStringBuilder.AppendLine(",[Created_By] ");
                odbStringBuilder.AppendLine(",[Created_At] ");
                odbStringBuilder.AppendLine(",[Acknowledge_By] ");
                odbStringBuilder.AppendLine(",[Acknowledge_At] ");
                odbStringBuilder.AppendLine(",[TDP_Misc1] ");
                odbStringBuilder.AppendLine(",[TDP_Misc2] ");
                odbStringBuilder.AppendLine(",[TDP_Misc3] ");
                odbStringBuilder.AppendLine(",[TDP_Misc4] ");
                odbStringBuilder.AppendLine(",[TDP_Misc5] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Document] ");
                odbStringBuilder.AppendLine(",[Order_Entry_type] ");
                odbStringBuilder.AppendLine(",[External_Source_ID] ");
                odbStringBuilder.AppendLine(",[Verified_File_Image] ");
                odbStringBuilder.AppendLine(",[Unverified_File_Image] ");
                odbStringBuilder.AppendLine(",[Verified_YN] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBy] ");
                odbStringBuilder.AppendLine(",[UnVerifiedAt] ");
                odbStringBuilder.AppendLine(",[VerifiedBy]  ");
                odbStringBuilder.AppendLine(",[VerifiedAt] ");
                odbStringBuilder.AppendLine(",[UnVerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UploadedBy] ");
                odbStringBuilder.AppendLine(",[UploadedAt] ");
                odbStringBuilder.AppendLine(",[TypeFilter] ");
                odbStringBuilder.AppendLine(",[EmailSubject] ");
                odbStringBuilder.AppendLine(",[TDP_IssuerId] ");
                odbStringBuilder.AppendLine(",[TDP_SubProductId] ");
                odbStringBuilder.AppendLine(",[TDP_OptionStyle] ");
                odbStringBuilder.AppendLine(",[Rejected_YN] ");
                odbStringBuilder.AppendLine(",[TDP_Delivery_Type] ");
                odbStringBuilder.AppendLine(",[SegmentId] ");
                odbStringBuilder.AppendLine(",[Remark] ");
                odbStringBuilder.AppendLine(",[Remarks] ");
                odbStringBuilder.AppendLine(",[UseCustomTags] ");
                odbStringBuilder.AppendLine(",[ProductIdentifier] ");
                odbStringBuilder.AppendLine(",[EnablePasswordProtection] ");
                odbStringBuilder.AppendLine(",[TDP_SubTemplateID] ");
                odbStringBuilder.AppendLine(",[EffectiveFromDate] ");
                odbStringBuilder.AppendLine(",[OperationFlag]");
                odbStringBuilder.AppendLine(",[UnVerified_EffectiveFromDate] ) ");
                // INSERT ... SELECT pairs columns by position, so this SELECT list must stay in
                // the same order as the column list above. Here every column is copied from the
                // live row unchanged.
                odbStringBuilder.AppendLine(" SELECT ");
                odbStringBuilder.AppendLine(" [TDP_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Entity_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Language_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Event_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Product_ID] ");
                odbStringBuilder.AppendLine(",[Exe_Name] ");
                odbStringBuilder.AppendLine(",[Source_File_Extension] ");
                odbStringBuilder.AppendLine(",[Output_File_Extension] ");
                odbStringBuilder.AppendLine(",[Template_Document_Path] ");
                odbStringBuilder.AppendLine(",[Output_Document_Path] ");
                odbStringBuilder.AppendLine(",[Created_By] ");
                odbStringBuilder.AppendLine(",[Created_At] ");
                odbStringBuilder.AppendLine(",[Acknowledge_By] ");
                odbStringBuilder.AppendLine(",[Acknowledge_At] ");
                odbStringBuilder.AppendLine(",[TDP_Misc1] ");
                odbStringBuilder.AppendLine(",[TDP_Misc2] ");
                odbStringBuilder.AppendLine(",[TDP_Misc3] ");
                odbStringBuilder.AppendLine(",[TDP_Misc4] ");
                odbStringBuilder.AppendLine(",[TDP_Misc5] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Document] ");
                odbStringBuilder.AppendLine(",[Order_Entry_type] ");
                odbStringBuilder.AppendLine(",[External_Source_ID] ");
                odbStringBuilder.AppendLine(",[Verified_File_Image] ");
                odbStringBuilder.AppendLine(",[Unverified_File_Image] ");
                odbStringBuilder.AppendLine(",[Verified_YN] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBy] ");
                odbStringBuilder.AppendLine(",[UnVerifiedAt] ");
                odbStringBuilder.AppendLine(",[VerifiedBy]  ");
                odbStringBuilder.AppendLine(",[VerifiedAt] ");
                odbStringBuilder.AppendLine(",[UnVerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UploadedBy] ");
                odbStringBuilder.AppendLine(",[UploadedAt] ");
                odbStringBuilder.AppendLine(",[TypeFilter] ");
                odbStringBuilder.AppendLine(",[EmailSubject] ");
                odbStringBuilder.AppendLine(",[TDP_IssuerId] ");
                odbStringBuilder.AppendLine(",[TDP_SubProductId] ");
                odbStringBuilder.AppendLine(",[TDP_OptionStyle] ");
                odbStringBuilder.AppendLine(",[Rejected_YN] ");
                odbStringBuilder.AppendLine(",[TDP_Delivery_Type] ");
                odbStringBuilder.AppendLine(",[SegmentId] ");
                odbStringBuilder.AppendLine(",[Remark] ");
                odbStringBuilder.AppendLine(",[Remarks] ");
                odbStringBuilder.AppendLine(",[UseCustomTags] ");
                odbStringBuilder.AppendLine(",[ProductIdentifier] ");
                odbStringBuilder.AppendLine(",[EnablePasswordProtection] ");
                odbStringBuilder.AppendLine(",[TDP_SubTemplateID] ");
                odbStringBuilder.AppendLine(",[EffectiveFromDate] ");
                odbStringBuilder.AppendLine(",[OperationFlag]");
                odbStringBuilder.AppendLine(",[UnVerified_EffectiveFromDate]");

                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_DOCUMENT_MAP WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(" --=========================================================================================");
              
                odbStringBuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(ROWLOCK)");
                odbStringBuilder.AppendLine(" SET ");
                // The pending bytes become the live file. If no upload is pending,
                // Unverified_File_Image is NULL and the verified file becomes NULL as well.
                odbStringBuilder.AppendLine(" Verified_File_Image = Unverified_File_Image ");
                odbStringBuilder.AppendLine(" ,VerifiedBy = @verified_by");
                odbStringBuilder.AppendLine(" ,VerifiedAt = GETDATE()");
                odbStringBuilder.AppendLine(" ,VerifiedComment = @verified_comment");
                odbStringBuilder.AppendLine(" ,Remark = @verified_comment ");
                odbStringBuilder.AppendLine(" ,Verified_YN = 'Y'");
                // 'V' is the code that GetAuditTemplates shows as 'Verified'. EffectiveFromDate
                // takes the proposed date when one was given and otherwise keeps its current
                // value. Clearing the unverified columns and setting Verified_YN to 'Y' removes
                // the row from GetUnverifiedTemplates.
                odbStringBuilder.AppendLine(" ,Operationflag ='V'");
                odbStringBuilder.AppendLine(" ,EffectiveFromDate = ISNULL(UnVerified_EffectiveFromDate, EffectiveFromDate)");
                odbStringBuilder.AppendLine(" ,UnVerified_File_Image = NULL");
                odbStringBuilder.AppendLine(" ,UnverifiedBy = NULL");
                odbStringBuilder.AppendLine(" ,UnVerifiedAt = NULL");
                odbStringBuilder.AppendLine(" ,UnVerifiedComment = NULL");
                odbStringBuilder.AppendLine(" ,UnVerified_EffectiveFromDate =NULL");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" END");
                odbParameter = new IDbDataParameter[3];
                odbParameter[0] = new SqlParameter("@tdp_id", verifyTemplate.TDP_Id);
                odbParameter[1] = new SqlParameter("@verified_comment", verifyTemplate.Comment);
                // A null verifier name becomes an empty string, so the parameter always carries a
                // value. The comment is bound as given and also lands in Remark through the UPDATE
                // above.
                odbParameter[2] = new SqlParameter("@verified_by", verifyTemplate.VerifiedOrRejectedBy ?? string.Empty);
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return odbAccess.ExecuteSQL(odbStringBuilder.ToString(), odbParameter);
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Discards a pending upload. The batch always starts by copying the row into the tracking
        /// table, with the rejecting user, the current time and the rejection comment placed in the
        /// VerifiedBy, VerifiedAt and VerifiedComment columns, Rejected_YN set to 'Y' and
        /// OperationFlag to 'R'. GetAuditTemplates shows that copy as 'Rejected', takes its comment
        /// from Remark and its user from VerifiedBy. What then happens to the live row depends on
        /// DocMap_UseEffectiveFromDate, and an e-mail notice may follow.
        /// </summary>
        internal bool RejectFileTemplate(DC_VerifyOrRejectTemplate verifyTemplate)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            IDbDataParameter[] odbParameter = null;
            string CheckRejectionSetting = string.Empty;
            try
            {
                // 'Y' or 'Yes' in any letter case turns on the conditional branch. string.Compare
                // with ignoreCase set to true compares the whole value, so 'Yes ' with a trailing
                // space does not match.
                CheckRejectionSetting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocMap_UseEffectiveFromDate", 0L, "");
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking ( ");
                odbStringBuilder.AppendLine(" [TDP_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Entity_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Language_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Event_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Product_ID] ");
                odbStringBuilder.AppendLine(",[Exe_Name] ");
                odbStringBuilder.AppendLine(",[Source_File_Extension] ");
                odbStringBuilder.AppendLine(",[Output_File_Extension] ");
                odbStringBuilder.AppendLine(",[Template_Document_Path] ");
                odbStringBuilder.AppendLine(",[Output_Document_Path] ");
                odbStringBuilder.AppendLine(",[Created_By] ");
                odbStringBuilder.AppendLine(",[Created_At] ");
                odbStringBuilder.AppendLine(",[Acknowledge_By] ");
                odbStringBuilder.AppendLine(",[Acknowledge_At] ");
                odbStringBuilder.AppendLine(",[TDP_Misc1] ");
                odbStringBuilder.AppendLine(",[TDP_Misc2] ");
                odbStringBuilder.AppendLine(",[TDP_Misc3] ");
                odbStringBuilder.AppendLine(",[TDP_Misc4] ");
                odbStringBuilder.AppendLine(",[TDP_Misc5] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Document] ");
                odbStringBuilder.AppendLine(",[Order_Entry_type] ");
                odbStringBuilder.AppendLine(",[External_Source_ID] ");
                odbStringBuilder.AppendLine(",[Verified_File_Image] ");
                odbStringBuilder.AppendLine(",[Unverified_File_Image] ");
                odbStringBuilder.AppendLine(",[Verified_YN] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBy] ");
                odbStringBuilder.AppendLine(",[UnVerifiedAt] ");
                odbStringBuilder.AppendLine(",[VerifiedBy]  ");
                odbStringBuilder.AppendLine(",[VerifiedAt] ");
                odbStringBuilder.AppendLine(",[UnVerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedComment] ");
                odbStringBuilder.AppendLine(",[VerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UploadedBy] ");
                odbStringBuilder.AppendLine(",[UploadedAt] ");
                odbStringBuilder.AppendLine(",[TypeFilter] ");
                odbStringBuilder.AppendLine(",[EmailSubject] ");
                odbStringBuilder.AppendLine(",[TDP_IssuerId] ");
                odbStringBuilder.AppendLine(",[TDP_SubProductId] ");
                odbStringBuilder.AppendLine(",[TDP_OptionStyle] ");
                odbStringBuilder.AppendLine(",[Rejected_YN] ");
                odbStringBuilder.AppendLine(",[TDP_Delivery_Type] ");
                odbStringBuilder.AppendLine(",[SegmentId] ");
                odbStringBuilder.AppendLine(",[Remark] ");
                odbStringBuilder.AppendLine(",[Remarks] ");
                odbStringBuilder.AppendLine(",[UseCustomTags] ");
                odbStringBuilder.AppendLine(",[ProductIdentifier] ");
                odbStringBuilder.AppendLine(",[EnablePasswordProtection] ");
                odbStringBuilder.AppendLine(",[TDP_SubTemplateID] ");
                odbStringBuilder.AppendLine(",[EffectiveFromDate] ");
                odbStringBuilder.AppendLine(",[OperationFlag]");
                odbStringBuilder.AppendLine(",[UnVerified_EffectiveFromDate] ) ");
                odbStringBuilder.AppendLine(" SELECT ");
                odbStringBuilder.AppendLine(" [TDP_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Entity_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Language_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Event_Id] ");
                odbStringBuilder.AppendLine(",[TDP_Product_ID] ");
                odbStringBuilder.AppendLine(",[Exe_Name] ");
                odbStringBuilder.AppendLine(",[Source_File_Extension] ");
                odbStringBuilder.AppendLine(",[Output_File_Extension] ");
                odbStringBuilder.AppendLine(",[Template_Document_Path] ");
                odbStringBuilder.AppendLine(",[Output_Document_Path] ");
                odbStringBuilder.AppendLine(",[Created_By] ");
                odbStringBuilder.AppendLine(",[Created_At] ");
                odbStringBuilder.AppendLine(",[Acknowledge_By] ");
                odbStringBuilder.AppendLine(",[Acknowledge_At] ");
                odbStringBuilder.AppendLine(",[TDP_Misc1] ");
                odbStringBuilder.AppendLine(",[TDP_Misc2] ");
                odbStringBuilder.AppendLine(",[TDP_Misc3] ");
                odbStringBuilder.AppendLine(",[TDP_Misc4] ");
                odbStringBuilder.AppendLine(",[TDP_Misc5] ");
                odbStringBuilder.AppendLine(",[TDP_Template_Document] ");
                odbStringBuilder.AppendLine(",[Order_Entry_type] ");
                odbStringBuilder.AppendLine(",[External_Source_ID] ");
                odbStringBuilder.AppendLine(",[Verified_File_Image] ");
                odbStringBuilder.AppendLine(",[Unverified_File_Image] ");
                odbStringBuilder.AppendLine(",[Verified_YN] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBy] ");
                odbStringBuilder.AppendLine(",[UnVerifiedAt] ");
                odbStringBuilder.AppendLine(",@rejected_by  ");
                odbStringBuilder.AppendLine(",GetDate() ");
                odbStringBuilder.AppendLine(",[UnVerifiedComment] ");
                odbStringBuilder.AppendLine(",@RejectionComment ");
                odbStringBuilder.AppendLine(",[VerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UnVerifiedBunchID] ");
                odbStringBuilder.AppendLine(",[UploadedBy] ");
                odbStringBuilder.AppendLine(",[UploadedAt] ");
                odbStringBuilder.AppendLine(",[TypeFilter] ");
                odbStringBuilder.AppendLine(",[EmailSubject] ");
                odbStringBuilder.AppendLine(",[TDP_IssuerId] ");
                odbStringBuilder.AppendLine(",[TDP_SubProductId] ");
                odbStringBuilder.AppendLine(",[TDP_OptionStyle] ");
                odbStringBuilder.AppendLine(",'Y' ");
                odbStringBuilder.AppendLine(",[TDP_Delivery_Type] ");
                odbStringBuilder.AppendLine(",[SegmentId] ");
                odbStringBuilder.AppendLine(",@RejectionComment ");
                odbStringBuilder.AppendLine(",[Remarks] ");
                odbStringBuilder.AppendLine(",[UseCustomTags] ");
                odbStringBuilder.AppendLine(",[ProductIdentifier] ");
                odbStringBuilder.AppendLine(",[EnablePasswordProtection] ");
                odbStringBuilder.AppendLine(",[TDP_SubTemplateID] ");
                odbStringBuilder.AppendLine(",[EffectiveFromDate] ");
                odbStringBuilder.AppendLine(",'R'");odbStringBuilder.AppendLine(",[UnVerified_EffectiveFromDate]  ");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_DOCUMENT_MAP WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                // With the setting on, the live row is updated only if it already has a verified
                // file. Otherwise, for a mapping that was never verified, all of its tracking rows
                // are marked 'R' and the mapping row itself is deleted, so rejecting a brand-new
                // mapping removes it. Example: a mapping uploaded once and then rejected has a
                // NULL Verified_File_Image and takes the ELSE path.
                if (string.Compare(CheckRejectionSetting, "Y", true) == 0 || string.Compare(CheckRejectionSetting, "Yes", true) == 0)
                {
                    
                    odbStringBuilder.AppendLine(" IF EXISTS (SELECT * ");
                    odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_document_map WITH(NOLOCK) ");
                    odbStringBuilder.AppendLine(" WHERE Verified_File_Image IS NOT NULL ");
                    odbStringBuilder.AppendLine(" AND TDP_ID = @tdp_id )");
                    odbStringBuilder.AppendLine(" BEGIN ");
                }
                    // Clearing the pending columns leaves the row with only its verified file.
                    // Rejected_YN 'Y' keeps the row out of GetUnverifiedTemplates and makes
                    // GetUnVerifiedFileDetails prefer the verified image for it. With the setting
                    // off, this UPDATE always runs.
                    odbStringBuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_DOCUMENT_MAP WITH(ROWLOCK)");
                    odbStringBuilder.AppendLine(" SET ");
                    odbStringBuilder.AppendLine("  Rejected_YN = 'Y' ");
                    odbStringBuilder.AppendLine(" ,UnVerified_File_Image = NULL");
                    odbStringBuilder.AppendLine(" ,UnverifiedBy = NULL");
                    odbStringBuilder.AppendLine(" ,UnVerifiedAt = NULL");
                    odbStringBuilder.AppendLine(" ,UnVerifiedComment = NULL");
                    odbStringBuilder.AppendLine(" ,UnVerified_EffectiveFromDate =NULL");
                    odbStringBuilder.AppendLine("  WHERE TDP_ID = @tdp_id");
                // The END that closes the IF block and the ELSE branch are appended under the same
                // test as the IF. The T-SQL is only balanced when these three checks agree, so
                // they must be changed together.
                if (string.Compare(CheckRejectionSetting, "Y", true) == 0 || string.Compare(CheckRejectionSetting, "Yes", true) == 0)
                {
                    odbStringBuilder.AppendLine(" END ");
                }
                if (string.Compare(CheckRejectionSetting, "Y", true) == 0 || string.Compare(CheckRejectionSetting, "Yes", true) == 0)
                {
                    odbStringBuilder.AppendLine(" ELSE ");
                    odbStringBuilder.AppendLine(" BEGIN ");
                    odbStringBuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking WITH(ROWLOCK)");
                    odbStringBuilder.AppendLine(" SET  OperationFlag ='R'");
                    // This UPDATE touches every tracking row for the TDP_Id, not only the one
                    // inserted at the start of the batch, so the mapping's whole history is marked
                    // 'R' before the row is deleted.
                    odbStringBuilder.AppendLine(" WHERE TDP_Id = @tdp_id");
                    odbStringBuilder.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_document_map");
                    odbStringBuilder.AppendLine(" WHERE TDP_ID = @tdp_id");
                    odbStringBuilder.AppendLine(" END ");
                }
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbParameter = new IDbDataParameter[3];
                odbParameter[0] = new SqlParameter("@tdp_id", verifyTemplate.TDP_Id);
                odbParameter[1] = new SqlParameter("@RejectionComment", verifyTemplate.Comment);
                odbParameter[2] = new SqlParameter("@rejected_by", verifyTemplate.VerifiedOrRejectedBy ?? string.Empty);
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A notification is attempted only when ExecuteSQL reports success. A false result
                // returns false without reading the mail setting.
                if(odbAccess.ExecuteSQL(odbStringBuilder.ToString(), odbParameter))
                {
                    OLogger.LogDebugMessage("Config: DocMap_EnableRejectedMappingMailSending");
                    string RejectedTemplateEmailSending = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocMap_EnableRejectedMappingMailSending", 0L, "");
                    // Any value starting with Y in any letter case, such as 'yes', becomes 'Y';
                    // everything else, including an empty value, becomes 'N'. After this step the
                    // value is never empty, so the comparison with 'Y' below decides.
                    if (RejectedTemplateEmailSending.ToUpper().StartsWith("Y"))
                        RejectedTemplateEmailSending = "Y";
                    else
                        RejectedTemplateEmailSending = "N";
                    OLogger.LogDebugMessage("Value: " + RejectedTemplateEmailSending);
                    if (!string.IsNullOrEmpty(RejectedTemplateEmailSending) && !string.IsNullOrWhiteSpace(RejectedTemplateEmailSending) && string.Compare(RejectedTemplateEmailSending, "Y", true) == 0)
                    {
                        try
                        {
                                // A new parameter array replaces the one used for the batch. The
                                // notification names the mapping through @ENS_Deal_Ref with its
                                // TDP_Id and passes the fixed action name, deal type, status
                                // 'Due', active flag 'N' and token to
                                // usp_Insert_Email_Notifications_DocMap, which decides what to do
                                // with them.
                                odbParameter = new IDbDataParameter[7];
                                odbParameter[0] = new SqlParameter("@ENS_Action_Name", "TemplateRejectEmail");
                                odbParameter[1] = new SqlParameter("@ENS_Deal_Ref", verifyTemplate.TDP_Id);
                                odbParameter[2] = new SqlParameter("@ENS_DealType", "DocMap");
                                odbParameter[3] = new SqlParameter("@ENS_Action_Done_by", "");
                                odbParameter[4] = new SqlParameter("@ENS_Email_Status", "Due");
                                odbParameter[5] = new SqlParameter("@ENS_Active_YN", "N");
                                odbParameter[6] = new SqlParameter("@Tokenid", "100");
                                odbAccess.ExecuteStoredProc("usp_Insert_Email_Notifications_DocMap", odbParameter);
                        }
                        catch (Exception oe)
                        {
                            // A failure while recording the notification is logged and swallowed.
                            // The rejection is already written, so the method still returns true.
                            OLogger.LogErrorMessage(oe.ToString());
                        }
                    }
                    return true;
                }
                
                return false;
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
               
            }
        }
        

        /// <summary>
        /// Like UpdateUnverifiedFileTemplate, stores a new pending image and resets Verified_YN and
        /// Rejected_YN to 'N', which lists the row in GetUnverifiedTemplates. It leaves
        /// UnVerified_EffectiveFromDate as it is, so a date proposed earlier stays in place. The IF
        /// EXISTS guard skips the UPDATE for an unknown id.
        /// </summary>
        internal bool UpdateTemplateFile(DC_Unverified_Template_Update unverifiedTemplate)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            DC_Unverified_Template_Update_Tracking[] aodbrecord = new DC_Unverified_Template_Update_Tracking[1];
            DataTable odbTemplateImage= new DataTable();
            IDbDataParameter[] odbParameter = new IDbDataParameter[3];
            try
            {
                         odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
              
                odbStringBuilder.AppendLine(" IF EXISTS (");
                odbStringBuilder.AppendLine(" SELECT TDP_Id,TDP_Entity_Id, UnVerified_File_Image, UnverifiedBy, UnverifiedAt, UnverifiedComment FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE TDP_ID = '" + unverifiedTemplate.TDP_Id.ToString() + "'"); 
                odbStringBuilder.AppendLine(")");
                odbStringBuilder.AppendLine(" BEGIN");
                odbStringBuilder.AppendLine(" UPDATE ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(ROWLOCK)");
                odbStringBuilder.AppendLine(" SET ");
                odbStringBuilder.AppendLine(" UnVerified_File_Image = ");
                odbStringBuilder.AppendLine(" convert(varbinary(MAX),@UnVerified_File_Image)");
                odbStringBuilder.AppendLine(" ,UnverifiedBy = @UnverifiedBy");
                odbStringBuilder.AppendLine(" ,UnVerifiedAt = GETDATE()");
                odbStringBuilder.AppendLine(" ,UnVerifiedComment = @Comment");
                odbStringBuilder.AppendLine(" ,Verified_YN = 'N' ");
                odbStringBuilder.AppendLine(" ,Rejected_YN = 'N' ");
                // The id is written into the SQL text: quoted in the EXISTS test and as bare
                // digits here, for example '15' and 15 for id 15. The three bound parameters carry
                // only the file, the comment and the user.
                odbStringBuilder.AppendLine(" WHERE TDP_ID = " + unverifiedTemplate.TDP_Id.ToString());
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" --=========================================================================================");
                odbStringBuilder.AppendLine(" END");
                odbParameter[0] = new SqlParameter("@UnVerified_File_Image", unverifiedTemplate.Unverified_File_Image);
                odbParameter[1] = new SqlParameter("@Comment", unverifiedTemplate.UnverifiedComment);
                // A null UnverifiedBy becomes an empty string, so that parameter always has a
                // value. The comment and the image are bound as given.
                odbParameter[2] = new SqlParameter("@UnverifiedBy", unverifiedTemplate.UnverifiedBy ?? string.Empty);
                return odbAccess.ExecuteSQL(odbStringBuilder.ToString(), odbParameter);
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Lists the mappings waiting for verification, with the same display columns as the other
        /// listings. The effective date shown is the proposed UnVerified_EffectiveFromDate, falling
        /// back to CREATED_AT when no date was proposed.
        /// </summary>
        internal DataTable GetUnverifiedTemplates()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {

                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("  SELECT EM.ENTITY_NAME ");
                odbStringBuilder.AppendLine("  ,LM.LANGUAGE_NAME ");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Template_Id   WHEN 0  THEN 'Default' ELSE  TM.TEMPLATE_NAME end AS [TEMPLATE_NAME]");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Product_ID    WHEN 0  THEN 'Default' ELSE  PC.PRODUCT_NAME end as [PRODUCT_NAME]");
                odbStringBuilder.AppendLine("  ,EVM.EVENT_NAME ");
                odbStringBuilder.AppendLine("  ,TDM.TYPEFILTER ");
                odbStringBuilder.AppendLine("  ,TDM.SOURCE_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.Output_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.TEMPLATE_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.OUTPUT_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.EMAILSUBJECT ");
                odbStringBuilder.AppendLine("  ,TDM.CREATED_BY ");
                odbStringBuilder.AppendLine("  ,STUFF(STUFF(CONVERT(char(20), TDM.CREATED_AT, 113),3,1, '-'),7,1,'-') AS CREATED_AT ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Id ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Delivery_Type");
                odbStringBuilder.AppendLine("  ,TDM.Verified_YN ");
                odbStringBuilder.AppendLine("  ,PP.PP_Name  AS [Issuer]");
                odbStringBuilder.AppendLine("  ,ET.Misc3 +' ('+ ET.Exotic_ShortName +')'  AS [SubProductName]");
                odbStringBuilder.AppendLine("  ,TDM.TDP_OptionStyle AS [OptionStyle]");
                odbStringBuilder.AppendLine("  ,SM.SEG_Code AS [SegmentCode]");
                odbStringBuilder.AppendLine("  ,ISNULL(TDM.UseCustomTags,'N') AS [UseCustomTags]");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Code AS Scheme_ID");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Name");
                odbStringBuilder.AppendLine(" ,TDM.ProductIdentifier");
                odbStringBuilder.AppendLine(" ,TOM.TOM_Sub_Template_Name AS [SubTemplateName]");
                odbStringBuilder.AppendLine(" ,isnull(TDM.UnVerified_EffectiveFromDate,TDM.CREATED_AT) AS EffectiveFromDate");
                odbStringBuilder.AppendLine(" ,TOM.TOM_ID AS [SubTemplateId]");
                odbStringBuilder.AppendLine("  FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER EVM WITH(NOLOCK) ON EVM.EVENT_ID = TDM.TDP_EVENT_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LANGUAGE_MASTER LM WITH(NOLOCK) ON LM.LANGUAGE_ID = TDM.TDP_LANGUAGE_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM WITH(NOLOCK) ON EM.ENTITY_ID = TDM.TDP_ENTITY_ID");
                odbStringBuilder.AppendLine("  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER TM WITH(NOLOCK) ON TM.TEMPLATE_ID = TDM.TDP_TEMPLATE_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK)  ON st.ST_Template_ID = TM.Template_Id");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ON sc.Scheme_Code = st.ST_Scheme_Code");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PCS WITH(NOLOCK) ON PCS.Product_Id = sc.Misc2");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH(NOLOCK) ON PP.PP_ID = TDM.TDP_IssuerId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + " ..Exotic_Types ET WITH(Nolock) ON ET.Exotic_ID =TDM.TDP_SubProductId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..Segment_Master SM WITH(NOLOCK) ON SM.SEG_ID=TDM.SegmentId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..PRODUCT_CLASS PC WITH(NOLOCK) ON PC.PRODUCT_ID = TDM.TDP_PRODUCT_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master TOM WITH(NOLOCK) ON  TOM.TOM_ID = TDM.TDP_SubTemplateID");
                // Keeps rows with Verified_YN 'N', Rejected_YN other than 'Y' and no 'D' flag. A
                // NULL Verified_YN or Rejected_YN makes its comparison unknown, so such rows are
                // excluded rather than treated as pending.
                odbStringBuilder.AppendLine("  WHERE VERIFIED_YN = 'N' ");
                odbStringBuilder.AppendLine("  And REJECTED_YN <> 'Y' ");
                odbStringBuilder.AppendLine(" AND ISNULL(TDM.OperationFlag, '')<>'D'");
                // The last sort key is the stored UnVerified_EffectiveFromDate column, not the
                // EffectiveFromDate alias, so the CREATED_AT fallback is not used for sorting, and
                // rows without a proposed date come last.
                odbStringBuilder.AppendLine("  ORDER BY EM.Entity_Name ASC,LM.Language_Name ASC , EVM.EVENT_NAME ASC,PC.PRODUCT_NAME ASC , TM.TEMPLATE_NAME ASC, UnVerified_EffectiveFromDate DESC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Lists snapshot rows from Template_Document_Map_Tracking with the live listings' display
        /// columns, plus a decoded status, comment, user, time and file image chosen by each row's
        /// OperationFlag.
        /// </summary>
        internal DataTable GetAuditTemplates()
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {

                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("  SELECT EM.ENTITY_NAME ");
                odbStringBuilder.AppendLine("  ,LM.LANGUAGE_NAME ");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Template_Id   WHEN 0  THEN 'Default' ELSE  TM.TEMPLATE_NAME end AS [TEMPLATE_NAME]");
                odbStringBuilder.AppendLine("  ,CASE TDM.TDP_Product_ID    WHEN 0  THEN 'Default' ELSE  PC.PRODUCT_NAME end as [PRODUCT_NAME]");
                odbStringBuilder.AppendLine("  ,EVM.EVENT_NAME ");
                odbStringBuilder.AppendLine("  ,TDM.TYPEFILTER ");
                odbStringBuilder.AppendLine("  ,TDM.SOURCE_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.Output_FILE_EXTENSION ");
                odbStringBuilder.AppendLine("  ,TDM.TEMPLATE_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.OUTPUT_DOCUMENT_PATH ");
                odbStringBuilder.AppendLine("  ,TDM.EMAILSUBJECT ");
                odbStringBuilder.AppendLine("  ,TDM.CREATED_BY ");
                odbStringBuilder.AppendLine("  ,STUFF(STUFF(CONVERT(char(20), TDM.CREATED_AT, 113),3,1, '-'),7,1,'-') AS CREATED_AT ");
                // AuditId is returned under the name TDP_Id. A value taken from this result
                // identifies a tracking row and belongs with GetAuditFileDetails, not with the
                // methods keyed on a mapping's TDP_Id.
                odbStringBuilder.AppendLine("  ,TDM.AuditId As TDP_Id ");
                odbStringBuilder.AppendLine("  ,TDM.TDP_Delivery_Type");
                odbStringBuilder.AppendLine("  ,TDM.Verified_YN ");
                odbStringBuilder.AppendLine("  ,PP.PP_Name  AS [Issuer]");
                odbStringBuilder.AppendLine("  ,ET.Misc3 +' ('+ ET.Exotic_ShortName +')'  AS [SubProductName]");
                odbStringBuilder.AppendLine("  ,TDM.TDP_OptionStyle AS [OptionStyle]");
                odbStringBuilder.AppendLine("  ,SM.SEG_Code AS [SegmentCode]");
                odbStringBuilder.AppendLine("  ,ISNULL(TDM.UseCustomTags,'N') AS [UseCustomTags]");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Code AS Scheme_ID");
                odbStringBuilder.AppendLine("  ,SC.Scheme_Name");
                odbStringBuilder.AppendLine(" ,TDM.ProductIdentifier");
                odbStringBuilder.AppendLine(" ,TOM.TOM_Sub_Template_Name AS [SubTemplateName]");
                // For every flag except 'R', the date is EffectiveFromDate with CREATED_AT as
                // fallback. A rejection shows UnVerified_EffectiveFromDate instead, which
                // RejectFileTemplate copies into its tracking row. A flag outside I, U, V, R and D
                // matches no branch and yields NULL.
                odbStringBuilder.AppendLine(" ,CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R'  ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.UnVerified_EffectiveFromDate,TDM.CREATED_AT) ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.EffectiveFromDate,TDM.CREATED_AT) ");
                odbStringBuilder.AppendLine(" END AS[EffectiveFromDate] ");
                odbStringBuilder.AppendLine(" ,CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I' ");
                odbStringBuilder.AppendLine(" THEN 'Inserted' ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN 'Updated' ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN 'Verified' ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R'  ");
                odbStringBuilder.AppendLine(" THEN 'Rejected' ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN 'Deleted' ");
                odbStringBuilder.AppendLine(" END AS[Status] ");
                // Which comment is shown depends on the flag. For 'I' a NULL Remark shows 'New
                // Mapping'; for 'R' it reads Remark, where RejectFileTemplate stores the rejection
                // comment.
                odbStringBuilder.AppendLine(" , CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.Remark ,'New Mapping') ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN TDM.UnVerifiedComment ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN TDM.VerifiedComment  ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R' ");
                odbStringBuilder.AppendLine(" THEN TDM.Remark ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN TDM.UnVerifiedComment ");
                odbStringBuilder.AppendLine(" END AS[Comment] ");
                // The user follows the same pattern. For 'R' it reads VerifiedBy, the column
                // RejectFileTemplate fills with the rejecting user; for 'I' a NULL Created_By
                // shows 'New Mapping'.
                odbStringBuilder.AppendLine(" , CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I' ");
                odbStringBuilder.AppendLine(" THEN isnull(TDM.Created_By ,'New Mapping') ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN TDM.UnVerifiedBy ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN TDM.VerifiedBy ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R' ");
                odbStringBuilder.AppendLine(" THEN TDM.VerifiedBy ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN TDM.UnVerifiedBy  ");
                odbStringBuilder.AppendLine(" END AS[UVRD_By] ");
                // ISNULL(x, '') = '' is true for a NULL datetime, because '' converts to the
                // datetime base value on both sides. Traced: UnVerifiedAt NULL with VerifiedAt set
                // shows VerifiedAt; UnVerifiedAt set shows UnVerifiedAt; both NULL give NULL. The
                // chosen time is returned as nvarchar text.
                odbStringBuilder.AppendLine(" , CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.UnVerifiedAt, '') = '' ");
                odbStringBuilder.AppendLine(" THEN( ");
                odbStringBuilder.AppendLine(" CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.VerifiedAt, '') = '' ");
                odbStringBuilder.AppendLine(" THEN  Convert(nvarchar, TDM.UnVerifiedAt) ");
                odbStringBuilder.AppendLine(" ELSE   Convert(nvarchar, TDM.VerifiedAt) ");
                odbStringBuilder.AppendLine(" END  ");
                odbStringBuilder.AppendLine(" ) ");
                odbStringBuilder.AppendLine(" ELSE Convert(nvarchar, TDM.UnVerifiedAt)  ");
                odbStringBuilder.AppendLine(" END AS[UVRD_At]  ");
                // Picks the snapshot's pending file for 'U' and 'R' and its verified file for I, V
                // and D, the same choice GetAuditFileDetails makes for a single row. Because of
                // this column, the result carries file bytes for every history row it returns.
                odbStringBuilder.AppendLine(" , CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I'  ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN TDM.Unverified_File_Image ");
                odbStringBuilder.AppendLine("  WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R' ");
                odbStringBuilder.AppendLine(" THEN TDM.Unverified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" END AS[UVRD_Image] ");
                odbStringBuilder.AppendLine(" ,TOM.TOM_ID AS [SubTemplateId]");
                odbStringBuilder.AppendLine("  FROM ");
                // The tracking table has no WHERE here, so a mapping appears once per snapshot,
                // and deleted mappings are listed too, unlike the live listings.
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking TDM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER EVM WITH(NOLOCK) ON EVM.EVENT_ID = TDM.TDP_EVENT_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LANGUAGE_MASTER LM WITH(NOLOCK) ON LM.LANGUAGE_ID = TDM.TDP_LANGUAGE_ID");
                odbStringBuilder.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM WITH(NOLOCK) ON EM.ENTITY_ID = TDM.TDP_ENTITY_ID");
                odbStringBuilder.AppendLine("  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER TM WITH(NOLOCK) ON TM.TEMPLATE_ID = TDM.TDP_TEMPLATE_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK)  ON st.ST_Template_ID = TM.Template_Id");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ON sc.Scheme_Code = st.ST_Scheme_Code");
                odbStringBuilder.AppendLine("  LEFT JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PCS WITH(NOLOCK) ON PCS.Product_Id = sc.Misc2");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH(NOLOCK) ON PP.PP_ID = TDM.TDP_IssuerId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + " ..Exotic_Types ET WITH(Nolock) ON ET.Exotic_ID =TDM.TDP_SubProductId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..Segment_Master SM WITH(NOLOCK) ON SM.SEG_ID=TDM.SegmentId");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..PRODUCT_CLASS PC WITH(NOLOCK) ON PC.PRODUCT_ID = TDM.TDP_PRODUCT_ID");
                odbStringBuilder.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master TOM WITH(NOLOCK) ON  TOM.TOM_ID = TDM.TDP_SubTemplateID");
                // 26 is the position of the EffectiveFromDate CASE column in the select list,
                // counting ENTITY_NAME as 1. Adding or removing a column before it changes which
                // column the last sort key refers to.
                odbStringBuilder.AppendLine("  ORDER BY EM.Entity_Name ASC,LM.Language_Name ASC , EVM.EVENT_NAME ASC,PC.PRODUCT_NAME ASC , TM.TEMPLATE_NAME ASC, 26 DESC");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Picks the file to show for one mapping. When Rejected_YN is 'Y', the verified file is
        /// preferred; otherwise the pending one is, and each falls back to the other when NULL.
        /// Example: a rejected row whose pending image was cleared returns its verified bytes, and
        /// a fresh upload with no verified file returns the upload.
        /// </summary>
        internal DataTable GetUnVerifiedFileDetails(int Tdp_Id)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" ");
                odbStringBuilder.AppendLine("IF ( ");
                // If no row has this id, the subquery yields NULL, the comparison is not true, and
                // the ELSE branch runs, returning an empty table.
                odbStringBuilder.AppendLine("( SELECT Rejected_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map WITH(NOLOCK) WHERE TDP_id = " + Convert.ToString(Tdp_Id));
                odbStringBuilder.AppendLine(" ) = 'Y' )");
                odbStringBuilder.AppendLine("BEGIN ");

                odbStringBuilder.AppendLine("SELECT Source_File_Extension ");
                odbStringBuilder.AppendLine(",ISNULL(Verified_File_Image, UnVerified_File_Image) AS UnVerified_File_Image ");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" TDP_Id =" + Convert.ToString(Tdp_Id));

                odbStringBuilder.AppendLine(" END");

                odbStringBuilder.AppendLine("ELSE ");
                odbStringBuilder.AppendLine(" BEGIN");
                odbStringBuilder.AppendLine(" SELECT  Source_File_Extension");
                odbStringBuilder.AppendLine(",ISNULL(UnVerified_File_Image,Verified_File_Image) AS UnVerified_File_Image");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" TDP_Id =" + Convert.ToString(Tdp_Id));
                odbStringBuilder.AppendLine(" END");

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// The argument is compared with AuditId, the value GetAuditTemplates returns under the
        /// name TDP_Id. The method returns that snapshot's extension and file image.
        /// </summary>
        internal DataTable GetAuditFileDetails(int Tdp_Id)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" ");
                odbStringBuilder.AppendLine(" SELECT  TDM.Source_File_Extension");
                odbStringBuilder.AppendLine(" ,CASE ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'I'  ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'U' ");
                odbStringBuilder.AppendLine(" THEN TDM.Unverified_File_Image ");
                odbStringBuilder.AppendLine("  WHEN isnull(TDM.OperationFlag, '') = 'V' ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'R' ");
                odbStringBuilder.AppendLine(" THEN TDM.Unverified_File_Image ");
                odbStringBuilder.AppendLine(" WHEN isnull(TDM.OperationFlag, '') = 'D' ");
                odbStringBuilder.AppendLine(" THEN TDM.Verified_File_Image ");
                // Unlike the CASE in GetAuditTemplates, this one has an ELSE, so an unknown or
                // NULL flag still returns Verified_File_Image instead of NULL.
                odbStringBuilder.AppendLine(" ELSE TDM.Verified_File_Image ");
                odbStringBuilder.AppendLine(" END AS[UnVerified_File_Image] ");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking TDM WITH(NOLOCK)");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" TDM.AuditId =" + Convert.ToString(Tdp_Id));

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Returns LastVerifiedTemplateImage from the tracking table, together with the mapping's
        /// source extension.
        /// </summary>
        internal DataTable GetLastVerifiedfileDetails(int Tdp_Id)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine("  SELECT TDMT.LastVerifiedTemplateImage");
                odbStringBuilder.AppendLine(",TDM.Source_File_Extension");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine("" + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking TDMT WITH(NOLOCK)");
                // Tracking rows are matched through TDMT_TDP_ID. Each tracking row linked to the
                // mapping yields its own result row, and there is no ORDER BY, so when there are
                // several, which comes first is not fixed.
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ON TDMT.TDMT_TDP_ID=TDM.TDP_Id");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" TDM.TDP_Id =" + Convert.ToString(Tdp_Id));

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Gathers the ids and codes of a mapping's entity, product, template and event, together
        /// with its pending file and extension.
        /// </summary>
        internal DataTable GetMappedTempalteDetailsForUpdatingUseTagTable(int Tdp_Id)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
           

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine("  SELECT ");
                odbStringBuilder.AppendLine("  ENM.entity_id, ");
                odbStringBuilder.AppendLine("  ENM.entity_code, ");
                odbStringBuilder.AppendLine("  ENM.entity_name, ");
                odbStringBuilder.AppendLine("  PC.Product_Id, ");
                odbStringBuilder.AppendLine("  PC.Product_Code, ");
                odbStringBuilder.AppendLine("  TM.Template_Id, ");
                odbStringBuilder.AppendLine("  TM.Template_Code, ");
                odbStringBuilder.AppendLine("  EM.Event_Id, ");
                odbStringBuilder.AppendLine("  EM.Event_Code, ");
                odbStringBuilder.AppendLine("  TDM.Source_File_Extension, ");
                odbStringBuilder.AppendLine("  TDM.Unverified_File_Image ");
                // All four joins are inner. If any of those ids has no master row, for example a
                // template or product id of 0 with no row 0 in its master table, the result is
                // empty rather than partly filled.
                odbStringBuilder.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("    ON EM.Event_Id = TDM.TDP_Event_Id ");
                odbStringBuilder.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("    ON TM.Template_Id = TDM.TDP_Template_Id ");
                odbStringBuilder.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("    ON PC.Product_Id = TDM.TDP_Product_ID ");
                odbStringBuilder.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ENM WITH(NOLOCK) ");
                odbStringBuilder.AppendLine("    ON ENM.Entity_id = TDM.TDP_Entity_Id ");
                odbStringBuilder.AppendLine("  WHERE  TDM.TDP_Id = " + Convert.ToString(Tdp_Id) + "  ");
                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Mirrors GetLastVerifiedfileDetails but returns LastUnVerifiedTemplateImage. The same
        /// join on TDMT_TDP_ID applies, giving one row per linked tracking row.
        /// </summary>
        internal DataTable GetLastUnVerifiedfileDetails(int Tdp_Id)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;

            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();

                odbStringBuilder.AppendLine(" SELECT TDMT.LastUnVerifiedTemplateImage");
                odbStringBuilder.AppendLine(",TDM.Source_File_Extension");
                odbStringBuilder.AppendLine(" FROM ");
                odbStringBuilder.AppendLine("" + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Tracking TDMT WITH(NOLOCK)");
                odbStringBuilder.AppendLine("  INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map TDM WITH(NOLOCK) ON TDMT.TDMT_TDP_ID=TDM.TDP_Id");
                odbStringBuilder.AppendLine(" WHERE ");
                odbStringBuilder.AppendLine(" TDM.TDP_Id =" + Convert.ToString(Tdp_Id));

                return odbAccess.GetDataTable(odbStringBuilder.ToString());
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }

        /// <summary>
        /// Returns the active segments of one entity, with SEG_Code as the display name, plus a
        /// 'Default' row with id '0'. An entity with no active segments still gets the Default row,
        /// and ORDER BY 2 sorts everything by name.
        /// </summary>
        internal DataTable GetSegmentDetails(int entityId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            IDbDataParameter[] odbParameter = new IDbDataParameter[1];
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT '0' AS Segment_Id ");
                odbStringBuilder.AppendLine(",'Default' AS Segment_Name");
                odbStringBuilder.AppendLine(" UNION ");
                odbStringBuilder.AppendLine(" SELECT DISTINCT  SEG_ID  AS Segment_Id ,SEG_Code AS Segment_Name  ");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Segment_Master WITH(NOLOCK)");
                // The entity id is bound as @EntityId rather than written into the text, and the
                // accessor receives the parameter array alongside the SQL.
                odbStringBuilder.AppendLine(" WHERE SEG_Entity_ID =@EntityId ");
                odbStringBuilder.AppendLine(" AND SEG_ActiveYN ='Y'"); 
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                odbParameter[0] = new SqlParameter("@EntityId", entityId);
                return odbAccess.GetDataTable(odbStringBuilder.ToString(), odbParameter);
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
        /// <summary>
        /// Returns the override sub-templates of one template from Template_Override_Master, plus a
        /// 'Default' row with id '0'. The mapping listings join the same table on
        /// TDP_SubTemplateID, so an id chosen here is what they later show as SubTemplateName.
        /// </summary>
        internal DataTable GetSubTemplateMaster(int templateId)
        {
            IFINIQDBAccess odbAccess = null;
            StringBuilder odbStringBuilder = null;
            IDbDataParameter[] odbParameter = new IDbDataParameter[1];
            try
            {
                odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                odbStringBuilder = new StringBuilder();
                odbStringBuilder.AppendLine(" SELECT '0' AS SubTemplateId ");
                odbStringBuilder.AppendLine(" ,'Default' AS SubTemplateName");
                odbStringBuilder.AppendLine(" UNION ");
                odbStringBuilder.AppendLine(" SELECT TOM.TOM_ID AS SubTemplateId ");
                odbStringBuilder.AppendLine(" ,TOM.TOM_Sub_Template_Name  AS SubTemplateName");
                odbStringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master TOM WITH(NOLOCK) ");
                // The template id is bound as @TemplateID. A template without overrides returns
                // only the Default row.
                odbStringBuilder.AppendLine(" WHERE TOM.TOM_Template_ID = @TemplateID ");
                odbStringBuilder.AppendLine(" ORDER BY 2 ASC");
                odbParameter[0] = new SqlParameter("@TemplateID", templateId);
                return odbAccess.GetDataTable(odbStringBuilder.ToString(), odbParameter);
            }
            catch (Exception oexception)
            {
                throw oexception;
            }
            finally
            {
                odbAccess = null;
                odbStringBuilder = null;
            }
        }
    }
}
