/*
 * Declares an empty type that holds no data and has no members.
 */
namespace PelroRio.Service.LogoutCapture.DataContract
{
    class DC_LogoutCapture
    {

    }
    }
