/*
 * Groups ten long counters as public fields of a value type; assigning the struct copies all ten,
 * and a default instance starts with every counter at zero.
 */
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    public struct udt_AHName_Update_Count
    {
        public long O_cntCustomer;
        public long O_cntDeals;
        public long O_cntFR;
        public long O_cntNOC;
        public long O_cntNOR;
        public long O_cntNA;
        public long O_intTemp;
        public long O_cntCGroup;
        public long O_cntCR;
        public long O_cntDcdDeals;
    }
}
