/*
 * Groups the enumerations nested in Core_Const: a process status with explicit values 1 and 0,
 * date format keys, an application mode and a schema action.
 */
namespace PelroRio.NDLib.Core.Com
{
    public class Core_Const
    {
        public Core_Const()
        {
        }

        public enum ProcessStatus
        {
            PS_Successful = 1,
            PS_Unsuccessful = 0
        }

        public enum PelroRioDateFormats
        {
            dd_MMM_YYYY,
            dd_MM_YYYY,
            dd_MMM_yyyy_24H_mm_ss_tt,
            dd_MMM_yyyy_24H_mm_ss_fff,
            dd_MMM_yyyy_24H_mm_ss_fff_tt,
            dd_MMM_yyyy_12H_mm_ss_tt,
            dd_MMM_yyyy_12H_mm_ss_fff,
            dd_MMM_yyyy_12H_mm_ss_fff_tt
        }

        public enum PelroRioApplicationMode
        {
            GUI,
            NonGUI
        }

        public enum MissingSchemaAction
        {
            /// <summary>
            /// Numbering starts at 1, so Ignore is 2 and RaiseError is 3; no member has the value
            /// 0.
            /// </summary>
            Add = 1,
            Ignore,
            RaiseError
        }
    }

}
