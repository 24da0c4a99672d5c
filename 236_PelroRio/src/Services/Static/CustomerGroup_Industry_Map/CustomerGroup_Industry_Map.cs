/*
 * Exposes customer-group and industry mapping operations as an explicit interface implementation,
 * passing every call to one CustomerGroup_Industry data provider created in the constructor. The
 * three lookups turn the provider's DataTable into an array of contract objects. They return null
 * when the table is null or has no rows, so callers must test for null rather than for an empty
 * array. Insert and delete pass the request arrays straight through and return the provider's
 * flag, and provider exceptions are rethrown to the caller.
 */
using PelroRio.DataContracts.Static.CustomerGroup_Industry_Map;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.CustomerGroup_Industry_Map.DB_Provider;
using System;
using System.Data;

namespace PelroRio.Services.Static.CustomerGroup_Industry_Map
{
    public class CustomerGroup_Industry_Map : ICustomerGroup_Industry_Map
    {
        /// <summary>
        /// Single provider reused by every call on this service object; the provider opens its own
        /// accessor inside each of its methods.
        /// </summary>
        private CustomerGroup_Industry oDB;

        public CustomerGroup_Industry_Map()
        {
            this.oDB = new CustomerGroup_Industry();
        }

        /// <summary>
        /// Lists customer segments whose Group_Name contains CustGrp_Code; a null code returns
        /// every segment, because the provider then adds no WHERE clause.
        /// </summary>
        CustGroupDetails[] ICustomerGroup_Industry_Map.Get_CustGroupDetails(string CustGrp_Code)
        {
            DataTable DTO_CustGroup = null;
            try
            {
                DTO_CustGroup = this.oDB.DB_Get_CustGroupDetails(CustGrp_Code);
                if ((DTO_CustGroup != null))
                {
                    if (DTO_CustGroup.Rows.Count > 0)
                    {
                        // Rows are mapped to CustGroupDetails by the ToList extension and then
                        // copied into an array.
                        return DTO_CustGroup.ToList<CustGroupDetails>().ToArray();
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
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns the entity's industries that are not yet actively mapped to Group_id, narrowed
        /// by strCustgrp in the columns that strFndCrt selects.
        /// </summary>
        IndustryDetails[] ICustomerGroup_Industry_Map.Get_IndustryDetails(int I_strEntityID, string Group_id, string strCustgrp, string strFndCrt)
        {
            DataTable DTO_CustGroup = null;

            try
            {
                DTO_CustGroup = this.oDB.DB_Get_IndustryDetails(I_strEntityID, Group_id, strCustgrp, strFndCrt);
                if ((DTO_CustGroup != null))
                {
                    if (DTO_CustGroup.Rows.Count > 0)
                    {
                        return DTO_CustGroup.ToList<IndustryDetails>().ToArray();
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
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns active mappings joined to their industry descriptions, with the same strCustgrp
        /// and strFndCrt filtering as Get_IndustryDetails.
        /// </summary>
        IndustryDetails[] ICustomerGroup_Industry_Map.Get_MappedIndustryDetails(string Group_id, string strCustgrp, string strFndCrt)
        {
            DataTable DTO_CustGroup = null;

            try
            {
                DTO_CustGroup = this.oDB.DB_Get_MappedIndustryDetails(Group_id, strCustgrp, strFndCrt);
                if ((DTO_CustGroup != null))
                {
                    if (DTO_CustGroup.Rows.Count > 0)
                    {
                        return DTO_CustGroup.ToList<IndustryDetails>().ToArray();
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
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// The flag comes from the provider's last processed element, so true does not mean every
        /// element was inserted.
        /// </summary>
        bool ICustomerGroup_Industry_Map.Insert_CustGroup_Industry_Map(saveIndustry[] saveIndustry)
        {
            try
            {
                return this.oDB.DB_Insert_CustGroup_Industry_Map(saveIndustry);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Deactivation is a flag update in the provider, and the result again reflects only the
        /// last element.
        /// </summary>
        bool ICustomerGroup_Industry_Map.Delete_CustGroup_Industry_Map(deleteIndustry[] deleteIndustry)
        {
            try
            {
                return this.oDB.DB_Delete_CustGroup_Industry_Map(deleteIndustry);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
