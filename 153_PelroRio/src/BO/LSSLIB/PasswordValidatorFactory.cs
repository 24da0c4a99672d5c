/*
 * Picks the password validator to use from the configured PasswordValidationMethod in LSS_PARAM.
 * The DYNAMIC and STATIC validators are built from the application password policy, and every
 * other policy value gets a PelroRioPasswordValidator.
 */
using PelroRio.DataContracts.Enums.LSS;

namespace PelroRio.BO.LSSLIB
{
    internal class PasswordValidatorFactory
    {
        public PasswordValidatorFactory()
        {
        }

        internal static IPelroRioPasswordValidator Create()
        {
            IPelroRioPasswordValidator result;
            switch (LSS_PARAM.Instance().PasswordValidationMethod)
            {
                case LSSPasswordValidationPolicy.PELRORIO:
                    result = new PelroRioPasswordValidator();
                    break;

                case LSSPasswordValidationPolicy.DYNAMIC:
                    result = new DynamicPasswordValidator
                             (LSS_PARAM.Instance().LSSApplicationPasswordPolicy);
                    break;
                case LSSPasswordValidationPolicy.STATIC:
                    result = new StaticPasswordValidator
                             (LSS_PARAM.Instance().LSSApplicationPasswordPolicy);
                    break;
                // Any policy value not handled above, including ones added to the enum later,
                // falls back to the built-in rules rather than failing.
                default:
                    result = new PelroRioPasswordValidator();
                    break;
            }

            return result;
        }
    }
}
