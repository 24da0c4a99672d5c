/*
 * Loads the configuration rows of one template from the common database into DataTables that are
 * handed back through ref parameters. Each query finds the template's Template_ID with a subquery
 * on Template_Master keyed by the quoted template code, so every result belongs to that one
 * template. The queries run one after another. Each one rebuilds the shared strSQL builder and
 * runs through the shared oConn connection. Queries on optional tables run only when
 * oConn.IsTableExists reports the table, and any failure is logged and rethrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using System;
using System.Data;
using System.Linq;
using System.Text;
namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        #region Get Script


        #region GetDataScript3

        /// <summary>
        /// Fills each ref table by running one SELECT against the common database and assigning the
        /// returned DataTable. An out parameter would not fit here: the guarded blocks may skip
        /// their assignment, and the caller's table then stays as it was. The tables are filled in
        /// a fixed order, and no query reads another's result. Related sets are split by the SQL
        /// itself: override master against override metadata, group edit rights against other edit
        /// rights, and group building blocks against other building blocks.
        /// </summary>
        internal void GetDataScript3(ref DataTable _dtUCPMetadata, ref DataTable _dtExpMapping, ref DataTable _dtUCPCommonMetadata, ref DataTable _dtUCPCommonDynamicCust, ref DataTable _dtTemplateOverideMaster, ref DataTable _dtUCPOverideMetaData, ref DataTable _dtLayoutOverrideMapping, ref DataTable _dtLayoutMapping, ref DataTable _dtUCPIntersectionMapping, ref DataTable _dtUCPDealMapping, ref DataTable _dtUCPTabMaster, ref DataTable _dtEditRights, ref DataTable _dtEditRightsGroup, ref DataTable _dtUCPTabControl, ref DataTable _dtUCPFilter, ref DataTable _dtUCPBBParent, ref DataTable _dtUCPFieldMapping, ref DataTable _dtUCPBBChild, ref DataTable _dtCustomArray, ref DataTable _dtCustomTab, ref DataTable _dtApplicationLayoutMapping, ref DataTable _dtBasketArrayColumnMetaData,ref DataTable _dtBasketArrayFunctionDefinition, ref DataTable _dtUCPTOExposureMapping,ref DataTable _dtUCPZoneMaster, ref DataTable _dtDynamicCustMapping, string _sTemplateCode, bool _IncludeSubTemplate)
        {
            // A single try covers every query, so a failure in any builder or database call
            // reaches the one log-and-rethrow handler below.
            try
            {
                // Null becomes an empty string and each single quote is doubled, because the code
                // is later pasted between quotes in every query. For example, AB'C becomes AB''C,
                // which the server reads back as the literal AB'C.
                _sTemplateCode = (_sTemplateCode ?? string.Empty).Replace("'", "''");
                // strSQL is a field shared by the class, not a local. Each query starts from a new
                // builder so that no text from the previous statement is carried into the next
                // one.
                strSQL = new StringBuilder();
                //--Select Meta data UDF & Common
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH(NOLOCK) ");
                // This filter compares with "=", so the subquery may yield at most one
                // Template_ID. SQL Server raises an error if the code appears on two
                // Template_Master rows. If no row matches, the comparison is against NULL and the
                // table comes back empty rather than failing.
                strSQL.AppendLine("Where Template_ID = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                // Sorting by Field_Name gives callers the template's metadata fields in a stable
                // alphabetical order.
                strSQL.Append("order By Field_Name Asc ");
                _dtUCPMetadata= oConn.GetDataTable(strSQL.ToString());

                //--Select Exposure mapping
                strSQL = new StringBuilder();
                // Whatever DB_Com_Methods.WNLC() returns is appended on its own line straight
                // after the table name. The statement relies on that text being valid at that
                // spot.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_To_Exposure_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UEM_Template_ID = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') order by UEM_Template");
                _dtExpMapping = oConn.GetDataTable(strSQL.ToString());
                //--Select Common_Data

                strSQL = new StringBuilder();
                // Selects the Common_Data entries whose Data_Type is named in the Reference column
                // of this template's metadata fields of type COMMON DATA. Ordering by Data_Type,
                // then data_value, keeps each referenced value list contiguous and sorted.
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("where Data_Type in (");
                strSQL.Append("Select Reference from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where Template_ID =( ");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                strSQL.AppendLine("and  Field_PelroRio_Type= 'COMMON DATA'").AppendLine(")");
                strSQL.AppendLine("order By Data_Type,data_value");
                _dtUCPCommonMetadata = oConn.GetDataTable(strSQL.ToString());
                //--Dynamic Cust
                if (oConn.IsTableExists("UCP_Customer_Grid_Mapping"))
                {

                // This block has the same shape as the previous query, but the Data_Type list
                // comes from the UCGM_Sourcing_Link values of this template's grid mappings of
                // type COMMON DATA. When the table check fails, nothing is assigned and
                // _dtUCPCommonDynamicCust keeps the value the caller passed in.
                strSQL = new StringBuilder();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("where Data_Type in (");
                strSQL.Append("Select UCGM_Sourcing_Link from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Customer_Grid_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UCGM_Template_Id =( ");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                strSQL.AppendLine("and  UCGM_Type= 'COMMON DATA'").AppendLine(")");
                strSQL.AppendLine("order By Data_Type,data_value");
                _dtUCPCommonDynamicCust = oConn.GetDataTable(strSQL.ToString());
                }

                //--Select Meta data Override

                strSQL = new StringBuilder();
                // Loads this template's override master rows. Their TOM_ID values also filter the
                // override metadata query that follows.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where TOM_Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                _dtTemplateOverideMaster = oConn.GetDataTable(strSQL.ToString());

                //--Select Meta data Override
                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                // A metadata row is kept only if it belongs to the template and its SubTemplate_Id
                // equals a TOM_ID of that same template's override master. Rows with a NULL
                // SubTemplate_Id, or with one pointing at no override row, are dropped.
                strSQL.Append("And SubTemplate_Id In (Select TOM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("where TOM_Template_ID = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                strSQL.Append(")");
                _dtUCPOverideMetaData=oConn.GetDataTable(strSQL.ToString());

                // Only active layout overrides (ULOM_Active_YN = 'Y') are read, ordered by layout
                // code.
                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_layout_Override_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where ULOM_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine("and ULOM_Active_YN='Y' order by ULOM_Layout_Code");
                _dtLayoutOverrideMapping = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // The sort keys group active layouts by application, then by style, with each
                // group in ULM_LayoutSequence order. Callers reading rows in order therefore see
                // each layout sequence intact.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where ULM_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine("and ULM_Active_YN='Y'");
                strSQL.AppendLine("Order by ULM_Application,ULM_LayoutStyle,ULM_LayoutSequence");
                _dtLayoutMapping = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Unlike its neighbours, this query has no active flag filter, so every
                // intersection row for the template is returned. The rows are ordered by
                // application, deal direction and clone field.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') ");
                strSQL.AppendLine("order by Application, Deal_Dir,UCP_Clone_Field");
                _dtUCPIntersectionMapping = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Active deal mappings are ordered by type, then UCP mode, then field name. The
                // extra spaces inside the ORDER BY list are plain whitespace to the server.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_DealMapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UDM_Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.Append("and UDM_Active_YN='Y' order by UDM_Type,UDM_UCPMode,    UDM_FieldName");
                _dtUCPDealMapping = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Only active tab master rows are read, ordered by tab group name.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Tab_Master  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where TM_Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine("and TM_Active_YN='Y' order by Tab_Group_Name");
                _dtUCPTabMaster = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // UCP_Edit_Rights is split into two result sets. This one takes rows whose
                // er_groupudf is 'Group', and the next takes rows where it differs. A row with
                // NULL in that column falls into neither set, because both = and <> evaluate to
                // unknown on NULL. The code is concatenated with + here, but it is the same
                // escaped value.
                strSQL.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Edit_Rights  WITH (NOLOCK) where  er_groupudf='Group' ");
                strSQL.AppendLine("and  ER_Template_Id =(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "') ");
                strSQL.AppendLine("order by ER_Group_Name, ER_Group_Type, ER_UDF_Field");
                _dtEditRightsGroup = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                // This query matches Template_ID with IN rather than "=". Duplicate template codes
                // therefore widen the result instead of raising the single-value subquery error.
                // The sort matches the group query so both sets line up by group name, type and
                // field.
                strSQL.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Edit_Rights  WITH (NOLOCK) where ER_Template_Id in");
                strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "') and ER_GroupUDF <> 'Group'");
                strSQL.AppendLine("order by ER_Group_Name, ER_Group_Type, ER_UDF_Field");
                _dtEditRights = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Active tab controls are ordered by type, mode and tab id.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_TabControl  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UTC_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine("and UTC_Active_YN='Y' order by  UTC_Type,UTC_Mode,UTC_Tab_ID");
                _dtUCPTabControl = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Filters carry neither an active flag nor an ORDER BY, so the row order is
                // whatever the server returns.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Filter  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UF_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                _dtUCPFilter = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Parent building blocks are the active rows with UBB_Field_Type 'Group'. The
                // child query below takes active rows of any other type. Both are sorted by
                // UBB_UDF_Pointer, so parents and children share one ordering key. Rows with a
                // NULL field type land in neither table.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UBB_Parent_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine(" and UBB_Active_YN='Y' and UBB_Field_Type='Group' order by UBB_UDF_Pointer");
                _dtUCPBBParent = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Active field-to-tab mappings are sorted by field name. The tab character inside
                // the string is ordinary whitespace in the SQL.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Field_Tab_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UFTM_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine("and UFTM_Active_YN='Y' \torder  by UFTM_Field_Name");
                _dtUCPFieldMapping = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                // This is the complement of the parent query: active building blocks whose type is
                // not 'Group'.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UBB_Parent_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("')");
                strSQL.AppendLine(" and UBB_Active_YN='Y'   and UBB_Field_Type <> 'Group' order by UBB_UDF_Pointer");
                _dtUCPBBChild = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Custom arrays are matched with IN and sorted by tab name.
                strSQL.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomArray  WITH (NOLOCK) where CA_Template_ID in");
                strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                strSQL.AppendLine("order by CA_TabName");
                _dtCustomArray = oConn.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // Custom tabs are matched with "=" on the template id and sorted by the
                // CT_UCP_CloneInward column.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where CT_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("') order by CT_UCP_CloneInward");
                _dtCustomTab = oConn.GetDataTable(strSQL.ToString());
                // The same table check as the earlier Common_Data block gates the grid mapping
                // rows here. The grid mappings and the common data they reference are therefore
                // loaded only together.
                if (oConn.IsTableExists("UCP_Customer_Grid_Mapping"))
                {
                    //start dynamic cust

                    strSQL = new StringBuilder();
                    // The rows are ordered by grid type, then field name, then mapping type.
                    // Callers can therefore walk each grid's fields in a fixed order.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Customer_Grid_Mapping  WITH (NOLOCK) where UCGM_Template_Id in");
                    strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    strSQL.AppendLine("Order By UCG_Grid_Type,UCGM_Field_Name,UCGM_Type");
                    _dtDynamicCustMapping = oConn.GetDataTable(strSQL.ToString());
                    //End dynamic cust
                }
                // This table check runs separately. A database without
                // UCP_Template_ApplicationLayout_Mapping leaves _dtApplicationLayoutMapping as the
                // caller supplied it.
                if (oConn.IsTableExists("UCP_Template_ApplicationLayout_Mapping"))
                {
                    //start UCP_Template_ApplicationLayout_Mapping

                    strSQL = new StringBuilder();
                    // Application layout mappings for the template are ordered by
                    // Application_Type.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping  WITH (NOLOCK) where Template_Id in");
                    strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    strSQL.AppendLine("Order By Application_Type");
                    _dtApplicationLayoutMapping = oConn.GetDataTable(strSQL.ToString());
                    //End UCP_Template_ApplicationLayout_Mapping
                }
                // Basket array column metadata is loaded only if the table exists. Otherwise the
                // ref parameter keeps the caller's value.
                if (oConn.IsTableExists("Basket_Array_Column_Metadata"))
                {
                    //start Basket_Array_Column_Metadata

                    strSQL = new StringBuilder();
                    // The sort by column name, then data type, then layout sequence keeps each
                    // column's entries together.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Column_Metadata  WITH (NOLOCK) where BACM_Template_ID in");
                    strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    strSQL.AppendLine("Order By BACM_Column_Name,BACM_Data_Type,BACM_Layout_Sequence_no");
                    _dtBasketArrayColumnMetaData = oConn.GetDataTable(strSQL.ToString());
                }
                // Function definitions have their own table check, independent of the column
                // metadata check above.
                if (oConn.IsTableExists("Basket_Array_Function_Definition"))
                {
                    //start Basket_Array_Function_Definition

                    strSQL = new StringBuilder();
                    // Function definitions are sorted by function name.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Function_Definition  WITH (NOLOCK) where BAFD_Template_ID in");
                    strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    strSQL.AppendLine("Order By BAFD_Function_Name");
                    _dtBasketArrayFunctionDefinition = oConn.GetDataTable(strSQL.ToString());
                }
                // This guarded query fills _dtUCPTOExposureMapping independently of the
                // _dtExpMapping query near the top.
                if (oConn.IsTableExists("UCP_TO_Exposure_Mapping"))
                {
                    strSQL = new StringBuilder();
                    // This query has no ORDER BY, so the returned row order is not fixed.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_TO_Exposure_Mapping  WITH (NOLOCK) where UEM_Template_ID in ");
                    strSQL.AppendLine(" (select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    _dtUCPTOExposureMapping = oConn.GetDataTable(strSQL.ToString());
                }
                // Zone master rows are read only if the UCP_Layout_Zone_Master table exists.
                if (oConn.IsTableExists("UCP_Layout_Zone_Master"))
                {
                    strSQL = new StringBuilder();
                    // Like the exposure query above, the zone rows come back without any ordering.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Layout_Zone_Master  WITH (NOLOCK) where ULZM_Template_Id in ");
                    strSQL.AppendLine(" (select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + _sTemplateCode + "')");
                    _dtUCPZoneMaster = oConn.GetDataTable(strSQL.ToString());
                }


            }
            catch (Exception ex)
            {
                // The log entry holds the method name and the full exception text, including its
                // stack trace. The exception then propagates. Ref tables assigned by queries that
                // finished before the failure keep their new contents, and later ones keep the
                // caller's values.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GetDataScript3: " + ex.ToString());
                throw ex;
            }
        }


        #endregion
        #endregion

    }
}
