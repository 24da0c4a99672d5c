/*
 * Bundles an InterfaceParams with a Logger, both held as private properties.
 */
using PelroRio.Services.Interface.DataContracts;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.InterfaceCaller
{
    class Parameters
    {
        /// <summary>
        /// Without an access modifier, these properties are private to this class.
        /// </summary>
        InterfaceParams param { get; set; }
        Logger log { get; set; }

        public Parameters() { }
    }
}
