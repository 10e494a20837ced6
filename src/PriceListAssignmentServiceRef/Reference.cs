namespace de.welrotix.ShopConnector.PriceListAssignmentServiceRef {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="bind_PriceListAssignment_SOAP", Namespace="urn://epages.de/WebService/PriceListAssignmentService/2005/01")]
    public partial class PriceListAssignmentService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PriceListAssignmentService() {
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/PriceListAssignmentService/2005/01#setScalePrices", RequestNamespace="urn://epages.de/WebService/PriceListAssignmentService/2005/01", ResponseNamespace="urn://epages.de/WebService/PriceListAssignmentService/2005/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("Products")]
        public TSetScalePrices_Return[] setScalePrices(TSetScalePrices_Input[] Products) {
            object[] results = this.Invoke("setScalePrices", new object[] {
                        Products});
            return ((TSetScalePrices_Return[])(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListAssignmentTypes/2005/01")]
    public partial class TSetScalePrices_Input {
        
        private string productField;
        
        private string priceListField;
        
        private TScalePrice[] scalePricesField;
        
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        public string PriceList {
            get {
                return this.priceListField;
            }
            set {
                this.priceListField = value;
            }
        }
        
        public TScalePrice[] ScalePrices {
            get {
                return this.scalePricesField;
            }
            set {
                this.scalePricesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListAssignmentTypes/2005/01")]
    public partial class TScalePrice {
        
        private float quantityField;
        
        private float priceField;
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/PriceListAssignmentTypes/2005/01")]
    public partial class TSetScalePrices_Return {
        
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
