/*
 * Declares the licence-side types: role values, named-user check outcomes, and a processor that
 * reports session availability and runs the named-user warning check.
 */
using PelroRio.BO.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Runtime.InteropServices;
using System.Transactions;

namespace PelroRio.BO.LSSLIB
{
    // System Licence Management

    enum PelroRioRoles
    {
        None,
        /// <summary>
        /// Role values are distinct powers of two, so several roles fit in one integer; for
        /// example, SysAdm and SupAdm together give 9.
        /// </summary>
        SysAdm = 1,
        SysAut = 2,
        SysReg = 4,
        SupAdm = 8,
        SupAut = 16,
        EntAdm = 32,
        EntAut = 64,
        Application = 128
    }

    // Named User Processor --------------------------
    enum PelroRio_NUS
    {
        NUS_Warning,
        NUS_Stop,
        NUS_Nothing
    }

    interface IPelroRioLicenseProcessor
    {
        bool IsSessionAvailable();
        PelroRio_NUS Named_Users_Check_Warning(PelroRio_NUS I_udtNUS, ref bool O_blnMsg, [Optional, DefaultParameterValue("")] ref string O_strMsg);
    }
}
