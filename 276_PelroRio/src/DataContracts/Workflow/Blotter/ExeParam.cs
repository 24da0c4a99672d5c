/*
 * Holds sixteen string values as a data contract with no logic. None of them sets Order, so all of
 * them travel in ordinal name order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ExeParam
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EXE_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Requires_load_Click { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaitForExeToexit { get; set; }

        /// <summary>
        /// Ordinal sorting puts the three capitalised names first, then the lowercase ones by
        /// spelling rather than by number: eight, eleven, fifth, first, fourth, nine, second,
        /// seventh, sixth, ten, third, thirteen, twelve. This is also the order they are declared
        /// in.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eight { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eleven { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fifth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string first { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fourth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nine { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string second { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string seventh { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sixth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ten { get; set; }

        /// <summary>
        /// A further member named fourteen would be placed by spelling, not at the end. It would
        /// land between first and fourth, because "fourte" sorts before "fourth".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string third { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string thirteen { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string twelve { get; set; }
    }
}
