/*
 * Reads the audit-log history of pair holiday definitions for one currency pair and a holiday-date
 * range, and returns it as a DataTable, or null on any failure. The database accessor is created
 * lazily into the shared field oConn and reused by later calls. The query is built as
 * parameterised SQL from the shared parameters list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Returns log rows whose holiday date falls within the range, ends included, sorted newest
        /// audit entry first.
        /// </summary>
        public DataTable DB_GetHolidayDefAuditTrailInfo(string I_strFromDate, string I_strToDate, string Ccy_Pair)
        {
            // The accessor is kept on the instance, so only the first call pays for creating it.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            StringBuilder m_strBld = new StringBuilder();
            try
            {
                DataTable oDT_Ret_Data = new DataTable("O_dt");
                m_strBld = new StringBuilder();
                // The shared parameter list is replaced on every call so that parameters from an
                // earlier query are not sent again.
                parameters = new List<IDbDataParameter>();
                
                m_strBld.Append(" SELECT AuditID as [AuditID] ,Holiday_Type as [HolidayType],Holiday_Day as [HolidayDay], Holiday_Date  as [HolidayDate],Selection_Priority as [SelectionPriority],Definition_Type as [DefinitionType],Negate_YN as [NegateYN],");
                // Only the displayed value is rewritten; the WHERE clause still compares the raw
                // Holiday_Pair column with @Ccy_Pair.
                m_strBld.Append(" case when Holiday_Pair = '%%% - %%%' then 'ANY - ANY' else Holiday_Pair end [HolidayPair] ,Reverse_YN as [ReverseYN],Reverse_Pair as [ReversePair],Holiday_Volatility_YN as [HolidayVolatilityYN],Value_Holiday_YN as [ValueHolidayYN],Fixing_Holiday_YN as [FixingHolidayYN],");
                m_strBld.Append(" Daily_Volatility,Updated_By,Convert(smalldatetime, Convert(nvarchar, Updated_At, 106)) As [Updated_At],Active_YN,Misc1,Misc2,Misc3,case when IUDType ='I' then 'Insert'");
                // IUDType codes other than I, U or D come back as NULL because the CASE has no
                // ELSE.
                m_strBld.Append(" when IUDType = 'U' then 'Update' when IUDType = 'D' then 'Delete' End IUDType,AuditActionBy as [AuditActionBy],Convert(smalldatetime, Convert(nvarchar, AuditActionAt, 106)) as [AuditActionAt] ,");
                m_strBld.Append(" AuditMisc1 ,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,case when Old_New_Flag = 'N' then 'New'");
                m_strBld.Append(" when Old_New_Flag ='O' then 'Old' end [OldNewFlag] ,SequenceId,AuditIP from " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC());
                // Style 106 keeps only the day, month and year, so the time of day is dropped
                // before the comparison.
                m_strBld.Append("WHERE(Convert(smalldatetime, Convert(nvarchar, Holiday_Date, 106)))");
                m_strBld.Append(" BETWEEN CONVERT(Datetime,CONVERT(nvarchar(11),@I_strFromDate,106))");
                m_strBld.Append(" AND CONVERT(Datetime,CONVERT(nvarchar(11),@I_strToDate,106))");
                m_strBld.Append(" AND Holiday_Pair = @Ccy_Pair");
                m_strBld.Append(" Order By AuditID desc");

               
                // Dates go through Core_Date.PelroRioDate and are passed as parameters rather than
                // joined into the SQL text.
                parameters.Add(oConn.GetINParameter("@I_strFromDate", Core_Date.PelroRioDate(I_strFromDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", Core_Date.PelroRioDate(I_strToDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@Ccy_Pair", Ccy_Pair, DbType.String));
                oDT_Ret_Data = oConn.GetDataTable(m_strBld.ToString(), parameters.ToArray());
                return oDT_Ret_Data;
            }
            catch (Exception)
            {
                // Callers must check for null, because any exception, including a connection
                // failure, ends up here.
                return null;
            }
        }
    }
}
