/*
 * Declares the login-session contract: authenticating a logon request, logging out, counting
 * sessions for a home entity, and two display switches.
 */
using System;
using PelroRio.DataContracts.LSS;

namespace PelroRio.BO.LSS
{
    interface IFinIQIDManagement
    {
        //Core functions
        PelroRioLogonResponse PerformAuthentication(PelroRioLogonRequest AuthRequest);

        Int32 GetSessionCount(Int32 HomeEntityID);
        bool DisplaySessionCount();
        bool DisplayLoginDetails();
        PelroRioLogoutResponse PerformLogout(PelroRioLogoutRequest AuthRequest);
    }
}
