/*
 * Runs RFQ generation for one pricing request by asking Database.GenerateRFQ for a result table.
 * It takes the first cell of the first row as the generated RFQ text and writes it to the debug
 * log supplied by the caller. Failures are rethrown to that caller.
 */
using System;
using System.Data;

namespace PelroRio.Services.UCP_RFQ
{
    class UcpRfq
    {
        LogMessages OLogMessages;
        public UcpRfq(LogMessages PLogMessages)
        {
            OLogMessages = PLogMessages;
        }

        internal void GenerateRfqForPricing(UcpRfqRequestParam ORequestParam)
        {
            string generatedRfqs = string.Empty;
            DataTable table = null;
            try
            {
                OLogMessages.DebugLog("Strted function calling GenerateRfqForPricing(UcpRfqRequestParam ORequestParam)");

                Database db = new Database(OLogMessages);

                table = new DataTable("GeneratedRfq");
                table = db.GenerateRFQ(ORequestParam);

                // An empty result is logged as an empty RFQ list; it does not cause a failure.
                if (table.Rows.Count > 0)
                {
                    // Only row 0, column 0 is read, and any further rows or columns are ignored.
                    generatedRfqs = (table.Rows[0][0].ToString());
                }
                else
                {
                    generatedRfqs = "";
                }

                OLogMessages.DebugLog(Environment.NewLine + "Generated RFQ's  " + Environment.NewLine + generatedRfqs);

                OLogMessages.DebugLog("Completed function GenerateRfqForPricing(UcpRfqRequestParam ORequestParam)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                table = null;
            }
        }
    }
}
