/*
 * Supplies the parameterless constructor for the partial data-layer class; its body is empty.
 */
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        #region Constructor
        public DB_WhatIiSimulator()
        {
        }
        #endregion
      
    }
}
