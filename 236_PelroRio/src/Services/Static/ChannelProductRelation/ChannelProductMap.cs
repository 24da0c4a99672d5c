/*
 * Serves the IChannelProductMap operations by handing each call to one DB_ChannelProductRel
 * instance and reshaping what it returns. Lookup and grid reads come back as DataTables, which are
 * converted through the ToList extension into DataValue or ChannelProductColumns arrays. A null
 * table, or one with no rows, becomes null rather than an empty array, so callers must test for
 * null. Insert, update, delete and activation calls pass the data layer's boolean straight
 * through. Exceptions from the data layer are caught and thrown again without wrapping.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.Static;
using PelroRio.DataContracts.Static.ChannelProductRelation;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.Services.Static.ChannelProductRelation.DB_Provider;
namespace PelroRio.Services.Static.ChannelProductRelation
{
    /// <summary>
    /// The interface members are implemented explicitly, so they can be called only through an
    /// IChannelProductMap reference, not through a ChannelProductMap variable.
    /// </summary>
    public class ChannelProductMap : IChannelProductMap
    {
        /// <summary>
        /// Created once in the constructor and used by every member, so calls on the same service
        /// instance share this object and its SQL and oConn fields.
        /// </summary>
        DB_ChannelProductRel oDB;

        public ChannelProductMap()
        {
            oDB = new DB_ChannelProductRel();

        }

        /// <summary>
        /// Returns the channel acronyms as DataValue items. Null means the query produced no table
        /// or no rows.
        /// </summary>
        DataValue[] IChannelProductMap.DB_GetChannelAcrynm()
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_GetChannelAcrynm();
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<DataValue>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the product names from the Product lookup rows, with the same null result when
        /// nothing is found.
        /// </summary>
        DataValue[] IChannelProductMap.DB_Getproduct()
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_Getproduct();
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<DataValue>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Product is passed through unchanged. The data layer filters on it only when it is
        /// non-empty and reads its Length first, so a null Product ends in an exception that is
        /// rethrown here.
        /// </summary>
        DataValue[] IChannelProductMap.DB_Getsubproduct(string Product)
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_Getsubproduct(Product);
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<DataValue>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An acronym comes back only when both Product and Subproduct match a Sub_product lookup
        /// row; otherwise the result is null.
        /// </summary>
        DataValue[] IChannelProductMap.DB_Getproductacrynm(string Product, string Subproduct)
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_Getproductacrynm(Product, Subproduct);
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<DataValue>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True means the insert ran and was committed; false means ExecuteSQL reported failure and
        /// the transaction was rolled back.
        /// </summary>
        bool IChannelProductMap.DB_insertrecord(ChannelProductColumns ChannelProduct)
        {
            try
            {
                return oDB.DB_insertrecord(ChannelProduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the relation row and its login mapping rows in one transaction. The result is
        /// true only when both statements succeed.
        /// </summary>
        bool IChannelProductMap.DB_updaterecord(ChannelProductColumns ChannelProduct)
        {
            try
            {
                return oDB.DB_updaterecord(ChannelProduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rows come back with the highest Code first and are mapped onto ChannelProductColumns. An
        /// empty table yields null rather than an empty grid.
        /// </summary>
        ChannelProductColumns[] IChannelProductMap.DB_fillgrid()
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_fillgrid();
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<ChannelProductColumns>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Any login mapping rows for Code are deleted before the relation row. The result reflects
        /// only the relation row delete.
        /// </summary>
        bool IChannelProductMap.DB_delete(string Code)
        {
            try
            {
                return oDB.DB_delete(Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When Check is 1 the active flag must match as well; any other value ignores it. A
        /// non-null result means at least one row with the same values already exists.
        /// </summary>
        ChannelProductColumns[] IChannelProductMap.DB_duplicheck(ChannelProductColumns ChannelProduct, int Check)
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_duplicheck(ChannelProduct, Check);
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<ChannelProductColumns>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the row through the same duplicate check and sets its active flag. False covers
        /// both "no matching row" and "update failed".
        /// </summary>
        bool IChannelProductMap.DB_updateactive(ChannelProductColumns ChannelProduct, int Check)
        {
            try
            {
                return oDB.DB_updateactive(ChannelProduct, Check);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// An empty Side returns every purpose code with Allow_FWC_YN set to Y. A non-empty Side
        /// narrows this to rows for that side plus rows marked BS.
        /// </summary>
        DataValue[] IChannelProductMap.DB_Getpurposecode(string Side)
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_Getpurposecode(Side);
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<DataValue>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the rows whose code equals strcode, still as an array, or null when none has
        /// that code.
        /// </summary>
        ChannelProductColumns[] IChannelProductMap.DB_fillgrid_edit(string strcode)
        {
            DataTable oDt = null;
            try
            {
                oDt = oDB.DB_fillgrid_edit(strcode);
                if (oDt != null)
                {
                    if (oDt.Rows.Count > 0)
                    {
                        return oDt.ToList<ChannelProductColumns>().ToArray();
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
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
