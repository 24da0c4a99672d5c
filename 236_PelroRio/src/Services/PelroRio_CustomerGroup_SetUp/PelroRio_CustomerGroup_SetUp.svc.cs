/*
 * Exposes customer-group operations as a WCF service by forwarding each call to one
 * DB_PelroRio_Customer_Group instance held in a field and reshaping its result. The three table
 * reads map the returned DataTable to data-contract arrays and return null when no table comes
 * back; two of them also return null for an empty table. The yes/no checks, the count and the
 * column list pass the data-layer answer straight through. Every method catches any exception and
 * rethrows it as a FaultException that carries only the innermost exception's message.
 */
namespace PelroRio.Services.PelroRio_CustomerGroup_SetUp
{
    using PelroRio.DataContracts.PelroRio_Customer_Group;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.DB_Provider.DB_PelroRio_Customer_Group;
    using System;
    using System.Collections;
    using System.Data;
    using System.ServiceModel;

    public class PelroRio_CustomerGroup_SetUp : IPelroRio_CustomerGroup_SetUp
    {
        /// <summary>
        /// Single data-access object created with the service object and used by every method
        /// below; no method replaces it, so the same instance serves all calls made on this service
        /// object.
        /// </summary>
        DB_PelroRio_Customer_Group oDB_PelroRio_Customer_Group = new DB_PelroRio_Customer_Group();

        /// <summary>
        /// Returns the rows for one group. The data layer receives the segment fields, the group
        /// value and the entity id (0 when the caller omits it), and the table it returns is mapped
        /// to CustomerSegment_Parameter objects.
        /// </summary>
        public CustomerSegment_Parameter[] Get_CustomerGroup_Data(Customer_Segment_Fields I_Customer_Segment_Fields, string sGroup, long I_EntityId = 0)
        {
            DataTable dt = null;
            try
            {
                dt = oDB_PelroRio_Customer_Group.DB_Get_Group_Info(I_Customer_Segment_Fields, sGroup, I_EntityId);
                if (dt != null)
                {
                    // A missing table and an empty table both give null, so callers must
                    // null-check rather than expect an empty array.
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CustomerSegment_Parameter>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                // GetBaseException follows InnerException down to the innermost error, so a
                // wrapped database error reaches the client as its own message; only that message
                // text crosses the service boundary.
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public CustomerSegment_Parameter[] Get_All_CustomerGroup_Data(Customer_Segment_Fields I_Customer_Segment_Fields, string strMode, long I_EntityId = 0)
        {
            DataTable dt = null;
            try
            {
                dt = oDB_PelroRio_Customer_Group.DB_Get_All_Groups_Info(I_Customer_Segment_Fields, strMode, I_EntityId);
                // Unlike the single-group read, there is no row-count check here, so an empty
                // table is still handed to ToList instead of producing null.
                if (dt != null)
                {

                    return dt.ToList<CustomerSegment_Parameter>().ToArray();

                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public DC_CustomerGroupName[] CustomerGroupName(long I_EntityId = 0)
        {
            DataTable dt = null;
            try
            {
                dt = oDB_PelroRio_Customer_Group.DB_Get_CustomerGroupName(I_EntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DC_CustomerGroupName>().ToArray();
                    }
                    else return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public Boolean Insert_Update_Delete_Customer_Segment(Customer_Segment_Fields I_Customer_Segment_Fields, PelroRio_Enum.InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId = 0, Boolean bRemMap = false)
        {
            try
            {
                // The if/else only echoes the data-layer result. I_Option selects the operation,
                // and bRemMap (false by default) is forwarded unchanged.
                if (oDB_PelroRio_Customer_Group.DB_Insert_Update_Delete_Customer_Segment(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap))
                {

                    return true;
                }
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public ArrayList Get_CustomerGroup_BookList(string TableName)
        {
            try
            {
                // The list comes from the data layer's column-name lookup for TableName and is
                // returned as an untyped ArrayList, so callers must cast its items.
                return oDB_PelroRio_Customer_Group.DB_Get_Column_Names_List(TableName);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All three arguments default to empty strings. EntityID is a string here, although the
        /// reads above take a long entity id.
        /// </summary>
        public Boolean Is_Duplicate_GroupName_Exist(string GroupName = "", string EnableCustomerGroupMakerChecker = "", string EntityID = "")
        {
            try
            {
                if (oDB_PelroRio_Customer_Group.Is_Duplicate_GroupName_Exist(GroupName, EnableCustomerGroupMakerChecker, EntityID))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No entity id is passed here, unlike the name check, so this layer does not narrow the
        /// code check by entity.
        /// </summary>
        public Boolean Is_Duplicate_GroupCode_Exist(string GroupCode = "", string EnableCustomerGroupMakerChecker = "")
        {
            try
            {
                if (oDB_PelroRio_Customer_Group.Is_Duplicate_GroupCode_Exist(GroupCode, EnableCustomerGroupMakerChecker))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public bool Is_CustomerGroup_Mapping_Exists(string CustomerGroupName, Boolean I_blnAccessType)
        {
            try
            {
                if (oDB_PelroRio_Customer_Group.Is_CustomerGroup_Mapping_Exists(CustomerGroupName, I_blnAccessType))
                    return true;
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Takes the same two arguments as Is_CustomerGroup_Mapping_Exists but returns the data
        /// layer's count instead of a flag.
        /// </summary>
        public int GetCustomerGroupMappingCount(string CustomerGroupName, Boolean I_blnAccessType)
        {
            try
            {
                return oDB_PelroRio_Customer_Group.GetCustomerGroupMappingCount(CustomerGroupName, I_blnAccessType);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        public Boolean VerifyRequest(string Group_Id, string strUser)
        {
            try
            {
                return oDB_PelroRio_Customer_Group.VerifyRequest(Group_Id, strUser);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same parameters and result handling as Insert_Update_Delete_Customer_Segment, but routed
        /// to the data layer's _SYVORIX method, so callers choose the path by which service method
        /// they call.
        /// </summary>
        public Boolean Insert_Update_Delete_Customer_Segment_SYVORIX(Customer_Segment_Fields I_Customer_Segment_Fields, PelroRio_Enum.InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId = 0, Boolean bRemMap = false)
        {
            try
            {
                if (oDB_PelroRio_Customer_Group.DB_Insert_Update_Delete_Customer_Segment_SYVORIX(I_Customer_Segment_Fields, I_Option, I_UdtCustSeg, strMode, I_EntityId, bRemMap))
                {

                    return true;
                }
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

    }
}
