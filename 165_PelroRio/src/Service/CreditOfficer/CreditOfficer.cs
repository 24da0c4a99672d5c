/*
 * Exposes credit officer operations as a service by implementing ICreditOfficer explicitly, so its
 * methods can only be reached through an interface reference. Each method passes its arguments
 * straight to the DB_CreditOfficer held by the instance and returns what comes back. The two read
 * methods turn the returned DataTable into an array of data contracts. Every failure is rethrown
 * as a FaultException that carries only the innermost exception's message.
 */
using System;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContract.CreditOfficer;
using PelroRio.Service.CreditOfficer.DB_Provider;

namespace PelroRio.Service.CreditOfficer
{
    public class CreditOfficer : ICreditOfficer
    {
        /// <summary>
        /// Created along with the service object and used by every method on it, so all calls on
        /// one instance share this provider.
        /// </summary>
        DB_CreditOfficer oDB = new DB_CreditOfficer();

        CreditOfficerDetail[] ICreditOfficer.DisplayCreditOfficer()
        {
            DataTable oDTRes = null;
            try
            {
                oDTRes = oDB.DisplayCreditOfficer();

                if (oDTRes != null)
                {
                    if (oDTRes.Rows.Count > 0)
                    {
                        // A null table and a table with no rows both give the caller null rather
                        // than an empty array, so clients must check for null before reading the
                        // result. GetComplianceException follows the same rule.
                        return oDTRes.ToList<CreditOfficerDetail>().ToArray();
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
                // GetBaseException walks down to the innermost exception. Only its message reaches
                // the client; the outer wrappers, the exception type and the stack trace are
                // dropped.
                throw new FaultException(e.GetBaseException().Message);
            }

        }

        bool ICreditOfficer.UpdateCreditOfficer(CreditOfficerDetail[] strAddQueue)
        {
            try
            {
                return oDB.UpdateCreditOfficer(strAddQueue);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        bool ICreditOfficer.InsertCreditOfficer(CreditOfficerDetail[] strAddQueue)
        {
            try
            {
                return oDB.InsertCreditOfficer(strAddQueue);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        bool ICreditOfficer.DeleteCreditOfficer(string officer_code)
        {
            try
            {
                return oDB.DeleteCreditOfficer(officer_code);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        bool ICreditOfficer.CheckOfficerCode(string OfficerID)
        {
            try
            {
                return oDB.CheckOfficerCode(OfficerID);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        ComplianceException[] ICreditOfficer.GetComplianceException(string EntityID)
        {
            DataTable oDTRes = null;
            try
            {
                oDTRes = oDB.GetComplianceException(EntityID);

                if (oDTRes != null)
                {
                    if (oDTRes.Rows.Count > 0)
                    {
                        return oDTRes.ToList<ComplianceException>().ToArray();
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
                throw new FaultException(e.GetBaseException().Message);
            }
        }
    }
}
