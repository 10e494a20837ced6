namespace de.welrotix.ShopConnector.PriceListServiceRef {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="bind_PriceList_SOAP", Namespace="urn://epages.de/WebService/PriceListService/2005/01")]
    public partial class PriceListService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PriceListService() {
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/PriceListService/2005/01#update", RequestNamespace="urn://epages.de/WebService/PriceListService/2005/01", ResponseNamespace="urn://epages.de/WebService/PriceListService/2005/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("PriceLists")]
        public TUpdate_Return[] update(TUpdate_Input[] PriceLists) {
            object[] results = this.Invoke("update", new object[] {
                        PriceLists});
            return ((TUpdate_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/PriceListService/2005/01#create", RequestNamespace="urn://epages.de/WebService/PriceListService/2005/01", ResponseNamespace="urn://epages.de/WebService/PriceListService/2005/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("PriceLists")]
        public TCreate_Return[] create(TCreate_Input[] PriceLists) {
            object[] results = this.Invoke("create", new object[] {
                        PriceLists});
            return ((TCreate_Return[])(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListTypes/2005/01")]
    public partial class TCreate_Input {
        
        private string aliasField;
        
        private TLocalizedValue[] nameField;
        
        private string currencyIDField;
        
        private string taxModelField;
        
        private System.DateTime validFromField;
        
        private System.DateTime validToField;
        
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        public TLocalizedValue[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string CurrencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
            }
        }
        
        public string TaxModel {
            get {
                return this.taxModelField;
            }
            set {
                this.taxModelField = value;
            }
        }
        
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        public System.DateTime ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListTypes/2005/01")]
    public partial class TCreate_Return {
        
        private TError errorField;
        
        public TError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListTypes/2005/01")]
    public partial class TUpdate_Input {
        
        private string pathField;
        
        private TLocalizedValue[] nameField;
        
        private string taxModelField;
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public TLocalizedValue[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string TaxModel {
            get {
                return this.taxModelField;
            }
            set {
                this.taxModelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListTypes/2005/01")]
    public partial class TUpdate_Return {
        
        private TError errorField;
        
        public TError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public partial class TLocalizedValue {
        
        private string languageCodeField;
        
        private string valueField;
        
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public partial class TError {
    }
}
