/*
 * Serves layout data for MULFIX templates. Three readers return header, row-and-column-count and
 * field records for a Template_ID, and three writers update metadata and save layout headers. All
 * calls go to one DB_MULFIX object created with the service object, the readers map the returned
 * DataTable with ToList, and every exception is wrapped in PelroRioServiceException.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    class MULFIX : IMULFIX
    {
        /// <summary>
        /// Shared by all six methods and never replaced, so calls on one service object all use the
        /// same data-layer object.
        /// </summary>
        DB_MULFIX oDB = new DB_MULFIX();


        /// <summary>
        /// Template_ID in, mulfix_headers records out; null comes back only for a null table,
        /// because zero rows still pass the count test.
        /// </summary>
        public mulfix_headers[] Get_MULFIX_headers(string Template_ID)
        {
            Array arrGetMULFIXHeader = null;
            DataTable dtGetMULFIXHeader = new DataTable();
            try
            {
                dtGetMULFIXHeader = oDB.DB_Get_MULFIX_headers(Template_ID);
                if (dtGetMULFIXHeader != null)
                {
                    if (dtGetMULFIXHeader.Rows.Count >= 0)
                    {
                        arrGetMULFIXHeader = dtGetMULFIXHeader.ToList<mulfix_headers>().ToArray();
                        return (mulfix_headers[])arrGetMULFIXHeader;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// Same flow, reading DB_Get_MULFIX_RowsColCount and mapping rows to mulfix_rows_col.
        /// </summary>
        public mulfix_rows_col[] Get_MULFIX_RowsColCount(string Template_ID)
        {
            Array arr_MULFIX_RowsColCount = null;
            DataTable dt_MULFIX_RowsColCount = new DataTable();
            try
            {
                dt_MULFIX_RowsColCount = oDB.DB_Get_MULFIX_RowsColCount(Template_ID);
                if (dt_MULFIX_RowsColCount != null)
                {
                    if (dt_MULFIX_RowsColCount.Rows.Count >= 0)
                    {
                        arr_MULFIX_RowsColCount = dt_MULFIX_RowsColCount.ToList<mulfix_rows_col>().ToArray();
                        return (mulfix_rows_col[])arr_MULFIX_RowsColCount;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// Same flow for field records, read through DB_Get_MULFIX_Fields and mapped to
        /// mulfix_Field.
        /// </summary>
        public mulfix_Field[] Get_MULFIX_Fields(string Template_ID)
        {
            Array arr_MULFIX_Fields = null;
            DataTable dt_MULFIX_Fields = new DataTable();
            try
            {
                dt_MULFIX_Fields = oDB.DB_Get_MULFIX_Fields(Template_ID);
                if (dt_MULFIX_Fields != null)
                {
                    if (dt_MULFIX_Fields.Rows.Count >= 0)
                    {
                        arr_MULFIX_Fields = dt_MULFIX_Fields.ToList<mulfix_Field>().ToArray();
                        return (mulfix_Field[])arr_MULFIX_Fields;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// Takes only Templateid and returns DB_Update_AllNull's flag; no other value reaches the
        /// data layer.
        /// </summary>
        public bool Update_AllNull(string Templateid)
        {
            try
            {
                return oDB.DB_Update_AllNull(Templateid);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// All five values, including the row and column counts, arrive and leave as strings;
        /// nothing is parsed or range-checked here, so a non-numeric rowCnt or colCnt reaches the
        /// data layer as it is.
        /// </summary>
        public bool Update_UDF_Meta_Data(string Sequence_No, string field_Name, string TempalteID, string rowCnt, string colCnt)
        {
            try
            {
                return oDB.DB_Update_UDF_Meta_Data(Sequence_No, field_Name, TempalteID, rowCnt, colCnt);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// clmnIndex is also a string, passed through unchanged with the header text and template
        /// ID; the return value is the data layer's flag.
        /// </summary>
        public bool Save_Layout_Headers(string strHeaderText, string clmnIndex, string strTemplateId)
        {
            try
            {
                return oDB.DB_Save_Layout_Headers(strHeaderText, clmnIndex, strTemplateId);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
    }
}
