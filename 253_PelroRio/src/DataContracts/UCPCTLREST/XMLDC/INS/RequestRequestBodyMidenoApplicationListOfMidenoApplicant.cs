/*
 * Defines the XmlSerializer classes for one applicant entry in an application request, along with
 * the small wrapper element types that carry its values. The applicant class holds only references
 * to wrapper objects. Each of its public properties becomes a child element named after the
 * property, written in declaration order, and a null property is left out of the output. Each
 * wrapper here pairs a fixed name attribute with text content, so a field serializes like <IDType
 * name="IDType">P1234</IDType>. To build an applicant, create the wrappers, set their Value, and
 * assign them to the applicant's properties before serializing.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicant {
        
        /// <summary>
        /// Backing fields for the applicant's child elements, one per public property below. Each
        /// stays null until a caller assigns a wrapper, and XmlSerializer writes no element for a
        /// null reference member unless told otherwise.
        /// </summary>
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantId applicantIdField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantType applicantTypeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCIFNumber cIFNumberField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSalutation salutationField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName1 applicantName1Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName2 applicantName2Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDInformation iDInformationField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDType iDTypeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDCountry iDCountryField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDExpiryDate iDExpiryDateField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneWork phoneWorkField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneHome phoneHomeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneMobile phoneMobileField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmail emailField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantDateOfBirth dateOfBirthField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAge ageField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantGender genderField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRace raceField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantMaritalStatus maritalStatusField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfCitizenship countryOfCitizenshipField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfResidence countryOfResidenceField;
        
        /// <summary>
        /// Holds the wrapper behind the PRFlg property. Its element is named PRFlg, but the
        /// wrapper's name attribute reads PermanentResident, so the two labels differ in the
        /// output.
        /// </summary>
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPRFlg pRFlgField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantTaxStatus taxStatusField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantOtherIdentification otherIdentificationField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployerName employerNameField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantTypeofBusiness typeofBusinessField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantJobDesignation jobDesignationField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPosition positionField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployeeFlag employeeFlagField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCOName cONameField;
        
        /// <summary>
        /// The address fields from here through addressLine4Field describe a single address on the
        /// applicant, not a list. An applicant therefore carries at most one set of block, street,
        /// storey, unit and postal values.
        /// </summary>
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressSeqNum addressSeqNumField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressType addressTypeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressFormat addressFormatField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantBlock blockField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantStreet streetField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantStorey storeyField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantUnit unitField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantBuildingName buildingNameField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPOBox pOBoxField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPostalCode postalCodeField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCity cityField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountry countryField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine1 addressLine1Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine2 addressLine2Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine3 addressLine3Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine4 addressLine4Field;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSegment segmentField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPlaceOfBirth placeOfBirthField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantHeight heightField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantWeight weightField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRelationshiptoAnnuitant relationshiptoAnnuitantField;
        
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRelationshiptoLifeAssured relationshiptoLifeAssuredField;
        
        /// <summary>
        /// The last backing field. Its property is declared last, so its element is also written
        /// last among the applicant's children.
        /// </summary>
        private RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPrimaryApplicantIndicator primaryApplicantIndicatorField;
        
        private string nameField;

        /// <summary>
        /// Written as the first child element, because XmlSerializer uses declaration order and
        /// takes the element name from the property when no XmlElement name is given. An id of 42
        /// becomes &lt;ApplicantId name="ApplicantID"&gt;42&lt;/ApplicantId&gt;: the element says
        /// "Id" while the attribute says "ID".
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantId ApplicantId {
            get {
                return this.applicantIdField;
            }
            set {
                this.applicantIdField = value;
            }
        }
        
        /// <summary>
        /// Emitted second, as &lt;ApplicantType name="ApplicantType"&gt;. Moving properties around
        /// in this class changes the order of the elements written into the request.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantType ApplicantType {
            get {
                return this.applicantTypeField;
            }
            set {
                this.applicantTypeField = value;
            }
        }
        
        /// <summary>
        /// The element keeps the property's capitals, so it is written &lt;CIFNumber&gt;, not
        /// &lt;CifNumber&gt;. XML names are case-sensitive, so renaming the property renames the
        /// element.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCIFNumber CIFNumber {
            get {
                return this.cIFNumberField;
            }
            set {
                this.cIFNumberField = value;
            }
        }
        
        /// <summary>
        /// A string wrapper like the others. Any value the caller supplies is written as text,
        /// without checks against a list of allowed salutations.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSalutation Salutation {
            get {
                return this.salutationField;
            }
            set {
                this.salutationField = value;
            }
        }
        
        /// <summary>
        /// ApplicantName1 and ApplicantName2 are two separate elements. This class does not split
        /// or join a full name; the caller decides what goes in each.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName1 ApplicantName1 {
            get {
                return this.applicantName1Field;
            }
            set {
                this.applicantName1Field = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName2 ApplicantName2 {
            get {
                return this.applicantName2Field;
            }
            set {
                this.applicantName2Field = value;
            }
        }
        
        /// <summary>
        /// With IDType, IDCountry and IDExpiryDate, this forms the identification group. Each is an
        /// independent element, so any subset may be present; a null one is skipped.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDInformation IDInformation {
            get {
                return this.iDInformationField;
            }
            set {
                this.iDInformationField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDType IDType {
            get {
                return this.iDTypeField;
            }
            set {
                this.iDTypeField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDCountry IDCountry {
            get {
                return this.iDCountryField;
            }
            set {
                this.iDCountryField = value;
            }
        }
        
        /// <summary>
        /// The expiry date travels as plain text in the wrapper's Value. No date type or format is
        /// enforced here, so the caller must format it as the receiver expects.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDExpiryDate IDExpiryDate {
            get {
                return this.iDExpiryDateField;
            }
            set {
                this.iDExpiryDateField = value;
            }
        }
        
        /// <summary>
        /// Each phone number has its own element. Leaving this property null omits the element
        /// entirely. Assigning a wrapper whose Value is null still writes &lt;PhoneWork
        /// name="PhoneWork"/&gt; with no text.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneWork PhoneWork {
            get {
                return this.phoneWorkField;
            }
            set {
                this.phoneWorkField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneHome PhoneHome {
            get {
                return this.phoneHomeField;
            }
            set {
                this.phoneHomeField = value;
            }
        }
        
        /// <summary>
        /// Independent of PhoneWork and PhoneHome. Setting all three writes three sibling elements
        /// in the order WorkPhone, HomePhone, Mobile as declared.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneMobile PhoneMobile {
            get {
                return this.phoneMobileField;
            }
            set {
                this.phoneMobileField = value;
            }
        }
        
        /// <summary>
        /// Serialized as &lt;Email name="Email"&gt;…&lt;/Email&gt;. Characters such as &amp; or
        /// &lt; in the address are escaped by the XML writer, not by this class.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmail Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <summary>
        /// DateOfBirth and Age are both plain strings set independently. Age is not derived from
        /// DateOfBirth here, and nothing keeps the two consistent.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantDateOfBirth DateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            set {
                this.dateOfBirthField = value;
            }
        }
        
        /// <summary>
        /// Age travels as text. A value such as "35" is written exactly as given, and a non-numeric
        /// string is not rejected at this level.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAge Age {
            get {
                return this.ageField;
            }
            set {
                this.ageField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantGender Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRace Race {
            get {
                return this.raceField;
            }
            set {
                this.raceField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantMaritalStatus MaritalStatus {
            get {
                return this.maritalStatusField;
            }
            set {
                this.maritalStatusField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfCitizenship CountryOfCitizenship {
            get {
                return this.countryOfCitizenshipField;
            }
            set {
                this.countryOfCitizenshipField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfResidence CountryOfResidence {
            get {
                return this.countryOfResidenceField;
            }
            set {
                this.countryOfResidenceField = value;
            }
        }
        
        /// <summary>
        /// The property and element are both named PRFlg, but the wrapper's fixed attribute is
        /// name="PermanentResident". A value Y therefore serializes as &lt;PRFlg
        /// name="PermanentResident"&gt;Y&lt;/PRFlg&gt;.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPRFlg PRFlg {
            get {
                return this.pRFlgField;
            }
            set {
                this.pRFlgField = value;
            }
        }
        
        /// <summary>
        /// Serialized as &lt;TaxStatus name="TaxStatus"&gt;. It is one more independent string
        /// element in the same pattern.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantTaxStatus TaxStatus {
            get {
                return this.taxStatusField;
            }
            set {
                this.taxStatusField = value;
            }
        }
        
        /// <summary>
        /// Comes right after TaxStatus in the output. It is the only element in the identification
        /// area outside the ID* group.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantOtherIdentification OtherIdentification {
            get {
                return this.otherIdentificationField;
            }
            set {
                this.otherIdentificationField = value;
            }
        }
        
        /// <summary>
        /// The employment details run from EmployerName through EmployeeFlag and are written as
        /// consecutive elements in declaration order.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployerName EmployerName {
            get {
                return this.employerNameField;
            }
            set {
                this.employerNameField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantTypeofBusiness TypeofBusiness {
            get {
                return this.typeofBusinessField;
            }
            set {
                this.typeofBusinessField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantJobDesignation JobDesignation {
            get {
                return this.jobDesignationField;
            }
            set {
                this.jobDesignationField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPosition Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <summary>
        /// A flag carried as text. Whatever string the caller sets is written unchanged; no boolean
        /// conversion happens in this class.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployeeFlag EmployeeFlag {
            get {
                return this.employeeFlagField;
            }
            set {
                this.employeeFlagField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCOName COName {
            get {
                return this.cONameField;
            }
            set {
                this.cONameField = value;
            }
        }
        
        /// <summary>
        /// The sequence number is a string wrapper. Numbering across several addresses, if any, is
        /// the caller's responsibility, since this class holds only one address.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressSeqNum AddressSeqNum {
            get {
                return this.addressSeqNumField;
            }
            set {
                this.addressSeqNumField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressType AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
        
        /// <summary>
        /// AddressFormat sits before the address parts in the output. The class itself does not
        /// choose between the structured fields (Block, Street, Storey, Unit) and the free-form
        /// AddressLine1–4 based on it.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressFormat AddressFormat {
            get {
                return this.addressFormatField;
            }
            set {
                this.addressFormatField = value;
            }
        }
        
        /// <summary>
        /// Block, Street, Storey, Unit, BuildingName and POBox are separate optional elements. Each
        /// is written only when its property is non-null.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantBlock Block {
            get {
                return this.blockField;
            }
            set {
                this.blockField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantStreet Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantStorey Storey {
            get {
                return this.storeyField;
            }
            set {
                this.storeyField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantUnit Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantBuildingName BuildingName {
            get {
                return this.buildingNameField;
            }
            set {
                this.buildingNameField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPOBox POBox {
            get {
                return this.pOBoxField;
            }
            set {
                this.pOBoxField = value;
            }
        }
        
        /// <summary>
        /// Postal code, city and country follow the street-level parts. Values are written
        /// verbatim, so a postal code with leading zeros keeps them because it stays a string.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPostalCode PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCity City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountry Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <summary>
        /// AddressLine1 through AddressLine4 are four distinct elements rather than a collection.
        /// Adding a fifth line means adding another property and wrapper type.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine1 AddressLine1 {
            get {
                return this.addressLine1Field;
            }
            set {
                this.addressLine1Field = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine2 AddressLine2 {
            get {
                return this.addressLine2Field;
            }
            set {
                this.addressLine2Field = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine3 AddressLine3 {
            get {
                return this.addressLine3Field;
            }
            set {
                this.addressLine3Field = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressLine4 AddressLine4 {
            get {
                return this.addressLine4Field;
            }
            set {
                this.addressLine4Field = value;
            }
        }
        
        /// <summary>
        /// Written after the address block. It is a single string element, like the other
        /// properties here.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSegment Segment {
            get {
                return this.segmentField;
            }
            set {
                this.segmentField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPlaceOfBirth PlaceOfBirth {
            get {
                return this.placeOfBirthField;
            }
            set {
                this.placeOfBirthField = value;
            }
        }
        
        /// <summary>
        /// Height and Weight are text values. Units and formatting come entirely from the caller.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantHeight Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantWeight Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <summary>
        /// The two relationship fields are separate elements. An applicant may carry either, both
        /// or neither.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRelationshiptoAnnuitant RelationshiptoAnnuitant {
            get {
                return this.relationshiptoAnnuitantField;
            }
            set {
                this.relationshiptoAnnuitantField = value;
            }
        }
        
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRelationshiptoLifeAssured RelationshiptoLifeAssured {
            get {
                return this.relationshiptoLifeAssuredField;
            }
            set {
                this.relationshiptoLifeAssuredField = value;
            }
        }
        
        /// <summary>
        /// The final child element of the applicant. Nothing in this class checks how many
        /// applicants in a list set it.
        /// </summary>
        public RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPrimaryApplicantIndicator PrimaryApplicantIndicator {
            get {
                return this.primaryApplicantIndicatorField;
            }
            set {
                this.primaryApplicantIndicatorField = value;
            }
        }
        
        /// <summary>
        /// Marked XmlAttribute, so it appears as name="…" on the applicant element itself rather
        /// than as a child. XmlSerializer includes it because it has both a getter and a setter.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // Returns a literal instead of nameField, so the attribute text is identical for
                // every applicant, whatever was assigned.
                return "";
            }
            set {
                // Ignores the incoming value. When XmlSerializer reads a name attribute during
                // deserialization it calls this setter, but what the getter returns stays fixed by
                // the code.
                this.nameField = "";
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantId {
        
        /// <summary>
        /// The wrapper behind ApplicantId. The parent property's name sets the element name, this
        /// type's name attribute adds a label, and Value supplies the text.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            // Returns "ApplicantID" with capital D, although the parent property is ApplicantId.
            // Changing this literal changes the attribute text in every serialized applicant.
            get {
                return "ApplicantID";
            }
            set {
                // The assigned value is replaced by the literal, so neither callers nor incoming
                // XML can change the label.
                this.nameField = "ApplicantID";
            }
        }
        
        /// <summary>
        /// XmlText makes Value the element's character content rather than a child element. Value
        /// "A001" yields &lt;ApplicantId name="ApplicantID"&gt;A001&lt;/ApplicantId&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantType {
        
        /// <summary>
        /// The wrapper for ApplicantType. It follows the fixed-label pattern; only the literal
        /// differs from ApplicantId's wrapper.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // The label matches the parent property name exactly, so the output reads
                // <ApplicantType name="ApplicantType">.
                return "ApplicantType";
            }
            set {
                this.nameField = "ApplicantType";
            }
        }
        
        /// <summary>
        /// The text content of the element. A null Value writes the element with only its name
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCIFNumber {
        
        /// <summary>
        /// The wrapper for CIFNumber. Its label repeats the element name in the same
        /// capitalisation.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // Fixed label "CIFNumber". Deserialized XML carrying a different name still yields
                // this string from the getter.
                return "CIFNumber";
            }
            set {
                this.nameField = "CIFNumber";
            }
        }
        
        /// <summary>
        /// Holds the number as a string, so formatting such as leading zeros survives serialization
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSalutation {
        
        /// <summary>
        /// The wrapper for Salutation, in the same name-plus-text shape.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Salutation";
            }
            set {
                this.nameField = "Salutation";
            }
        }
        
        /// <summary>
        /// Value is written as the Salutation element's text, with XML escaping applied by the
        /// writer.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName1 {
        
        /// <summary>
        /// The wrapper for the first name field. ApplicantName2 has its own type, so the two can be
        /// set independently.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // Labelled "ApplicantName1"; the digit is part of the literal attribute text.
                return "ApplicantName1";
            }
            set {
                this.nameField = "ApplicantName1";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantApplicantName2 {
        
        /// <summary>
        /// The wrapper for the second name field, with a distinct label so the receiver can tell
        /// the two name elements apart.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "ApplicantName2";
            }
            set {
                this.nameField = "ApplicantName2";
            }
        }
        
        /// <summary>
        /// The text for ApplicantName2. It is left empty in output when Value is null.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDInformation {
        
        /// <summary>
        /// The wrapper for IDInformation, in the same fixed-label pattern.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "IDInformation";
            }
            set {
                this.nameField = "IDInformation";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDType {
        
        /// <summary>
        /// The wrapper for IDType. A value P1234 serializes as &lt;IDType
        /// name="IDType"&gt;P1234&lt;/IDType&gt;.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "IDType";
            }
            set {
                this.nameField = "IDType";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDCountry {
        
        /// <summary>
        /// The wrapper for IDCountry. Its country text is written as supplied; no code list is
        /// checked here.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "IDCountry";
            }
            set {
                this.nameField = "IDCountry";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantIDExpiryDate {
        
        /// <summary>
        /// The wrapper for IDExpiryDate. Its date is plain text, so a value like 2030-01-31 is
        /// emitted character for character.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "IDExpiryDate";
            }
            set {
                this.nameField = "IDExpiryDate";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneWork {
        
        /// <summary>
        /// The wrapper for PhoneWork. Each phone type has its own class, so the labels stay fixed
        /// per element.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "PhoneWork";
            }
            set {
                this.nameField = "PhoneWork";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneHome {
        
        /// <summary>
        /// The wrapper for PhoneHome, carrying the label "PhoneHome".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "PhoneHome";
            }
            set {
                this.nameField = "PhoneHome";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPhoneMobile {
        
        /// <summary>
        /// The wrapper for PhoneMobile, carrying the label "PhoneMobile".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "PhoneMobile";
            }
            set {
                this.nameField = "PhoneMobile";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmail {
        
        /// <summary>
        /// The wrapper for Email. Its Value is written as escaped text content.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Email";
            }
            set {
                this.nameField = "Email";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantDateOfBirth {
        
        /// <summary>
        /// The wrapper for DateOfBirth. It stores the date as a string and does no parsing.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "DateOfBirth";
            }
            set {
                this.nameField = "DateOfBirth";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAge {
        
        /// <summary>
        /// The wrapper for Age. It is independent of the DateOfBirth wrapper; neither reads the
        /// other.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Age";
            }
            set {
                this.nameField = "Age";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantGender {
        
        /// <summary>
        /// The wrapper for Gender, labelled "Gender".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Gender";
            }
            set {
                this.nameField = "Gender";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantRace {
        
        /// <summary>
        /// The wrapper for Race, labelled "Race".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Race";
            }
            set {
                this.nameField = "Race";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantMaritalStatus {
        
        /// <summary>
        /// The wrapper for MaritalStatus, labelled "MaritalStatus".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "MaritalStatus";
            }
            set {
                this.nameField = "MaritalStatus";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfCitizenship {
        
        /// <summary>
        /// The wrapper for CountryOfCitizenship. Its label is the full property name.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "CountryOfCitizenship";
            }
            set {
                this.nameField = "CountryOfCitizenship";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCountryOfResidence {
        
        /// <summary>
        /// The wrapper for CountryOfResidence. Citizenship and residence have separate types, so
        /// the receiver sees two distinct labels.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "CountryOfResidence";
            }
            set {
                this.nameField = "CountryOfResidence";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPRFlg {
        
        /// <summary>
        /// The wrapper for PRFlg. Unlike the others, its label is not the element name.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // The label here is "PermanentResident", while the element it sits on is named
                // PRFlg after the parent property. A value N gives <PRFlg
                // name="PermanentResident">N</PRFlg>.
                return "PermanentResident";
            }
            set {
                // The passed value is replaced by the same literal the getter returns, so this
                // element's label cannot be changed from outside.
                this.nameField = "PermanentResident";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantTaxStatus {
        
        /// <summary>
        /// The wrapper for TaxStatus, labelled "TaxStatus".
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "TaxStatus";
            }
            set {
                this.nameField = "TaxStatus";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public partial class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantOtherIdentification {
        
        /// <summary>
        /// The wrapper for OtherIdentification. Like every wrapper in this namespace, it writes a
        /// fixed name attribute plus the caller's Value as text.
        /// </summary>
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                // The literal "OtherIdentification" becomes the attribute text for every instance.
                return "OtherIdentification";
            }
            set {
                this.nameField = "OtherIdentification";
            }
        }
        
        /// <summary>
        /// Text content for OtherIdentification. A null Value produces the element with only its
        /// name attribute.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
