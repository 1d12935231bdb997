//------------------------------------------------------------------------------
// Web-reference proxy of the vendor's ElvoNexSync service, with the members the service's
// callers use.
//------------------------------------------------------------------------------

namespace ElvoNex.Pharmacy.Service.ElvoNexSync {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service() {
            this.Url = global::ElvoNex.Pharmacy.Service.Properties.Settings.Default.ElvoNex_Pharmacy_Service_ElvoNexSync_Service;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckSupport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime[] CheckSupport(string pharmacyCode) {
            object[] results = this.Invoke("CheckSupport", new object[] {
                        pharmacyCode});
            return ((System.DateTime[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDrugCoding", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DrugCodingPage GetDrugCoding(int page) {
            object[] results = this.Invoke("GetDrugCoding", new object[] {
                        page});
            return ((DrugCodingPage)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMedicationTerminology", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MedicationTerminology[] GetMedicationTerminology() {
            object[] results = this.Invoke("GetMedicationTerminology", new object[0]);
            return ((MedicationTerminology[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DrugCodingPage {
        
        /// <remarks/>
        public DrugCoding[] DrugCodings { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DrugCoding {
        
        /// <remarks/>
        public int Id { get; set; }
        
        /// <remarks/>
        public string IRCCode { get; set; }
        
        /// <remarks/>
        public string GTINCode { get; set; }
        
        /// <remarks/>
        public string GenericCode { get; set; }
        
        /// <remarks/>
        public string ATCCode { get; set; }
        
        /// <remarks/>
        public string ERXCode { get; set; }
        
        /// <remarks/>
        public string GenericName { get; set; }
        
        /// <remarks/>
        public string EnName { get; set; }
        
        /// <remarks/>
        public string FaName { get; set; }
        
        /// <remarks/>
        public string ProduceCompanyId { get; set; }
        
        /// <remarks/>
        public string Scope { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MedicationTerminology {
        
        /// <remarks/>
        public string Code { get; set; }
        
        /// <remarks/>
        public string Alias { get; set; }
        
        /// <remarks/>
        public string Term { get; set; }
        
        /// <remarks/>
        public string PersianMeaning { get; set; }
        
        /// <remarks/>
        public TerminologyType Type { get; set; }
        
        /// <remarks/>
        public string TerminologyId { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TerminologyType {
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        Frequency,
        
        /// <remarks/>
        Route,
        
        /// <remarks/>
        InsuranceType,
        
        /// <remarks/>
        InsuranceBoxType,
        
        /// <remarks/>
        Shape,
        
        /// <remarks/>
        EducationLevel,
        
        /// <remarks/>
        Religion,
        
        /// <remarks/>
        Job,
        
        /// <remarks/>
        Nationality,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum NotifyType {
        
        /// <remarks/>
        SendToElvoNex,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum NotifyStatus {
        
        /// <remarks/>
        Wait,
    }
}
