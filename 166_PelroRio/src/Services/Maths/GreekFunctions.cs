/*
 * Computes European call and put sensitivities through a Cap_Floor helper created once per
 * instance, and reads a yes/no entity setting about expiry days. Both sensitivity methods get d1
 * from d1_FX with the same six arguments and pass it to CND_original, and the put subtracts one
 * from that value.
 */
using System; using System.Collections.Generic; using System.ServiceModel; using System.Data.Odbc; using System.Data; using System.Text.RegularExpressions; using System.Windows; using System.IO; using System.IO.Compression; using System.ComponentModel; using System.Configuration; using System.Xml; using System.Xml.Serialization; using System.Xml.Schema; using PelroRio.Services.ScheduleGeneration; using System.Data.Common; using PelroRio.SVCLib.Core; using PelroRio.SVCLib.Core.LSS; using PelroRio.Services.VolQuery; using System.Security.Cryptography; using System.Security.Cryptography.X509Certificates;

namespace PelroRio.Services.Maths
{
    class GreekFunctions
    {
        /// <summary>
        /// Used by both sensitivity methods and set in the constructor, so it is not null after
        /// construction.
        /// </summary>
        private Cap_Floor objcap_floor;
        public GreekFunctions()
        {
            objcap_floor = new Cap_Floor();
        }
        public bool UseOnlyExpiryDaysInVolDeltaPremiumCalculations()
        {
            string strValue = "";
            bool bFlag = false;
            strValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseOnlyExpiryDaysInVolDeltaPremiumCalculations", 0, "");
            // Matches only Y or YES, ignoring case, so any other value, including an empty
            // setting, gives false.
            if (String.Compare(strValue, "Y", true) == 0 || String.Compare(strValue, "YES", true) == 0)
            { bFlag = true; }
            else
            { bFlag = false; }

            return bFlag;
        }

        public double GD_S_EURC_F(double S, double X, double r, double q, double v, double T)
        {
            double result;

            double d1 = objcap_floor.d1_FX(S, X, r, q, v, T);

            result = objcap_floor.CND_original(d1);
            return result;
        }

        public double GD_S_EURP_F(double S, double X, double r, double q, double v, double T)
        {
            double result = 0;
            double d1 = objcap_floor.d1_FX(S, X, r, q, v, T);

            // The put value is the call value minus one, so 0.6 becomes -0.4.
            result = objcap_floor.CND_original(d1) - 1;
            return result;
        }
    }
}
