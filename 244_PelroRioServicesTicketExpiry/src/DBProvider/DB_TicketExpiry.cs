/*
 * Normalizes a trade date string to yyyy-MM-dd and runs the USP_ExpireTickets stored procedure on
 * the common database, returning its result table.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;

namespace PelroRio.Services.TicketExpiry.DBProvider
{
    class DB_TicketExpiry
    {
        /// <summary>
        /// Builds a new factory on each call and asks it for an accessor to the given database.
        /// </summary>
        private IFINIQDBAccess GetDBAccessor(DBN database)
        {
            IFinIQDBFactory DBFactory = PELRORIO_DB_FACTORY.CreateFactory();
            return DBFactory.GetAccessor(database);
        }

        internal DataTable ExpiryTickets(string TradeDate)
        {
            try
            {
                IFINIQDBAccess DBAccessor = GetDBAccessor(DBN.CommonDBName);

                System.DateTime dt;
                // An empty, blank or unparseable date falls back to today's local date, so a value
                // like "bad" becomes the current day.
                if(string.IsNullOrWhiteSpace(TradeDate) || !DateTime.TryParse( TradeDate, out dt))
                {
                    TradeDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                }
                else
                {
                    // Reformats a parseable input to date only, so any time of day in the input is
                    // dropped.
                    TradeDate = System.DateTime.Parse(TradeDate).ToString("yyyy-MM-dd");
                }
               
                IDbDataParameter[] oParams = new IDbDataParameter[]{

                     DBAccessor.GetINParameter("TradeDate",TradeDate, DbType.DateTime2)

                };
                return DBAccessor.GetDataTableFromStProc("USP_ExpireTickets", oParams);


            }
            catch (Exception)
            {
                throw;
            }

        }

    }
}
