using PelroRio.Services.UCPCollateralBridge.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.UCPCollateralBridge.DB_Provider
{
    /// <summary>
    /// The data layer of UCPCollateralBridgeService (no part held it), written from its callers: the common
    /// database's Scheme_Codes, Product_Class, Template_Master, Scheme_Template, Note_Master, Note_Deals and
    /// UCP_TO_Exposure_Mapping (the tables that 257's UCPCollateral reads), every value by parameter.
    /// </summary>
    internal class DB_UCPCollateralBridge
    {
        /// <summary>The mapping's columns, each written from the data member of its name (UEM_ID is the key; UCP_CollaterExposure is the template's).</summary>
        private static readonly string[] MappingColumns = typeof(DC_UCPTOExposureMapping).GetProperties()
            .Select(p => p.Name).Where(n => n != "UEM_ID" && n != "UCP_CollaterExposure").ToArray();

        private static string Common
        {
            get { return PELRORIO_DBN.Instance().CommonDBName; }
        }

        private static IFINIQDBAccess Accessor()
        {
            return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        }

        /// <summary>The active schemes with their product class.</summary>
        internal DataTable DB_Get_SchemaDetails()
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("SELECT Scheme_Code, Scheme_Alias, Scheme_Name, Product_Name, Product_Id, PC_Misc1 ");
            sbQuery.Append("FROM " + Common + "..Scheme_Codes SC WITH(NOLOCK) ");
            sbQuery.Append("INNER JOIN " + Common + "..Product_Class PC WITH(NOLOCK) ON SC.Misc2 = PC.Product_Id ");
            sbQuery.Append("WHERE SC.Active_YN = 'Y' ORDER BY Scheme_Name");
            return Accessor().GetDataTable(sbQuery.ToString());
        }

        /// <summary>The templates with the scheme each is actively linked to and whether it is a collateral or an exposure.</summary>
        internal DataTable DB_Get_TemplateDetails()
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, ST.ST_Scheme_Code, TM.UCP_CollaterExposure, TM.TM_AppUserName ");
            sbQuery.Append("FROM " + Common + "..Template_Master TM WITH(NOLOCK) ");
            sbQuery.Append("INNER JOIN " + Common + "..Scheme_Template ST WITH(NOLOCK) ON TM.Template_Id = ST.ST_Template_ID ");
            sbQuery.Append("WHERE ST.ActiveYN_Flag = 'Y' ORDER BY TM.Template_Name");
            return Accessor().GetDataTable(sbQuery.ToString());
        }

        internal DataTable DB_Get_NoteMaster()
        {
            return Accessor().GetDataTable("SELECT * FROM " + Common + "..Note_Master WITH(NOLOCK)");
        }

        internal DataTable DB_Get_NoteDeals()
        {
            return Accessor().GetDataTable("SELECT * FROM " + Common + "..Note_Deals WITH(NOLOCK)");
        }

        /// <summary>The exposure mappings, each with its template's collateral/exposure flag.</summary>
        internal DataTable DB_Get_UCPCollBridge()
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("SELECT UEM.*, TM.UCP_CollaterExposure ");
            sbQuery.Append("FROM " + Common + "..UCP_TO_Exposure_Mapping UEM WITH(NOLOCK) ");
            sbQuery.Append("LEFT JOIN " + Common + "..Template_Master TM WITH(NOLOCK) ON UEM.UEM_Template_ID = TM.Template_Id ");
            sbQuery.Append("ORDER BY UEM.UEM_ID");
            return Accessor().GetDataTable(sbQuery.ToString());
        }

        /// <summary>Inserts each mapping; true when every insert went through.</summary>
        internal bool DB_INSERT_UCPCollBridge(DC_UCPTOExposureMapping[] mappings)
        {
            IFINIQDBAccess oDBManager = Accessor();
            string sql = "INSERT INTO " + Common + "..UCP_TO_Exposure_Mapping WITH (ROWLOCK) (" + string.Join(", ", MappingColumns.Select(c => "[" + c + "]"))
                + ") VALUES (" + string.Join(", ", MappingColumns.Select(c => "@" + c)) + ")";
            bool saved = true;
            foreach (DC_UCPTOExposureMapping mapping in mappings)
            {
                saved &= oDBManager.ExecuteSQL(sql, Parameters(oDBManager, mapping, false));
            }
            return saved;
        }

        /// <summary>Updates each mapping by its UEM_ID; true when every update went through.</summary>
        internal bool DB_Update_UCPCollBridge(DC_UCPTOExposureMapping[] mappings)
        {
            IFINIQDBAccess oDBManager = Accessor();
            string sql = "UPDATE " + Common + "..UCP_TO_Exposure_Mapping WITH (ROWLOCK) SET " + string.Join(", ", MappingColumns.Select(c => "[" + c + "] = @" + c))
                + " WHERE UEM_ID = @UEM_ID";
            bool saved = true;
            foreach (DC_UCPTOExposureMapping mapping in mappings)
            {
                saved &= oDBManager.ExecuteSQL(sql, Parameters(oDBManager, mapping, true));
            }
            return saved;
        }

        /// <summary>Deletes the mappings of the ids; true when every delete went through.</summary>
        internal bool DB_Delete_UCPCollBridge(long[] id)
        {
            IFINIQDBAccess oDBManager = Accessor();
            bool deleted = true;
            foreach (long uemId in id)
            {
                deleted &= oDBManager.ExecuteSQL("DELETE FROM " + Common + "..UCP_TO_Exposure_Mapping WHERE UEM_ID = @UEM_ID",
                    new[] { oDBManager.GetINParameter("@UEM_ID", uemId.ToString(), DbType.Int64) });
            }
            return deleted;
        }

        /// <summary>The row of serial number iTemplateSrNo of the application table sTemplateCode, in the schema AppCode.</summary>
        internal DataTable DB_GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, string AppCode)
        {
            IFINIQDBAccess oDBManager = Accessor();
            string sql = "SELECT * FROM " + Common + "." + QuoteIdentifier(AppCode) + "." + QuoteIdentifier(sTemplateCode) + " WITH (NOLOCK) WHERE SR_No = @SR_No";
            return oDBManager.GetDataTable(sql, new[] { oDBManager.GetINParameter("@SR_No", iTemplateSrNo.ToString(), DbType.Int32) });
        }

        private static IDbDataParameter[] Parameters(IFINIQDBAccess oDBManager, DC_UCPTOExposureMapping mapping, bool withId)
        {
            List<IDbDataParameter> prms = MappingColumns
                .Select(c => oDBManager.GetINParameter("@" + c, Convert.ToString(typeof(DC_UCPTOExposureMapping).GetProperty(c).GetValue(mapping, null)), DbType.String))
                .ToList();
            if (withId) prms.Add(oDBManager.GetINParameter("@UEM_ID", mapping.UEM_ID.ToString(), DbType.Int64));
            return prms.ToArray();
        }

        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
