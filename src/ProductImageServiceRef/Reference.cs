namespace de.welrotix.ShopConnector.ProductImageServiceRef {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="bind_ProductImage_SOAP", Namespace="urn://epages.de/WebService/ProductImageService/2006/03")]
    public partial class ProductImageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ProductImageService() {
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn://epages.de/WebService/ProductImageService/2006/03#upload", RequestNamespace="urn://epages.de/WebService/ProductImageService/2006/03", ResponseNamespace="urn://epages.de/WebService/ProductImageService/2006/03")]
        [return: System.Xml.Serialization.SoapElementAttribute("Files")]
        public TUpload_Return[] upload(string TObjectPath, TUpload_Input ImageData) {
            object[] results = this.Invoke("upload", new object[] {
                        TObjectPath,
                        ImageData});
            return ((TUpload_Return[])(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductImageTypes/2006/03")]
    public partial class TUpload_Input {
        
        private TImageData[] imageDataField;
        
        public TImageData[] ImageData {
            get {
                return this.imageDataField;
            }
            set {
                this.imageDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductImageTypes/2006/03")]
    public partial class TImageData {
        
        private string fileNameField;
        
        private byte[] contentField;
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")]
        public byte[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductImageTypes/2006/03")]
    public partial class TUpload_Return {
    }
}
