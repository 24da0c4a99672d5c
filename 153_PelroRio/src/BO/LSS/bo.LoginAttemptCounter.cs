/*
 * Keeps one process-wide count of consecutive login attempts made with the same login ID. A lazily
 * created single instance returned by Instance holds both fields. RegisterAttempt restarts the
 * count at 1 whenever a different ID arrives. LoginAttemptCount reads the count.
 */
using System;

namespace PelroRio.BO.LSS
{
    internal class LoginAttemptCounter
    {
        private int attemptCount;
        private string PreviousLoginID;

        private LoginAttemptCounter()
        {
            attemptCount = 0;
            PreviousLoginID = string.Empty;
        }
        internal static LoginAttemptCounter Instance()
        {
            try
            {
                // The instance is created on the first call and then shared by every later caller.
                if (_instance == null) _instance = new LoginAttemptCounter();
                return _instance;
            }
            catch (Exception)
            {
                throw;
            }
        }
        internal void RegisterAttempt(string LoginID)
        {

            try
            {
                // The comparison ignores case, so "Bob", "bob", "Ann" produce counts of 1, 2 and
                // 1.
                if (string.Compare(PreviousLoginID, LoginID, true) == 0)
                {
                    // checked arithmetic makes the count throw OverflowException instead of
                    // wrapping once it passes int.MaxValue.
                    this.attemptCount = checked(this.attemptCount + 1);
                }
                else
                {
                    this.attemptCount = 1;
                    PreviousLoginID = LoginID;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        internal int LoginAttemptCount
        {
            get
            {
                return attemptCount;
            }
        }

        private static LoginAttemptCounter _instance;
    }
}
