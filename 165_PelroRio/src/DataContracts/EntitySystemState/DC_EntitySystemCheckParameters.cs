/*
 * Groups six string values (a product code, an entity id, an object code and three general
 * strings) into one serializable object that performs no processing.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is Entity_Id, Misc1, Misc2, Misc3, Object_Code,
    /// Product_Code.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_EntitySystemCheckParameters : object
    {
        
        private string Product_CodeField;
        
        /// <summary>
        /// Entity_Id is text here, while EntitySystemStateLogData holds Entity_Id as a long. Moving
        /// a value between the two needs a numeric parse, which fails on non-numeric text.
        /// </summary>
        private string Entity_IdField;
        
        private string Object_CodeField;
        
        /// <summary>
        /// Misc1 to Misc3 have no fixed meaning in this class. Whatever string is set is serialized
        /// unchanged, and a null one is written as a nil element by default.
        /// </summary>
        private string Misc1Field;
        
        private string Misc2Field;
        
        private string Misc3Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code
        {
            get
            {
                return this.Product_CodeField;
            }
            set
            {
                this.Product_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Id
        {
            get
            {
                return this.Entity_IdField;
            }
            set
            {
                this.Entity_IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Object_Code
        {
            get
            {
                return this.Object_CodeField;
            }
            set
            {
                this.Object_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc1
        {
            get
            {
                return this.Misc1Field;
            }
            set
            {
                this.Misc1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc2
        {
            get
            {
                return this.Misc2Field;
            }
            set
            {
                this.Misc2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc3
        {
            get
            {
                return this.Misc3Field;
            }
            set
            {
                this.Misc3Field = value;
            }
        }
    }
}
