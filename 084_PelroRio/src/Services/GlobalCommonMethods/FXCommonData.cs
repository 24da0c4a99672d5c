/*
 * Turns a notional amount typed as plain digits, or as a number with a one-letter scale suffix,
 * into a double, and inserts FX deal audit rows through the DealEntry DB provider held in a field.
 * The parse never throws. Any failure comes back as 0, and it writes a message to its ref argument
 * only for text that is not numeric yet ends in a digit.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data.SqlClient;

namespace PelroRio.Services.GlobalCommonMethods
{
    public partial class FXCommonData : IFXCommonMethods
    {
        /// <summary>
        /// One provider instance per FXCommonData object; TransactionAudit uses it for every audit
        /// insert.
        /// </summary>
        DealEntry.FX.DB_Provider.DealEntry oDB = new DealEntry.FX.DB_Provider.DealEntry();

        /// <summary>
        /// Describes the Formatting of notional value , it follows the standard, 'k' for 'thousand's, 'M' for 'million'. 'B' for 'Billion'
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        double IFXCommonMethods.PELRORIO_CLSFUN_FormatNotional(string Amount, ref string errMsg)
        {
            try
            {
                string Lst;
                double intLHS = 0;
                double Result = 0;
                // Plain numbers skip suffix handling, and zero or negative values become 0, so
                // this path never returns a value below 0.
                if (Microsoft.VisualBasic.Information.IsNumeric(Amount))
                {
                    if (Convert.ToDouble(Amount) > 0)
                    {
                        return Convert.ToDouble(Amount);
                    }
                    else
                    {
                        return Result = 0;
                    }
                }
                else
                {
                    // A leading dot gets a zero in front, so '.5K' becomes '0.5K' and parses to
                    // 500. An empty string throws here and the catch returns 0.
                    if (Amount.Substring(0, 1) == ".")
                    {
                        Amount = "0" + Amount;
                    }


                    string Rest = Amount.Substring(Amount.Length - 1);

                    // Text that is not numeric but ends in a digit, such as '12A5', gets the
                    // message and returns 0.
                    if (int.TryParse(Rest, out int outNum))
                    {
                        errMsg = "Please enter valid amount, as '1K, '1M' or '3B'";
                    }
                    else
                    {
                        Lst = Amount.Substring(Amount.Length - 1);

                        // Everything before the suffix must convert to a double, or the catch
                        // returns 0. For example, '2.5M' gives 2.5 here and then 2,500,000.
                        intLHS = Convert.ToDouble(Amount.Substring(0, Amount.Length - 1));

                        if (Lst.ToUpper() == "K")
                        {
                            Result = (intLHS) * 1000;
                        }
                        else if (Lst.ToUpper() == "M")
                        {
                            Result = (intLHS) * 1000000;
                        }
                        else if (Lst.ToUpper() == "B")
                        {
                            Result = (intLHS) * 1000000000;
                        }
                        else if (Lst.ToUpper() == "T")
                        {
                            Result = (intLHS) * 1000;
                        }
                        else if (Lst.ToUpper() == "L")
                        {
                            Result = (intLHS) * 100000;
                        }
                        else if (Lst.ToUpper() == "P")
                        {
                            Result = (intLHS) / 100;
                        }
                        else
                        {
                            // Any other final letter yields 0 and leaves errMsg unchanged.
                            Result = 0;
                        }
                    }
                    return Result;
                }
            }
            catch (Exception ex)
            {
                return 0;
            }

        }

        /// <summary>
        /// Returns whether the audit row was inserted. Database errors are wrapped in a
        /// PelroRioServiceException rather than being returned as false.
        /// </summary>
        public bool TransactionAudit(string DealNumber, PelroRio.DataContracts.DealEntry.FX.DealInsertionMode Mode)
        {
            try
            {
                if (oDB.DB_InsertFXAuditTransactionDeals(DealNumber, Mode))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
