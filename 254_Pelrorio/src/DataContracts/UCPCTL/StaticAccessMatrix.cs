/*
 * Holds the screen settings for one user group and application group: visibility, read-only state,
 * colour and caption for the Draft, Save, Reprice, Simulation and Clear buttons, plus label texts
 * and their flags, default module, scheme and template, and show/hide switches. Every setting is a
 * string, so this class parses and validates nothing, and consumers decide what each value means.
 * Members go on the wire in Order 1 to 40.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class StaticAccessMatrix
    {
        [DataMember(Order = 1)]
        public string User_Group { get; set; }

        [DataMember(Order = 2)]
        public string Application_group { get; set; }

        [DataMember(Order = 3)]
        public string USAM_ButtonVisiblity { get; set; }

        [DataMember(Order = 4)]
        public string USAM_HedgingTypeVisiblity { get; set; }

        [DataMember(Order = 5)]
        public string USAM_DefaultHedgingType { get; set; }

        /// <summary>
        /// The four colour members cover Draft, Save, Reprice and Simulation; the Clear button at
        /// Orders 37 to 39 has caption, visibility and read-only members but no colour.
        /// </summary>
        [DataMember(Order = 6)]
        public string USAM_DraftButtonColor { get; set; }

        [DataMember(Order = 7)]
        public string USAM_SaveButtonColor { get; set; }

        [DataMember(Order = 8)]
        public string USAM_RepriceButtonColor { get; set; }

        [DataMember(Order = 9)]
        public string USAM_SimulationButtonColor { get; set; }

        /// <summary>
        /// Visibility and read-only values come in matching sets for each button; for example,
        /// Draft has DraftVisibility at 10 and DraftReadOnly at 14, and Clear's pair sits at 38 and
        /// 39.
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
        /// Captions run Draft, Simulation, Save, Reprice, unlike the Draft, Save, Reprice,
        /// Simulation order of the colour and flag members; only Order decides the wire position.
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
        public string USAM_LabelEntityText { get; set; }
        [DataMember(Order = 29)]
        public string USAM_LabelHedgingTypeText { get; set; }
        [DataMember(Order = 30)]
        public string USAM_LabelSubTemplateText { get; set; }
        [DataMember(Order = 31)]
        public string USAM_ShowRemark { get; set; }

        [DataMember(Order = 32)]
        public string USAM_ButtonSequence { get; set; }
      
        [DataMember(Order = 33)]
        public string USAM_LabelVisibility { get; set; }
      
        [DataMember(Order = 34)]
        public string USAM_LabelReadOnly { get; set; }

        [DataMember(Order = 35)]
        public string USAM_ShowPayoffGraph { get; set; }

        [DataMember(Order = 36)]
        public string USAM_ShowTabsVisibility { get; set; }

        [DataMember(Order = 37)]//ClearButtonCaption
        public string USAM_ButtonClearCaption { get; set; }

        [DataMember(Order = 38)]//ClearVisibility
        public string ClearVisibility { get; set; }

        [DataMember(Order = 39)]//ClearReadOnly
        public string ClearReadOnly { get; set; }

        /// <summary>
        /// A new member needs an Order above 40 to be written after this one; a reused Order makes
        /// the tied members sort alphabetically by name.
        /// </summary>
        [DataMember(Order=40)]
        public string USAM_ShowPelroRioLogo { get; set; }

    }
}
