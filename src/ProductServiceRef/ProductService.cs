namespace de.welrotix.ShopConnector.ProductServiceRef {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="bind_Product_SOAP", Namespace="urn://epages.de/WebService/ProductService/2011/10")]
    public partial class ProductService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ProductService() {
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/ProductService/2011/10#getInfo", RequestNamespace="urn://epages.de/WebService/ProductService/2011/10", ResponseNamespace="urn://epages.de/WebService/ProductService/2011/10")]
        [return: System.Xml.Serialization.SoapElementAttribute("Products")]
        public TGetInfo_Return[] getInfo(string[] Products, string[] Attributes, string[] LanguageCodes) {
            object[] results = this.Invoke("getInfo", new object[] {
                        Products,
                        Attributes,
                        LanguageCodes});
            return ((TGetInfo_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/ProductService/2011/10#update", RequestNamespace="urn://epages.de/WebService/ProductService/2011/10", ResponseNamespace="urn://epages.de/WebService/ProductService/2011/10")]
        [return: System.Xml.Serialization.SoapElementAttribute("Products")]
        public TUpdate_Return[] update(TUpdate_Input[] Products) {
            object[] results = this.Invoke("update", new object[] {
                        Products});
            return ((TUpdate_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/ProductService/2011/10#create", RequestNamespace="urn://epages.de/WebService/ProductService/2011/10", ResponseNamespace="urn://epages.de/WebService/ProductService/2011/10")]
        [return: System.Xml.Serialization.SoapElementAttribute("Products")]
        public TCreate_Return[] create(TCreate_Input[] Products) {
            object[] results = this.Invoke("create", new object[] {
                        Products});
            return ((TCreate_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/ProductService/2011/10#find", RequestNamespace="urn://epages.de/WebService/ProductService/2011/10", ResponseNamespace="urn://epages.de/WebService/ProductService/2011/10")]
        [return: System.Xml.Serialization.SoapElementAttribute("Products")]
        public string[] find(TFind_Input SearchParameters) {
            object[] results = this.Invoke("find", new object[] {
                        SearchParameters});
            return ((string[])(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TGetInfo_Return {
        
        private string pathField;
        
        private string aliasField;
        
        private TLocalizedValue[] nameField;
        
        private TLocalizedValue[] descriptionField;
        
        private string taxClassField;
        
        private string orderUnitField;
        
        private float weightField;
        
        private bool weightFieldSpecified;
        
        private bool isDownloadProductField;
        
        private string superProductField;
        
        private TAttribute[] variationAttributesField;
        
        private TProductPrice[] productPricesField;
        
        private TProductPrice[] depositPricesField;
        
        private TError errorField;
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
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
        
        public TLocalizedValue[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string TaxClass {
            get {
                return this.taxClassField;
            }
            set {
                this.taxClassField = value;
            }
        }
        
        public string OrderUnit {
            get {
                return this.orderUnitField;
            }
            set {
                this.orderUnitField = value;
            }
        }
        
        public float Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool WeightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
            }
        }
        
        public bool IsDownloadProduct {
            get {
                return this.isDownloadProductField;
            }
            set {
                this.isDownloadProductField = value;
            }
        }
        
        public string SuperProduct {
            get {
                return this.superProductField;
            }
            set {
                this.superProductField = value;
            }
        }
        
        public TAttribute[] VariationAttributes {
            get {
                return this.variationAttributesField;
            }
            set {
                this.variationAttributesField = value;
            }
        }
        
        public TProductPrice[] ProductPrices {
            get {
                return this.productPricesField;
            }
            set {
                this.productPricesField = value;
            }
        }
        
        public TProductPrice[] DepositPrices {
            get {
                return this.depositPricesField;
            }
            set {
                this.depositPricesField = value;
            }
        }
        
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TUpdate_Return {
        
        private string pathField;
        
        private TError errorField;
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TProductPrice {
        
        private float priceField;
        
        private string currencyIDField;
        
        private string taxModelField;
        
        public float Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TDownload {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TShippingMethod {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public partial class TAttribute {
        
        private string valueField;
        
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
        
        private string messageField;
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}
