/*
 * Holds the screen settings for one user group and application group as 29 optional strings in
 * order 1 to 29: settings for the Draft, Save, Reprice and Simulation buttons, plus label texts
 * and default module, scheme and template values. Each button has one member in each of the
 * colour, visibility, read-only and caption groups, and the members are grouped by kind rather
 * than by button, so the settings for one button are spread across four places.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class StaticAccessMatrix
    {
        [DataMember(Order = 1)]
        public string User_Group { get; set; }

        [DataMember(Order = 2)]
        public string Application_group { get; set; }

        /// <summary>
        /// No Name overrides the property names, so the spellings USAM_ButtonVisiblity and
        /// USAM_HedgingTypeVisiblity are exactly what goes on the wire; renaming either property
        /// changes the serialized name.
        /// </summary>
        [DataMember(Order = 3)]
        public string USAM_ButtonVisiblity { get; set; }

        [DataMember(Order = 4)]
        public string USAM_HedgingTypeVisiblity { get; set; }

        [DataMember(Order = 5)]
        public string USAM_DefaultHedgingType { get; set; }

        [DataMember(Order = 6)]
        public string USAM_DraftButtonColor { get; set; }

        [DataMember(Order = 7)]
        public string USAM_SaveButtonColor { get; set; }

        [DataMember(Order = 8)]
        public string USAM_RepriceButtonColor { get; set; }

        [DataMember(Order = 9)]
        public string USAM_SimulationButtonColor { get; set; }

        /// <summary>
        /// The visibility and read-only flags are strings rather than bools, so the serializer
        /// accepts any text, and what counts as true is left to the code that reads them.
        /// </summary>
        [DataMember(Order = 10)]
        public string DraftVisibility { get; set; }

        [DataMember(Order = 11)]
        public string SaveVisibility { get; set; }

        [DataMember(Order = 12)]
        public string RepriceVisibility { get; set; }

        [DataMember(Order = 13)]
        public string SimulationVisibility { get; set; }

        [DataMember(Order = 14)]
        public string DraftReadOnly { get; set; }

        [DataMember(Order = 15)]
        public string SaveReadOnly { get; set; }

        [DataMember(Order = 16)]
        public string RepriceReadOnly { get; set; }

        [DataMember(Order = 17)]
        public string SimulationReadOnly { get; set; }

        /// <summary>
        /// On the wire the captions come in the order Draft, Simulation, Save, Reprice, unlike the
        /// Draft, Save, Reprice, Simulation order of the colour, visibility and read-only groups.
        /// </summary>
        [DataMember(Order = 18)]
        public string USAM_ButtonDraftCaption { get; set; }

        [DataMember(Order = 19)]
        public string USAM_ButtonSimulationCaption { get; set; }

        [DataMember(Order = 20)]
        public string USAM_ButtonSaveCaption { get; set; }

        [DataMember(Order = 21)]
        public string USAM_ButtonRepriceCaption { get; set; }

        [DataMember(Order = 22)]
        public string USAM_LabelModuleText { get; set; }

        [DataMember(Order = 23)]
        public string USAM_LabelAssetText { get; set; }

        [DataMember(Order = 24)]
        public string USAM_LabelProductText { get; set; }

        [DataMember(Order = 25)]
        public string USAM_DefaultModule { get; set; }

        [DataMember(Order = 26)]
        public string USAM_DefaultScheme { get; set; }

        [DataMember(Order = 27)]
        public string USAM_DefaultTemplate { get; set; }

        [DataMember(Order = 28)]
        public string USAM_EntityLabelName { get; set; }

        [DataMember(Order = 29)]
        public string USAM_HedgingTypeLabelName { get; set; }
    }
}
