/*
 * Wraps DB_Dyamic_CustGridMapping for customer grid mappings: the reader turns the data layer's
 * DataTable for a template into an array of UCP_Customer_Grid_Mapping, and the insert returns the
 * data layer's bool.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.PelriVo
{
    public class Dynamic_CustGridMapping : IDynamic_CustGridMapping
    {
        private DB_Dyamic_CustGridMapping oDB = new DB_Dyamic_CustGridMapping();
        public UCP_Customer_Grid_Mapping[] Get_customerCptyGridMapping(string TemplateID)
        {
            DataTable dtResult = null;
            try
            {
                // A new data object is made on each call because every method's finally block sets
                // the shared field to null; without this line a second call on the same service
                // would hit a NullReferenceException.
                oDB = new DB_Dyamic_CustGridMapping();
                dtResult = oDB.Customer_Grid_Mapping(TemplateID);

                if (dtResult != null)
                {
                    // Row counts are never negative, so any non-null table, even an empty one,
                    // yields an array; null comes back only when the data layer returns null.
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<UCP_Customer_Grid_Mapping>().ToArray();
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        public bool Insert_Customer_GridCpty_Mapping(UCP_Customer_Grid_Mapping oCustomerGridMapping)
        {
            try
            {
                oDB = new DB_Dyamic_CustGridMapping();
                return oDB.Insert_Customer_GridCpty_Mapping(oCustomerGridMapping);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

    }
}
