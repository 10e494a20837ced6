// Client proxy part for the ePages OrderService 2011/01 (rpc/encoded), written from its WSDL with
// the members the code uses; the other parts are OrderService.cs, Webservice.cs and Reference.cs.
namespace de.welrotix.ShopConnector.OrderServiceRef {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="bind_Order_SOAP", Namespace="urn://epages.de/WebService/OrderService/2011/01")]
    public partial class OrderService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/OrderService/2011/01#getInfo", RequestNamespace="urn://epages.de/WebService/OrderService/2011/01", ResponseNamespace="urn://epages.de/WebService/OrderService/2011/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("Orders")]
        public TGetInfo_Return[] getInfo(string[] Orders, string[] Attributes, string[] AddressAttributes, string[] LineItemAttributes, string[] LanguageCodes) {
            object[] results = this.Invoke("getInfo", new object[] {
                        Orders,
                        Attributes,
                        AddressAttributes,
                        LineItemAttributes,
                        LanguageCodes});
            return ((TGetInfo_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/OrderService/2011/01#update", RequestNamespace="urn://epages.de/WebService/OrderService/2011/01", ResponseNamespace="urn://epages.de/WebService/OrderService/2011/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("Orders")]
        public TUpdate_Return[] update(TUpdate_Input[] Orders) {
            object[] results = this.Invoke("update", new object[] {
                        Orders});
            return ((TUpdate_Return[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/OrderService/2011/01#find", RequestNamespace="urn://epages.de/WebService/OrderService/2011/01", ResponseNamespace="urn://epages.de/WebService/OrderService/2011/01")]
        [return: System.Xml.Serialization.SoapElementAttribute("Orders")]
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public partial class TGetInfo_Return {
        
        private string pathField;
        
        private string aliasField;
        
        private string customerField;
        
        private System.DateTime creationDateField;
        
        private TLineItemContainerOut lineItemContainerField;
        
        private TAddressNamed billingAddressField;
        
        private TAddressNamed shippingAddressField;
        
        private TAttribute[] attributesField;
        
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
        
        public string Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
        
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        public TLineItemContainerOut LineItemContainer {
            get {
                return this.lineItemContainerField;
            }
            set {
                this.lineItemContainerField = value;
            }
        }
        
        public TAddressNamed BillingAddress {
            get {
                return this.billingAddressField;
            }
            set {
                this.billingAddressField = value;
            }
        }
        
        public TAddressNamed ShippingAddress {
            get {
                return this.shippingAddressField;
            }
            set {
                this.shippingAddressField = value;
            }
        }
        
        public TAttribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public partial class TLineItemContainerIn {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class existsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal existsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal deleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}
