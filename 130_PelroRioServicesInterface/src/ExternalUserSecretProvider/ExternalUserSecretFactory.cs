using System;

namespace PelroRio.ExternalUserSecretProvider
{
    /// <summary>
    /// Finds the external credential provider named by a password source setting.
    /// </summary>
    public static class ExternalUserSecretFactory
    {
        /// <summary>
        /// The provider of the source: the class of that (assembly-qualified) name, made with its constructor of no
        /// arguments; null when no such provider is found.
        /// </summary>
        public static IExternalCredentialProvider Provider(string source)
        {
            Type type = Type.GetType(source, false, true);
            if (type == null || !typeof(IExternalCredentialProvider).IsAssignableFrom(type))
            {
                return null;
            }
            return (IExternalCredentialProvider)Activator.CreateInstance(type);
        }
    }
}
