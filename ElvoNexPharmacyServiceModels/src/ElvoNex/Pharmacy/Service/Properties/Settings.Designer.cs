namespace ElvoNex.Pharmacy.Service.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:10236/Service.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_Pharmacy_Service_ElvoNexSync_Service {
            get {
                return ((string)(this["ElvoNex_Pharmacy_Service_ElvoNexSync_Service"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://darman.iraninsurance.ir:80/ws")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_Pharmacy_Service_ObligationInquiry_obligationInquiryRequestService {
            get {
                return ((string)(this["ElvoNex_Pharmacy_Service_ObligationInquiry_obligationInquiryRequestService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://darman.iraninsurance.ir:80/ws")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_Pharmacy_Service_SedaRegisterCost_registerCostRequestService {
            get {
                return ((string)(this["ElvoNex_Pharmacy_Service_SedaRegisterCost_registerCostRequestService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://peste.krihio.ir/peste/services/AuthenticationService.Authenticationservi" +
            "ceHttpSoap11Endpoint/")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_Pharmacy_Service_AuthenticationService_AuthenticationService {
            get {
                return ((string)(this["ElvoNex_Pharmacy_Service_AuthenticationService_AuthenticationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://peste.krihio.ir/peste/services/PrescriptionManagementService.Prescripti" +
            "onManagementServiceHttpSoap11Endpoint/")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_Pharmacy_Service_PrescriptionManagementService_PrescriptionManagementService {
            get {
                return ((string)(this["ElvoNex_Pharmacy_Service_PrescriptionManagementService_PrescriptionManagementService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://peste.krihio.ir/peste/services/AuthenticationService.Authenticationservi" +
            "ceHttpSoap11Endpoint/")]
        public string ElvoNex_Pharamacy_Service_AuthenticationService_AuthenticationService {
            get {
                return ((string)(this["ElvoNex_Pharamacy_Service_AuthenticationService_AuthenticationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://darman.iraninsurance.ir:80/ws")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_HIX_Service_SedaRegisterCost_registerCostRequestService {
            get {
                return ((string)(this["ElvoNex_HIX_Service_SedaRegisterCost_registerCostRequestService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://peste.krihio.ir/services/PrescriptionManagementService.PrescriptionManag" +
            "ementServiceHttpSoap11Endpoint/")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_HIX_Service_PrescriptionManagementService_PrescriptionManagementService {
            get {
                return ((string)(this["ElvoNex_HIX_Service_PrescriptionManagementService_PrescriptionManagementService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://darman.iraninsurance.ir:80/ws")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_HIX_Service_ObligationInquiry_obligationInquiryRequestService {
            get {
                return ((string)(this["ElvoNex_HIX_Service_ObligationInquiry_obligationInquiryRequestService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://peste.krihio.ir:8080/services/AuthenticationService.Authenticationservi" +
            "ceHttpSoap11Endpoint/")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_HIX_Service_AuthenticationService_AuthenticationService {
            get {
                return ((string)(this["ElvoNex_HIX_Service_AuthenticationService_AuthenticationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:10236/Service.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ElvoNex_HIX_Service_ElvoNexSync_Service {
            get {
                return ((string)(this["ElvoNex_HIX_Service_ElvoNexSync_Service"]));
            }
        }
    }
}
