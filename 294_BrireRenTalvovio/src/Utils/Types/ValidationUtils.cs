/*
 * Argument validators that return silently on valid input. Range and string checks throw
 * ArgumentOutOfRangeException with the property name as the parameter name, and the type checks
 * throw ArgumentException mentioning the property.
 */
using System;


namespace BrireRen.Talvovio.Utils.Types
{
     
    internal static class ValidationUtils 
    {
 
        public static String EMPTY_STRING = "";
        
        /// <summary>
        /// Strictly greater: with minLimit 0, the value 0 throws and 1 passes.
        /// </summary>
        public static void ValidateGreaterExclusive(int num, int minLimit, string property)
        {
            if (num <= minLimit)
            {
                throw new ArgumentOutOfRangeException(property,
                    String.Format("{0} must be > than {1}", num, minLimit));
         }
        }

        /// <summary>
        /// With minLimit 0, the value 0 passes and -1 throws.
        /// </summary>
        public static void ValidateGreaterInclusive(int num, int minLimit, string property)
        {
            if (num < minLimit)
            {
                throw new ArgumentOutOfRangeException(property,
                    String.Format("{0} must be >= than {1}", num, minLimit));
            }
        }

        /// <summary>
        /// Both bounds are excluded: with limits 0 and 10, only 1 through 9 pass.
        /// </summary>
        public static void ValidateWithinExclusive(int num, int minLimit, int maxLimit, string property)
        {
            if (num >= maxLimit || num <= minLimit)
            {
                throw new ArgumentOutOfRangeException(property,
                    String.Format("{0} must be  > than {1} and  < than {2} ", num, minLimit, maxLimit));
            }
        }

        /// <summary>
        /// Both bounds are included: with limits 0 and 10, 0 through 10 pass.
        /// </summary>
        public static void ValidateWithinInclusive(int num, int minLimit, int maxLimit, string property)
        {
            if (num > maxLimit || num < minLimit)
            {
                throw new ArgumentOutOfRangeException(property,
                    String.Format("{0} must be  >= than {1} and  <= than {2} ", num, minLimit, maxLimit));
            }
        }

        /// <summary>
        /// Rejects null and "", but a string of spaces passes.
        /// </summary>
        public static void ValidateNotEmpty(String value, string property)
        {
            if(value == null || value.Length == 0)
            {
                throw new ArgumentOutOfRangeException(property, "Value cannot be empty");
            }
        }
 
        /// <summary>
        /// A null value passes. Length counts UTF-16 chars, so with a limit of 3, "abcd" throws.
        /// </summary>
        public static void ValidateLength(String value, int limit, string property)
        {
            if(value != null && value.Length > limit)
            {
                throw new ArgumentOutOfRangeException(property, String.Format("Value exceeded max length {0}", limit));
            }
        }
 
        public static void ValidateIsType(Object value, Type t, string property)
        {
            // Tests whether the value's runtime type can be assigned to t, so a value of t or of a
            // type derived from or implementing it passes; a null value throws NullReferenceException.
            if(!t.IsAssignableFrom(value.GetType()))
            {
                throw new ArgumentException(String.Format("Value for {0} must be of type {1}", property, t));
            }
        }

        /// <summary>
        /// A null value fails, because the is test is false for null.
        /// </summary>
        public static void ValidateIsString(Object value, string property)
        {
            if(!(value is String))
            {
                throw new ArgumentException(String.Format("Value for {0} must be of type string", property));
            }
        }
    }
}
