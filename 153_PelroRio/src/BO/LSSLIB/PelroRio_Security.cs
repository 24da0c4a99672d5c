/*
 * Chooses a licensing implementation once, in the constructor, from the licensing scheme
 * configured for the login's home entity, and forwards session, named-user and license queries to
 * it. The chosen object is held in oFS and used by every method below. The catch blocks rethrow
 * without change, so exceptions from the scheme classes reach the caller as they are. Only
 * GetLicenseType and GetPurchasedLicenseCount check oFS for null.
 */
using System;

namespace PelroRio.BO.LSSLIB
{

    internal class PelroRio_Security
    {
        PelroRio_Security_BASE oFS;
        internal PelroRio_Security(int HomeEntityIDOfLogin)
        {

            try
            {
                string strLicenseScheme = LSS_PARAM.Instance().get_LicensingScheme((HomeEntityIDOfLogin));
                // Trimming and upper-casing make the match ignore case and surrounding spaces, so
                // " entity_group " selects the entity-group scheme.
                string strTemp = strLicenseScheme.Trim().ToUpper();


                switch (strTemp)
                {
                    case "DEFAULT":
                    // A blank scheme value falls back to the default implementation, the same as
                    // "DEFAULT".
                    case "":
                        {
                            oFS = new PelroRio_Security_Default(HomeEntityIDOfLogin);
                            break;
                        }

                    case "ENTITY_GROUP":
                        {
                            oFS = new PelroRio_Security_EntityGroup(HomeEntityIDOfLogin);
                            break;
                        }

                    case "EXTERNAL_USER_BASED":
                        {
                            oFS = new PelroRio_Security_By_ExternalUser(HomeEntityIDOfLogin);
                            break;
                        }

                    default:
                        {
                            // Any other value stops construction with NotSupportedException, and
                            // the message shows the normalized value.
                            throw new System.NotSupportedException("Licensing scheme value ["
                                + strLicenseScheme.Trim().ToUpper() + "] is not supported in PelroRio!");

                        }
                }
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        internal void DB_GetSessionCount(ref int nSessionCount)
        {

            try
            {
                // The count comes back through the ref parameter, not as a return value.
                oFS.DB_GetSessionCount(ref nSessionCount);

            }
            catch (System.Exception)
            {
                throw;
            }

        }

        internal bool IsSessionAvailable()
        {
            try
            {
                return oFS.IsSessionAvailable();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        internal PelroRio_NUS Named_Users_Check_Warning(PelroRio_NUS I_udtNUS, ref bool O_blnMsg, ref string O_strMsg)
        {
            try
            {
                // The ref flag and message pass straight through, so the scheme object can set a
                // warning for the caller.
                return oFS.Named_Users_Check_Warning(I_udtNUS, ref O_blnMsg, ref  O_strMsg);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        internal string GetLicenseType()
        {

            string strLicenseType;
            if (oFS != null)
            {
                strLicenseType = oFS.LicenseType;
            }
            else
            {
                // Returns an empty string when no scheme object exists.
                strLicenseType = string.Empty;
            }
            return strLicenseType;
        }

        internal string GetPurchasedLicenseCount()
        {

            string strCount = string.Empty;
            if (oFS != null)
            {
                strCount = Convert.ToString(oFS.PurchasedLicenses);
                // A purchased count of 0 is reported as "UnLimited", and any other count as
                // itself, so 25 gives "25".
                strCount = Convert.ToString(
                     Microsoft.VisualBasic.Interaction.IIf(Convert.ToInt32(strCount) == 0, "UnLimited", oFS.PurchasedLicenses));
            }
            return strCount;
        }

        internal void DB_GetActiveLoginCount(ref int nSessionCount)
        {

            try
            {
                oFS.DB_GetActiveLoginCount(ref nSessionCount);

            }
            catch (System.Exception)
            {
                throw;
            }

        }


    }

}
