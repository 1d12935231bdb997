namespace ElvoNex.Pharmacy.Service.SedaRegisterCost {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostRequest {
        
        private string transactionalCodeField;
        
        private string requestImageFlgField;
        
        private string economicCodeField;
        
        private long insuredPersonIdField;
        
        private string nationalCodeField;
        
        private string obligationCodeField;
        
        private long serviceIdField;
        
        private long totalAmountField;
        
        private long firstCoverAmountField;
        
        private long franchiseAmountField;
        
        private long nonInsuredExpenseField;
        
        private long coveredAmountField;
        
        private long extraObligationCeilingField;
        
        private string contractNumberField;
        
        private bool confirmWarnFraudField;
        
        private string rowNumField;
        
        private long academicKField;
        
        private long preferentialKField;
        
        private registerCostRequestDamageFileDetail[] damageFileDetailListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string transactionalCode {
            get {
                return this.transactionalCodeField;
            }
            set {
                this.transactionalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string requestImageFlg {
            get {
                return this.requestImageFlgField;
            }
            set {
                this.requestImageFlgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string economicCode {
            get {
                return this.economicCodeField;
            }
            set {
                this.economicCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long insuredPersonId {
            get {
                return this.insuredPersonIdField;
            }
            set {
                this.insuredPersonIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nationalCode {
            get {
                return this.nationalCodeField;
            }
            set {
                this.nationalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string obligationCode {
            get {
                return this.obligationCodeField;
            }
            set {
                this.obligationCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceId {
            get {
                return this.serviceIdField;
            }
            set {
                this.serviceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long firstCoverAmount {
            get {
                return this.firstCoverAmountField;
            }
            set {
                this.firstCoverAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long franchiseAmount {
            get {
                return this.franchiseAmountField;
            }
            set {
                this.franchiseAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long nonInsuredExpense {
            get {
                return this.nonInsuredExpenseField;
            }
            set {
                this.nonInsuredExpenseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long coveredAmount {
            get {
                return this.coveredAmountField;
            }
            set {
                this.coveredAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long extraObligationCeiling {
            get {
                return this.extraObligationCeilingField;
            }
            set {
                this.extraObligationCeilingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contractNumber {
            get {
                return this.contractNumberField;
            }
            set {
                this.contractNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool confirmWarnFraud {
            get {
                return this.confirmWarnFraudField;
            }
            set {
                this.confirmWarnFraudField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rowNum {
            get {
                return this.rowNumField;
            }
            set {
                this.rowNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long academicK {
            get {
                return this.academicKField;
            }
            set {
                this.academicKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long preferentialK {
            get {
                return this.preferentialKField;
            }
            set {
                this.preferentialKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("damageFileDetail", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public registerCostRequestDamageFileDetail[] damageFileDetailList {
            get {
                return this.damageFileDetailListField;
            }
            set {
                this.damageFileDetailListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostRequestDamageFileDetail {
        
        private string topServiceCodeField;
        
        private string topServiceDescField;
        
        private string serviceCodeField;
        
        private string serviceDescField;
        
        private long tarifUnitField;
        
        private long quantityField;
        
        private long technicalField;
        
        private long proffesionalField;
        
        private long totalAmountField;
        
        private long tarifField;
        
        private long nonInsuredExpenseField;
        
        private long firstCoverAmountField;
        
        private long coveredAmountField;
        
        private long franchiseField;
        
        private float quantityDeliverField;
        
        private string cycleUseField;
        
        private string consumptionFactorField;
        
        private float firstInsuranceFranchisePercField;
        
        private long firstInsuranceTariffPriceField;
        
        private long firstInsuranceTotalAmountField;
        
        private long coverAmountTariffPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string topServiceCode {
            get {
                return this.topServiceCodeField;
            }
            set {
                this.topServiceCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string topServiceDesc {
            get {
                return this.topServiceDescField;
            }
            set {
                this.topServiceDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceDesc {
            get {
                return this.serviceDescField;
            }
            set {
                this.serviceDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long tarifUnit {
            get {
                return this.tarifUnitField;
            }
            set {
                this.tarifUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long technical {
            get {
                return this.technicalField;
            }
            set {
                this.technicalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long proffesional {
            get {
                return this.proffesionalField;
            }
            set {
                this.proffesionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long tarif {
            get {
                return this.tarifField;
            }
            set {
                this.tarifField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long nonInsuredExpense {
            get {
                return this.nonInsuredExpenseField;
            }
            set {
                this.nonInsuredExpenseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long firstCoverAmount {
            get {
                return this.firstCoverAmountField;
            }
            set {
                this.firstCoverAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long coveredAmount {
            get {
                return this.coveredAmountField;
            }
            set {
                this.coveredAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long franchise {
            get {
                return this.franchiseField;
            }
            set {
                this.franchiseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float quantityDeliver {
            get {
                return this.quantityDeliverField;
            }
            set {
                this.quantityDeliverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string cycleUse {
            get {
                return this.cycleUseField;
            }
            set {
                this.cycleUseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string consumptionFactor {
            get {
                return this.consumptionFactorField;
            }
            set {
                this.consumptionFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float firstInsuranceFranchisePerc {
            get {
                return this.firstInsuranceFranchisePercField;
            }
            set {
                this.firstInsuranceFranchisePercField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long firstInsuranceTariffPrice {
            get {
                return this.firstInsuranceTariffPriceField;
            }
            set {
                this.firstInsuranceTariffPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long firstInsuranceTotalAmount {
            get {
                return this.firstInsuranceTotalAmountField;
            }
            set {
                this.firstInsuranceTotalAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long coverAmountTariffPrice {
            get {
                return this.coverAmountTariffPriceField;
            }
            set {
                this.coverAmountTariffPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostResponse {
        
        private string errorCodeField;
        
        private string errorMessageField;
        
        private string hcpBillNumberField;
        
        private string packNumberField;
        
        private string damageFileNumberField;
        
        private string transactionalCodeField;
        
        private long fromDateField;
        
        private long toDateField;
        
        private registerCostResponseFraudsInformation[] fraudsInformationListField;
        
        private registerCostResponseIntroductionLetterDetail introductionLetterDetailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hcpBillNumber {
            get {
                return this.hcpBillNumberField;
            }
            set {
                this.hcpBillNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string packNumber {
            get {
                return this.packNumberField;
            }
            set {
                this.packNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string damageFileNumber {
            get {
                return this.damageFileNumberField;
            }
            set {
                this.damageFileNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string transactionalCode {
            get {
                return this.transactionalCodeField;
            }
            set {
                this.transactionalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long toDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("fraudsInformation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public registerCostResponseFraudsInformation[] fraudsInformationList {
            get {
                return this.fraudsInformationListField;
            }
            set {
                this.fraudsInformationListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public registerCostResponseIntroductionLetterDetail introductionLetterDetail {
            get {
                return this.introductionLetterDetailField;
            }
            set {
                this.introductionLetterDetailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostResponseFraudsInformation {
        
        private string isFraudDetectedField;
        
        private string healthContractNumberField;
        
        private long[] serviceIdListField;
        
        private string[] serviceNameListField;
        
        private registerCostResponseFraudsInformationFraudEntry[] fraudEntryListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string isFraudDetected {
            get {
                return this.isFraudDetectedField;
            }
            set {
                this.isFraudDetectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string healthContractNumber {
            get {
                return this.healthContractNumberField;
            }
            set {
                this.healthContractNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("serviceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public long[] serviceIdList {
            get {
                return this.serviceIdListField;
            }
            set {
                this.serviceIdListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("serviceName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] serviceNameList {
            get {
                return this.serviceNameListField;
            }
            set {
                this.serviceNameListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("fraudEntry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public registerCostResponseFraudsInformationFraudEntry[] fraudEntryList {
            get {
                return this.fraudEntryListField;
            }
            set {
                this.fraudEntryListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostResponseFraudsInformationFraudEntry {
        
        private string fraudTypeField;
        
        private string fraudMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fraudType {
            get {
                return this.fraudTypeField;
            }
            set {
                this.fraudTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fraudMessage {
            get {
                return this.fraudMessageField;
            }
            set {
                this.fraudMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.iraninsurance.ir/demisco/ws/schema/outpatient/registerCostService")]
    public partial class registerCostResponseIntroductionLetterDetail {
        
        private long introductionLetterIdField;
        
        private long ownerIdField;
        
        private long healthContractIdField;
        
        private long contractObligationIdField;
        
        private string introductionNumberField;
        
        private long issueDateField;
        
        private long hospitalizationStartDateField;
        
        private long expirationDateField;
        
        private string hospitalizationCauseField;
        
        private long issuanceYearField;
        
        private long obligationAmountField;
        
        private long obligationUsedAmountField;
        
        private long letterAmountField;
        
        private long obligationRemainedAmountField;
        
        private string franchisePercentField;
        
        private string doctorField;
        
        private string obligationCodeField;
        
        private long letterStatusIdField;
        
        private string letterStatusCodeField;
        
        private string letterStatusNameField;
        
        private long healthCareProviderIdField;
        
        private string obligationIdField;
        
        private string hcpCodeField;
        
        private string hcpNameField;
        
        private string hcpAddressField;
        
        private string insuredNationalCodeField;
        
        private string insuredFullNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long introductionLetterId {
            get {
                return this.introductionLetterIdField;
            }
            set {
                this.introductionLetterIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long ownerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long healthContractId {
            get {
                return this.healthContractIdField;
            }
            set {
                this.healthContractIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long contractObligationId {
            get {
                return this.contractObligationIdField;
            }
            set {
                this.contractObligationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string introductionNumber {
            get {
                return this.introductionNumberField;
            }
            set {
                this.introductionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long issueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long hospitalizationStartDate {
            get {
                return this.hospitalizationStartDateField;
            }
            set {
                this.hospitalizationStartDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hospitalizationCause {
            get {
                return this.hospitalizationCauseField;
            }
            set {
                this.hospitalizationCauseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long issuanceYear {
            get {
                return this.issuanceYearField;
            }
            set {
                this.issuanceYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long obligationAmount {
            get {
                return this.obligationAmountField;
            }
            set {
                this.obligationAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long obligationUsedAmount {
            get {
                return this.obligationUsedAmountField;
            }
            set {
                this.obligationUsedAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long letterAmount {
            get {
                return this.letterAmountField;
            }
            set {
                this.letterAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long obligationRemainedAmount {
            get {
                return this.obligationRemainedAmountField;
            }
            set {
                this.obligationRemainedAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string franchisePercent {
            get {
                return this.franchisePercentField;
            }
            set {
                this.franchisePercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string doctor {
            get {
                return this.doctorField;
            }
            set {
                this.doctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string obligationCode {
            get {
                return this.obligationCodeField;
            }
            set {
                this.obligationCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long letterStatusId {
            get {
                return this.letterStatusIdField;
            }
            set {
                this.letterStatusIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string letterStatusCode {
            get {
                return this.letterStatusCodeField;
            }
            set {
                this.letterStatusCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string letterStatusName {
            get {
                return this.letterStatusNameField;
            }
            set {
                this.letterStatusNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long healthCareProviderId {
            get {
                return this.healthCareProviderIdField;
            }
            set {
                this.healthCareProviderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string obligationId {
            get {
                return this.obligationIdField;
            }
            set {
                this.obligationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hcpCode {
            get {
                return this.hcpCodeField;
            }
            set {
                this.hcpCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hcpName {
            get {
                return this.hcpNameField;
            }
            set {
                this.hcpNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hcpAddress {
            get {
                return this.hcpAddressField;
            }
            set {
                this.hcpAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string insuredNationalCode {
            get {
                return this.insuredNationalCodeField;
            }
            set {
                this.insuredNationalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string insuredFullName {
            get {
                return this.insuredFullNameField;
            }
            set {
                this.insuredFullNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class registerCostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal registerCostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public registerCostResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((registerCostResponse)(this.results[0]));
            }
        }
    }
}
