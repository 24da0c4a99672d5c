using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.DSN_Report
{
    /// <summary>
    /// Class ucp_Function_Definition_data
    /// </summary>

    [DataContract]
    public class ucp_Function_Definition_data
    {
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        [DataMember(Order = 1)]
        public string Mode { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [DataMember(Order = 2)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the database_.
        /// </summary>
        /// <value>The name of the database_.</value>
        [DataMember(Order = 3)]
        public string DB_Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the function_.
        /// </summary>
        /// <value>The name of the function_.</value>
        [DataMember(Order = 4)]
        public string Function_Name { get; set; }

        /// <summary>
        /// Gets or sets the output_ form.
        /// </summary>
        /// <value>The output_ form.</value>
        [DataMember(Order = 5)]
        public string Output_Form { get; set; }

        /// <summary>
        /// Gets or sets the target_ field.
        /// </summary>
        /// <value>The target_ field.</value>
        [DataMember(Order = 6)]
        public string Target_Field { get; set; }

        /// <summary>
        /// Gets or sets the execution.
        /// </summary>
        /// <value>The execution.</value>
        [DataMember(Order = 7)]
        public string Execution { get; set; }

        /// <summary>
        /// Gets or sets the run_ seq.
        /// </summary>
        /// <value>The run_ seq.</value>
        [DataMember(Order = 8)]
        public string Run_Seq { get; set; }

        /// <summary>
        /// Gets or sets the event.
        /// </summary>
        /// <value>The event.</value>
        [DataMember(Order = 9)]
        public string Event { get; set; }

        /// <summary>
        /// Gets or sets the restrict_ WFL button.
        /// </summary>
        /// <value>The restrict_ WFL button.</value>
        [DataMember(Order = 10)]
        public string Restrict_WFL_Button { get; set; }

        /// <summary>
        /// Gets or sets the cache_ yn.
        /// </summary>
        /// <value>The cache_ yn.</value>
        [DataMember(Order = 11)]
        public string Cache_YN { get; set; }

        /// <summary>
        /// Gets or sets the cascade_ yn.
        /// </summary>
        /// <value>The cascade_ yn.</value>
        [DataMember(Order = 12)]
        public string Cascade_YN { get; set; }

        /// <summary>
        /// Gets or sets the active_ yn.
        /// </summary>
        /// <value>The active_ yn.</value>
        [DataMember(Order = 13)]
        public string Active_YN { get; set; }

        /// <summary>
        /// Gets or sets the override_ edit rights_ yn.
        /// </summary>
        /// <value>The override_ edit rights_ yn.</value>
        [DataMember(Order = 14)]
        public string Override_EditRights_YN { get; set; }

        /// <summary>
        /// Gets or sets the ufd_ identifier.
        /// </summary>
        /// <value>The ufd_ identifier.</value>
        [DataMember(Order = 15)]
        public Nullable<long> UFD_ID { get; set; }

        /// <summary>
        /// Gets or sets the reference_ field.
        /// </summary>
        /// <value>The reference_ field.</value>
        [DataMember(Order = 16)]
        public string Reference_Field { get; set; }

        /// <summary>
        /// Gets or sets the reference_ object.
        /// </summary>
        /// <value>The reference_ object.</value>
        [DataMember(Order = 17)]
        public string Reference_Object { get; set; }

        /// <summary>
        /// Gets or sets the ufd_ mandatory_ CSV.
        /// </summary>
        /// <value>The ufd_ mandatory_ CSV.</value>
        [DataMember]
        public string UFD_Mandatory_CSV { get; set; }
    }

    /// <summary>
    /// Class FunctionName_ProtoType
    /// </summary>

    [DataContract]
    public class FunctionName_ProtoType
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the is_ output.
        /// </summary>
        /// <value>The is_ output.</value>
        [DataMember]
        public string is_output { get; set; }

        /// <summary>
        /// Gets or sets the datatype.
        /// </summary>
        /// <value>The datatype.</value>
        [DataMember]
        public string datatype { get; set; }
    }

    /// <summary>
    /// Class ucp_IntersectionFields_data
    /// </summary>
    [DataContract]
    public class ucp_IntersectionFields_data
    {
        /// <summary>
        /// Gets or sets the application.
        /// </summary>
        /// <value>The application.</value>
        [DataMember(Order = 1)]
        public string Application { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        [DataMember(Order = 2)]
        public string Mode { get; set; }

        /// <summary>
        /// Gets or sets the intersection_ field.
        /// </summary>
        /// <value>The intersection_ field.</value>
        [DataMember(Order = 3)]
        public string Intersection_Field { get; set; }

        /// <summary>
        /// Gets or sets the clone_ field.
        /// </summary>
        /// <value>The clone_ field.</value>
        [DataMember(Order = 4)]
        public string Clone_Field { get; set; }

        /// <summary>
        /// Gets or sets the clone_ sum.
        /// </summary>
        /// <value>The clone_ sum.</value>
        [DataMember(Order = 5)]
        public string Clone_Sum { get; set; }

        /// <summary>
        /// Gets or sets the field_ direction.
        /// </summary>
        /// <value>The field_ direction.</value>
        [DataMember(Order = 6)]
        public string Field_Direction { get; set; }

        /// <summary>
        /// Gets or sets the execution.
        /// </summary>
        /// <value>The execution.</value>
        [DataMember(Order = 7)]
        public string Execution { get; set; }

        /// <summary>
        /// Gets or sets the cascade_ yn.
        /// </summary>
        /// <value>The cascade_ yn.</value>
        [DataMember(Order = 8)]
        public string Cascade_YN { get; set; }

        /// <summary>
        /// Gets or sets the active_ yn.
        /// </summary>
        /// <value>The active_ yn.</value>
        [DataMember(Order = 9)]
        public string Active_YN { get; set; }
    }

    /// <summary>
    /// Class UCP_TabControl
    /// </summary>

    [DataContract]
    public class UCP_TabControl
    {
        /// <summary>
        /// Gets or sets the name of the group_.
        /// </summary>
        /// <value>The name of the group_.</value>
        [DataMember(Order = 1)]
        public string Group_Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the workflow_.
        /// </summary>
        /// <value>The type of the workflow_.</value>
        [DataMember(Order = 2)]
        public string Workflow_Type { get; set; }

        /// <summary>
        /// Gets or sets the queue.
        /// </summary>
        /// <value>The queue.</value>
        [DataMember(Order = 3)]
        public string Queue { get; set; }

        /// <summary>
        /// Gets or sets the name of the tab_ display.
        /// </summary>
        /// <value>The name of the tab_ display.</value>
        [DataMember(Order = 4)]
        public string Tab_Display_Name { get; set; }

        /// <summary>
        /// Gets or sets the mode of the UCP_.
        /// </summary>
        /// <value>The mode of the UCP_.</value>
        [DataMember(Order = 5)]
        public string UCP_Mode { get; set; }


        /// <summary>
        /// Gets or sets the active_ yn.
        /// </summary>
        /// <value>The active_ yn.</value>
        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
    }
}
