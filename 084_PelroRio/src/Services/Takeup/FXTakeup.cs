/*
 * Exposes the takeup operations of IFXTakeup as a service layer over one DB_Provider.Takeup
 * object, passing each call's arguments to the matching provider method. Methods that get a
 * DataTable turn its rows into a typed array with the ToList<T> extension. They return null, not
 * an empty array, when the table is null or has no rows. Methods that get a bool, int, string or
 * response object return it unchanged. Every method catches any exception and rethrows it as a
 * FaultException that carries only the message of the innermost exception.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.TakeUp.DataContract;
using System.ServiceModel;


namespace PelroRio.Services.Takeup
{
    /// <summary>
    /// Every member is an explicit implementation of IFXTakeup, so callers can reach these methods
    /// only through an IFXTakeup reference, such as the service contract, and never through a
    /// FXTakeup variable.
    /// </summary>
    public class FXTakeup : IFXTakeup   
    {
        /// <summary>
        /// The single data-access object that every method uses. It is set once in the constructor
        /// and never replaced, so all calls on one service instance share it.
        /// </summary>
        DB_Provider.Takeup oDBTakeup;


        public FXTakeup()
        {
            oDBTakeup = new DB_Provider.Takeup();
        }

        /// <summary>
        /// Method to Get Single Takeup Schedule Details
        /// </summary>
        SingleTakeupSchedule[] IFXTakeup.GetSingleTakeupSchedule(string DealNo)
        {
            // The deal number is passed to the provider unchanged, with no trimming or null check
            // here.
            DataTable dt = null;
            try
            {
                dt = oDBTakeup.GetSingleTakeupSchedule(DealNo);

                // A null table and a table with zero rows give the same null result, so callers
                // must test for null rather than for an empty array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // ToList<T> maps the table's rows to SingleTakeupSchedule objects, and
                        // ToArray copies them into the array type the contract returns.
                        return dt.ToList<SingleTakeupSchedule>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;

            }
            catch (Exception e)
            {
                // GetBaseException walks InnerException to the innermost error. Only that error's
                // message reaches the client as the fault reason, so its type and stack trace are
                // dropped. A wrapped database error, for example, arrives as its own text rather
                // than as the wrapper's.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // This clears only the local reference. The array, if any, has already been built
                // and is returned as usual.
                dt = null;
            }
        }

        /// <summary>
        /// Follows the same steps as the schedule lookup but maps rows to TakeupDealDetails, so an
        /// unknown DealNo also gives null.
        /// </summary>
        TakeupDealDetails[] IFXTakeup.GetDealDetailsForTakeup(string DealNo)
        {
            DataTable dt = null;
            try
            {
                dt = oDBTakeup.GetDealDetailsForTakeup(DealNo);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<TakeupDealDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }
        }

        /// <summary>
        /// The provider's bool comes back as is, so a false result is an ordinary false for the
        /// caller. Only an exception becomes a fault.
        /// </summary>
        bool IFXTakeup.Save_FXFlexiFWDTakeup(UpdateTakeUpReq TakeupDetailsReq)
        {
            try
            {
                return oDBTakeup.DB_Save_FXFlexiFWDTakeup(TakeupDetailsReq);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps history rows for one deal to TakeupHistoryDetails, with null for no rows.
        /// </summary>
        TakeupHistoryDetails[] IFXTakeup.GetSingleTakeupHistory(string DealNo)
        {
            DataTable dt = null;
            try
            {
                dt = oDBTakeup.GetSingleTakeupHistory(DealNo);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<TakeupHistoryDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }
        }

        PelroRio.Services.TakeUp.DataContract.TakeupPurpose[] IFXTakeup.GetTkupPurposeBy_DealDirOrPurposeCode(string Purpose_Code, string Deal_Dir)
        {
            DataTable dt = null;
            try
            {
                // Purpose_Code and Deal_Dir are forwarded in that order, with no check that either
                // has a value.
                dt = oDBTakeup.DB_GetTkupPurposeBy_DealDirOrPurposeCode(Purpose_Code, Deal_Dir);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.Services.TakeUp.DataContract.TakeupPurpose>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }
        }

        TakeupPurpose[] IFXTakeup.GetTkupPurposeByDealDirAndLogin(string DealDir, string LoginID, string UserGroup)
        {
            DataTable dt = null;
            try
            {
                // LoginID and UserGroup go to the provider together with DealDir, so the purposes
                // returned depend on the user as well as the direction.
                dt = oDBTakeup.DB_GetTakeuppurposeBydealDirAndUser(DealDir, LoginID, UserGroup);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<TakeupPurpose>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }

        }
        /// <summary>
        /// Because the method can only be called through IFXTakeup, the default value that callers
        /// get for Mode is the one declared on the interface, not the one written here.
        /// </summary>
        bool IFXTakeup.Release_Credit_Limit(string Deal_no, string TakeupAmt, string L_ID, string Mode="")
        {
            try
            {
                // TakeupAmt stays a string here. Any parsing or range check of the amount happens,
                // if at all, in the provider.
                return oDBTakeup.DB_Release_Credit_Limit(Deal_no, TakeupAmt, L_ID, Mode);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }

        string IFXTakeup.Get_SubDealNo(string TkupDate, string DFD_DealNo)
        {
            try
            {

                // The sub-deal number string comes back unchanged, including null or empty if that
                // is what the provider returns.
                return oDBTakeup.DB_Get_SubDealNo(TkupDate, DFD_DealNo);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }

        OutstandingForwardContractsResp_ForSingleTakeup[] IFXTakeup.GetOutstandingForwardContracts_ForSingleTakeup(OutstandingForwardContractsReq OutstandingForwardContractsReq)
        {
            DataTable dt = null;
            try
            {
                // Both the single-takeup and the general outstanding-contract lookups take the
                // same request type, but they call different provider methods and map to different
                // response row types.
                dt = oDBTakeup.DB_GetOutstandingForwardContracts_ForSingleTakeup(OutstandingForwardContractsReq);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<OutstandingForwardContractsResp_ForSingleTakeup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }

        }

        OutstandingForwardContractsResp[] IFXTakeup.GetOutstandingForwardContracts(OutstandingForwardContractsReq OutstandingForwardContractsReq)
        {
            DataTable dt = null;
            try
            {
                dt = oDBTakeup.DB_GetOutstandingForwardContracts(OutstandingForwardContractsReq);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<OutstandingForwardContractsResp>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }

        }

        OutstandingForwardContractsResp[] IFXTakeup.GetOutstandingForwardContracts_Viewer(OutstandingForwardContractsReq OutstandingForwardContractsReq, int PageSize, int PageNumber)
        {
            DataTable dt = null;
            try
            {
                // PageSize and PageNumber are forwarded without validation, so zero or negative
                // values reach the provider as given.
                dt = oDBTakeup.DB_GetOutstandingForwardContracts_Viewer(OutstandingForwardContractsReq, PageSize, PageNumber);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<OutstandingForwardContractsResp>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }

        }

        int IFXTakeup.Get_TakeupCountForParentDeal(string dealno)
        {
            try
            {
                // The provider's count is returned directly. No rows is whatever int the provider
                // gives, not null.
                return oDBTakeup.DB_GetTakeupCount(dealno);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }

        string IFXTakeup.Get_SchemaID(string TemplateID)
        {
            try
            {
                // Returns the schema id string for the template exactly as the provider gives it.
                return oDBTakeup.DB_Get_SchemaID(TemplateID);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }
        SrNoForWorkflow[] IFXTakeup.GenerateSrNoForWorkflow(string TemplateID, string sr_no)
        {
            DataTable dt = null;
            try
            {
                // The provider method named DB_GetNewSrNo supplies the rows, and each row becomes
                // one SrNoForWorkflow.
                dt = oDBTakeup.DB_GetNewSrNo(TemplateID, sr_no);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<SrNoForWorkflow>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                dt = null;
            }

        }
        BookDetail[] IFXTakeup.GetBookDetailsfromEntityID(long EntityID)
        {
            DataTable oDataTable = null;

            try
            {
                // EntityID is a long here and is passed unchanged. Rows map to BookDetail, with
                // null when there are none.
                oDataTable = oDBTakeup.GetBookDetailsfromEntityID(EntityID);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<BookDetail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oDataTable = null;
            }
        }
        UDFScheme[] IFXTakeup.Get_UDFSchemeName(string productCode)
        {
            DataTable oDataTable = null;

            try
            {
                // Scheme rows for the product code map to UDFScheme.
                oDataTable = oDBTakeup.DB_Get_UDFSchemeName(productCode);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<UDFScheme>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oDataTable = null;
            }

        }
        UDFTemplates[] IFXTakeup.Get_UDFTemplates(string Scheme_Code)
        {
            DataTable oDataTable = null;

            try
            {
                // This and the workflow variant below map to the same UDFTemplates type. The
                // workflow variant also sends LoginID to a different provider method.
                oDataTable = oDBTakeup.DB_Get_UDFTemplates(Scheme_Code);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<UDFTemplates>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oDataTable = null;
            }

        }
        UDFTemplates[] IFXTakeup.Get_UDFTemplatesForWorkFlow(string Scheme_Code, string LoginID)
        {
            DataTable oDataTable = null;

            try
            {
                oDataTable = oDBTakeup.DB_Get_UDFTemplatesForWorkflow(Scheme_Code,LoginID);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<UDFTemplates>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oDataTable = null;
            }

        }

        bool IFXTakeup.Release_Regulatory_Limit(ReleaseRegulatoryLimit_Req ReleaseRegulatoryLimit_Req)
        {
            try
            {
                // The request object is forwarded whole, and its bool result is returned as is.
                return oDBTakeup.DB_Release_Regulatory_Limit(ReleaseRegulatoryLimit_Req);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        } 

        UpdateSwapFlagResp IFXTakeup.USP_Update_SwapFlag(UpdateSwapFlagReq UpdateSwapFlagReq)
        {
            try
            {
                // The response object is returned unchanged, including null if the provider
                // returns null.
                return oDBTakeup.DB_USP_Update_SwapFlag(UpdateSwapFlagReq);
            }
            catch (Exception de)
            {
                throw new FaultException(de.GetBaseException().Message);
            }
        }
    }
 }
