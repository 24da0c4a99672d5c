/*
 * Taken by BeginTransaction and CommitTransaction; members hold implicit values 0, 1, 2.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public enum OnErrorAction
    { 
        Commit,
        RollBack,
        DoNothing
    }
}
