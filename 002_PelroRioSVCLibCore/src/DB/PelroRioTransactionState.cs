/*
 * Transaction lifecycle and failure states; None is 7, not the zero default.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public enum PelroRioTransactionState
    { 
        Begin =0,	RolledBack =1,	Commited =2,	InTransaction =3,	
        BeginFailed =4,	CommitFailed =5,	RollBackFailed =6,	
        None = 7
    }
}
