/*
 * Hands out IFINIQDBAccess instances per DBN, defaulting to CommonDBName, and an IFinIQDBSupport
 * that only builds SQL text. UsePelroRioAltAsDBUser is settable state on the factory that callers
 * can change between accessor requests.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public interface IFinIQDBFactory
    {
        bool UsePelroRioAltAsDBUser { get; set; }
        string FinIQDBUser { get; }

        IFINIQDBAccess GetAccessor(DBN DBName = DBN.CommonDBName);
        IFINIQDBAccess PelroRioAlt_Accessor(DBN DBName = DBN.CommonDBName);
        IFINIQDBAccess PelroRioAlt_Accessor(string PelroRioAltDBUserPassword, DBN DBName = DBN.CommonDBName);
        string GetExternalPelroRioAltPassword();
        IFINIQDBAccess PelroRioLogin_Accessor(string PelroRioLoginDBUserPassword = "");
        IFINIQDBAccess MARSAccessor(DBN DBName = DBN.CommonDBName);

        IFinIQDBSupport NoNDatabaseAccessor();
        string GetDBName(DBN eDBN);

    }
}
