using System;

namespace System.Rest
{
    // Marks a service contract as open to REST callers from the origins it names ("*": any); ISetupWorkflow carries it.
    // The attribute's library is not in the code; the host hosts the contract as its operations say.
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class RestServiceAttribute : Attribute
    {
        public RestServiceAttribute(string origins)
        {
            Origins = origins;
        }

        public string Origins { get; private set; }
    }
}
