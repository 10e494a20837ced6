namespace de.welrotix.ShopConnector.ProductServiceRef {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TUpdate_Input {
        
        private string pathField;
        
        private string classField;
        
        private TLocalizedValue[] nameField;
        
        private TLocalizedValue[] descriptionField;
        
        private TLocalizedValue[] textField;
        
        private TLocalizedValue[] keywordsField;
        
        private TLocalizedValue[] titleField;
        
        private string taxClassField;
        
        private bool isVisibleField;
        
        private bool isVisibleFieldSpecified;
        
        private bool isNewField;
        
        private bool isNewFieldSpecified;
        
        private bool isDailyPriceField;
        
        private bool isDailyPriceFieldSpecified;
        
        private string orderUnitField;
        
        private float priceQuantityField;
        
        private bool priceQuantityFieldSpecified;
        
        private float minOrderField;
        
        private bool minOrderFieldSpecified;
        
        private float intervalOrderField;
        
        private bool intervalOrderFieldSpecified;
        
        private string weightUnitField;
        
        private float weightField;
        
        private bool weightFieldSpecified;
        
        private string refUnitField;
        
        private float refAmountField;
        
        private bool refAmountFieldSpecified;
        
        private float refContentAmountField;
        
        private bool refContentAmountFieldSpecified;
        
        private float stockLevelField;
        
        private bool stockLevelFieldSpecified;
        
        private float stockLevelAlertField;
        
        private bool stockLevelAlertFieldSpecified;
        
        private string manufacturerField;
        
        private string manufacturerSKUField;
        
        private string deliveryPeriodField;
        
        private float lengthField;
        
        private bool lengthFieldSpecified;
        
        private float widthField;
        
        private bool widthFieldSpecified;
        
        private float heightField;
        
        private bool heightFieldSpecified;
        
        private bool isAvailableField;
        
        private bool isAvailableFieldSpecified;
        
        private TLocalizedValue[] availabilityCommentField;
        
        private System.DateTime availabilityDateField;
        
        private bool availabilityDateFieldSpecified;
        
        private TLocalizedValue[] uRIField;
        
        private bool isDownloadProductField;
        
        private string maxDownloadTimeField;
        
        private string maxDownloadCountField;
        
        private TDownload[] downloadProductMapsField;
        
        private string defaultSubProductField;
        
        private bool isDefaultField;
        
        private bool isDefaultFieldSpecified;
        
        private bool hasSubOwnPricesField;
        
        private bool hasSubOwnPricesFieldSpecified;
        
        private TProductPrice[] productPricesField;
        
        private TProductPrice[] manufacturerPricesField;
        
        private TProductPrice[] depositPricesField;
        
        private TProductPrice[] ecoParticipationPricesField;
        
        private TProductPrice[] prepaymentPricesField;
        
        private string prepaymentTypeField;
        
        private float prepaymentValueField;
        
        private bool prepaymentValueFieldSpecified;
        
        private TShippingMethod[] shippingMethodsField;
        
        private TAttribute[] attributesField;
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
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
        
        public TLocalizedValue[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public TLocalizedValue[] Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
        
        public TLocalizedValue[] Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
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
        
        public bool IsVisible {
            get {
                return this.isVisibleField;
            }
            set {
                this.isVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsVisibleSpecified {
            get {
                return this.isVisibleFieldSpecified;
            }
            set {
                this.isVisibleFieldSpecified = value;
            }
        }
        
        public bool IsNew {
            get {
                return this.isNewField;
            }
            set {
                this.isNewField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsNewSpecified {
            get {
                return this.isNewFieldSpecified;
            }
            set {
                this.isNewFieldSpecified = value;
            }
        }
        
        public bool IsDailyPrice {
            get {
                return this.isDailyPriceField;
            }
            set {
                this.isDailyPriceField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsDailyPriceSpecified {
            get {
                return this.isDailyPriceFieldSpecified;
            }
            set {
                this.isDailyPriceFieldSpecified = value;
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
        
        public float PriceQuantity {
            get {
                return this.priceQuantityField;
            }
            set {
                this.priceQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PriceQuantitySpecified {
            get {
                return this.priceQuantityFieldSpecified;
            }
            set {
                this.priceQuantityFieldSpecified = value;
            }
        }
        
        public float MinOrder {
            get {
                return this.minOrderField;
            }
            set {
                this.minOrderField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool MinOrderSpecified {
            get {
                return this.minOrderFieldSpecified;
            }
            set {
                this.minOrderFieldSpecified = value;
            }
        }
        
        public float IntervalOrder {
            get {
                return this.intervalOrderField;
            }
            set {
                this.intervalOrderField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IntervalOrderSpecified {
            get {
                return this.intervalOrderFieldSpecified;
            }
            set {
                this.intervalOrderFieldSpecified = value;
            }
        }
        
        public string WeightUnit {
            get {
                return this.weightUnitField;
            }
            set {
                this.weightUnitField = value;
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
        
        public string RefUnit {
            get {
                return this.refUnitField;
            }
            set {
                this.refUnitField = value;
            }
        }
        
        public float RefAmount {
            get {
                return this.refAmountField;
            }
            set {
                this.refAmountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool RefAmountSpecified {
            get {
                return this.refAmountFieldSpecified;
            }
            set {
                this.refAmountFieldSpecified = value;
            }
        }
        
        public float RefContentAmount {
            get {
                return this.refContentAmountField;
            }
            set {
                this.refContentAmountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool RefContentAmountSpecified {
            get {
                return this.refContentAmountFieldSpecified;
            }
            set {
                this.refContentAmountFieldSpecified = value;
            }
        }
        
        public float StockLevel {
            get {
                return this.stockLevelField;
            }
            set {
                this.stockLevelField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool StockLevelSpecified {
            get {
                return this.stockLevelFieldSpecified;
            }
            set {
                this.stockLevelFieldSpecified = value;
            }
        }
        
        public float StockLevelAlert {
            get {
                return this.stockLevelAlertField;
            }
            set {
                this.stockLevelAlertField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool StockLevelAlertSpecified {
            get {
                return this.stockLevelAlertFieldSpecified;
            }
            set {
                this.stockLevelAlertFieldSpecified = value;
            }
        }
        
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        public string ManufacturerSKU {
            get {
                return this.manufacturerSKUField;
            }
            set {
                this.manufacturerSKUField = value;
            }
        }
        
        public string DeliveryPeriod {
            get {
                return this.deliveryPeriodField;
            }
            set {
                this.deliveryPeriodField = value;
            }
        }
        
        public float Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        public float Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool WidthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        public float Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool HeightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        public bool IsAvailable {
            get {
                return this.isAvailableField;
            }
            set {
                this.isAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsAvailableSpecified {
            get {
                return this.isAvailableFieldSpecified;
            }
            set {
                this.isAvailableFieldSpecified = value;
            }
        }
        
        public TLocalizedValue[] AvailabilityComment {
            get {
                return this.availabilityCommentField;
            }
            set {
                this.availabilityCommentField = value;
            }
        }
        
        public System.DateTime AvailabilityDate {
            get {
                return this.availabilityDateField;
            }
            set {
                this.availabilityDateField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool AvailabilityDateSpecified {
            get {
                return this.availabilityDateFieldSpecified;
            }
            set {
                this.availabilityDateFieldSpecified = value;
            }
        }
        
        public TLocalizedValue[] URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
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
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string MaxDownloadTime {
            get {
                return this.maxDownloadTimeField;
            }
            set {
                this.maxDownloadTimeField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string MaxDownloadCount {
            get {
                return this.maxDownloadCountField;
            }
            set {
                this.maxDownloadCountField = value;
            }
        }
        
        public TDownload[] DownloadProductMaps {
            get {
                return this.downloadProductMapsField;
            }
            set {
                this.downloadProductMapsField = value;
            }
        }
        
        public string DefaultSubProduct {
            get {
                return this.defaultSubProductField;
            }
            set {
                this.defaultSubProductField = value;
            }
        }
        
        public bool IsDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsDefaultSpecified {
            get {
                return this.isDefaultFieldSpecified;
            }
            set {
                this.isDefaultFieldSpecified = value;
            }
        }
        
        public bool HasSubOwnPrices {
            get {
                return this.hasSubOwnPricesField;
            }
            set {
                this.hasSubOwnPricesField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool HasSubOwnPricesSpecified {
            get {
                return this.hasSubOwnPricesFieldSpecified;
            }
            set {
                this.hasSubOwnPricesFieldSpecified = value;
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
        
        public TProductPrice[] ManufacturerPrices {
            get {
                return this.manufacturerPricesField;
            }
            set {
                this.manufacturerPricesField = value;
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
        
        public TProductPrice[] EcoParticipationPrices {
            get {
                return this.ecoParticipationPricesField;
            }
            set {
                this.ecoParticipationPricesField = value;
            }
        }
        
        public TProductPrice[] PrepaymentPrices {
            get {
                return this.prepaymentPricesField;
            }
            set {
                this.prepaymentPricesField = value;
            }
        }
        
        public string PrepaymentType {
            get {
                return this.prepaymentTypeField;
            }
            set {
                this.prepaymentTypeField = value;
            }
        }
        
        public float PrepaymentValue {
            get {
                return this.prepaymentValueField;
            }
            set {
                this.prepaymentValueField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PrepaymentValueSpecified {
            get {
                return this.prepaymentValueFieldSpecified;
            }
            set {
                this.prepaymentValueFieldSpecified = value;
            }
        }
        
        public TShippingMethod[] ShippingMethods {
            get {
                return this.shippingMethodsField;
            }
            set {
                this.shippingMethodsField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class updateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal updateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TUpdate_Return[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TUpdate_Return[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductTypes/2011/10")]
    public partial class TCreate_Return {
        
        private string aliasField;
        
        private string pathField;
        
        private bool createdField;
        
        private bool createdFieldSpecified;
        
        private TError errorField;
        
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public bool created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool createdSpecified {
            get {
                return this.createdFieldSpecified;
            }
            set {
                this.createdFieldSpecified = value;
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
    public partial class TCreate_Input {
        
        private string aliasField;
        
        private string classField;
        
        private TLocalizedValue[] nameField;
        
        private TLocalizedValue[] descriptionField;
        
        private TLocalizedValue[] textField;
        
        private TLocalizedValue[] keywordsField;
        
        private TLocalizedValue[] titleField;
        
        private string taxClassField;
        
        private bool isVisibleField;
        
        private bool isVisibleFieldSpecified;
        
        private bool isNewField;
        
        private bool isNewFieldSpecified;
        
        private bool isDailyPriceField;
        
        private bool isDailyPriceFieldSpecified;
        
        private string orderUnitField;
        
        private float priceQuantityField;
        
        private bool priceQuantityFieldSpecified;
        
        private float minOrderField;
        
        private bool minOrderFieldSpecified;
        
        private float intervalOrderField;
        
        private bool intervalOrderFieldSpecified;
        
        private string weightUnitField;
        
        private float weightField;
        
        private bool weightFieldSpecified;
        
        private string refUnitField;
        
        private float refAmountField;
        
        private bool refAmountFieldSpecified;
        
        private float refContentAmountField;
        
        private bool refContentAmountFieldSpecified;
        
        private float stockLevelField;
        
        private bool stockLevelFieldSpecified;
        
        private float stockLevelAlertField;
        
        private bool stockLevelAlertFieldSpecified;
        
        private string manufacturerField;
        
        private string manufacturerSKUField;
        
        private string deliveryPeriodField;
        
        private float lengthField;
        
        private bool lengthFieldSpecified;
        
        private float widthField;
        
        private bool widthFieldSpecified;
        
        private float heightField;
        
        private bool heightFieldSpecified;
        
        private bool isAvailableField;
        
        private bool isAvailableFieldSpecified;
        
        private TLocalizedValue[] availabilityCommentField;
        
        private System.DateTime availabilityDateField;
        
        private bool availabilityDateFieldSpecified;
        
        private TLocalizedValue[] uRIField;
        
        private bool isDownloadProductField;
        
        private string maxDownloadTimeField;
        
        private string maxDownloadCountField;
        
        private TDownload[] downloadProductMapsField;
        
        private string superProductField;
        
        private string defaultSubProductField;
        
        private bool isDefaultField;
        
        private bool isDefaultFieldSpecified;
        
        private bool hasSubOwnPricesField;
        
        private bool hasSubOwnPricesFieldSpecified;
        
        private TAttribute[] variationAttributesField;
        
        private TProductPrice[] productPricesField;
        
        private TProductPrice[] manufacturerPricesField;
        
        private TProductPrice[] depositPricesField;
        
        private TProductPrice[] ecoParticipationPricesField;
        
        private TProductPrice[] prepaymentPricesField;
        
        private string prepaymentTypeField;
        
        private float prepaymentValueField;
        
        private bool prepaymentValueFieldSpecified;
        
        private TShippingMethod[] shippingMethodsField;
        
        private TAttribute[] attributesField;
        
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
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
        
        public TLocalizedValue[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public TLocalizedValue[] Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
        
        public TLocalizedValue[] Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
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
        
        public bool IsVisible {
            get {
                return this.isVisibleField;
            }
            set {
                this.isVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsVisibleSpecified {
            get {
                return this.isVisibleFieldSpecified;
            }
            set {
                this.isVisibleFieldSpecified = value;
            }
        }
        
        public bool IsNew {
            get {
                return this.isNewField;
            }
            set {
                this.isNewField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsNewSpecified {
            get {
                return this.isNewFieldSpecified;
            }
            set {
                this.isNewFieldSpecified = value;
            }
        }
        
        public bool IsDailyPrice {
            get {
                return this.isDailyPriceField;
            }
            set {
                this.isDailyPriceField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsDailyPriceSpecified {
            get {
                return this.isDailyPriceFieldSpecified;
            }
            set {
                this.isDailyPriceFieldSpecified = value;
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
        
        public float PriceQuantity {
            get {
                return this.priceQuantityField;
            }
            set {
                this.priceQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PriceQuantitySpecified {
            get {
                return this.priceQuantityFieldSpecified;
            }
            set {
                this.priceQuantityFieldSpecified = value;
            }
        }
        
        public float MinOrder {
            get {
                return this.minOrderField;
            }
            set {
                this.minOrderField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool MinOrderSpecified {
            get {
                return this.minOrderFieldSpecified;
            }
            set {
                this.minOrderFieldSpecified = value;
            }
        }
        
        public float IntervalOrder {
            get {
                return this.intervalOrderField;
            }
            set {
                this.intervalOrderField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IntervalOrderSpecified {
            get {
                return this.intervalOrderFieldSpecified;
            }
            set {
                this.intervalOrderFieldSpecified = value;
            }
        }
        
        public string WeightUnit {
            get {
                return this.weightUnitField;
            }
            set {
                this.weightUnitField = value;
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
        
        public string RefUnit {
            get {
                return this.refUnitField;
            }
            set {
                this.refUnitField = value;
            }
        }
        
        public float RefAmount {
            get {
                return this.refAmountField;
            }
            set {
                this.refAmountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool RefAmountSpecified {
            get {
                return this.refAmountFieldSpecified;
            }
            set {
                this.refAmountFieldSpecified = value;
            }
        }
        
        public float RefContentAmount {
            get {
                return this.refContentAmountField;
            }
            set {
                this.refContentAmountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool RefContentAmountSpecified {
            get {
                return this.refContentAmountFieldSpecified;
            }
            set {
                this.refContentAmountFieldSpecified = value;
            }
        }
        
        public float StockLevel {
            get {
                return this.stockLevelField;
            }
            set {
                this.stockLevelField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool StockLevelSpecified {
            get {
                return this.stockLevelFieldSpecified;
            }
            set {
                this.stockLevelFieldSpecified = value;
            }
        }
        
        public float StockLevelAlert {
            get {
                return this.stockLevelAlertField;
            }
            set {
                this.stockLevelAlertField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool StockLevelAlertSpecified {
            get {
                return this.stockLevelAlertFieldSpecified;
            }
            set {
                this.stockLevelAlertFieldSpecified = value;
            }
        }
        
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        public string ManufacturerSKU {
            get {
                return this.manufacturerSKUField;
            }
            set {
                this.manufacturerSKUField = value;
            }
        }
        
        public string DeliveryPeriod {
            get {
                return this.deliveryPeriodField;
            }
            set {
                this.deliveryPeriodField = value;
            }
        }
        
        public float Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        public float Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool WidthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        public float Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool HeightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        public bool IsAvailable {
            get {
                return this.isAvailableField;
            }
            set {
                this.isAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsAvailableSpecified {
            get {
                return this.isAvailableFieldSpecified;
            }
            set {
                this.isAvailableFieldSpecified = value;
            }
        }
        
        public TLocalizedValue[] AvailabilityComment {
            get {
                return this.availabilityCommentField;
            }
            set {
                this.availabilityCommentField = value;
            }
        }
        
        public System.DateTime AvailabilityDate {
            get {
                return this.availabilityDateField;
            }
            set {
                this.availabilityDateField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool AvailabilityDateSpecified {
            get {
                return this.availabilityDateFieldSpecified;
            }
            set {
                this.availabilityDateFieldSpecified = value;
            }
        }
        
        public TLocalizedValue[] URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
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
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string MaxDownloadTime {
            get {
                return this.maxDownloadTimeField;
            }
            set {
                this.maxDownloadTimeField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string MaxDownloadCount {
            get {
                return this.maxDownloadCountField;
            }
            set {
                this.maxDownloadCountField = value;
            }
        }
        
        public TDownload[] DownloadProductMaps {
            get {
                return this.downloadProductMapsField;
            }
            set {
                this.downloadProductMapsField = value;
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
        
        public string DefaultSubProduct {
            get {
                return this.defaultSubProductField;
            }
            set {
                this.defaultSubProductField = value;
            }
        }
        
        public bool IsDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsDefaultSpecified {
            get {
                return this.isDefaultFieldSpecified;
            }
            set {
                this.isDefaultFieldSpecified = value;
            }
        }
        
        public bool HasSubOwnPrices {
            get {
                return this.hasSubOwnPricesField;
            }
            set {
                this.hasSubOwnPricesField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool HasSubOwnPricesSpecified {
            get {
                return this.hasSubOwnPricesFieldSpecified;
            }
            set {
                this.hasSubOwnPricesFieldSpecified = value;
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
        
        public TProductPrice[] ManufacturerPrices {
            get {
                return this.manufacturerPricesField;
            }
            set {
                this.manufacturerPricesField = value;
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
        
        public TProductPrice[] EcoParticipationPrices {
            get {
                return this.ecoParticipationPricesField;
            }
            set {
                this.ecoParticipationPricesField = value;
            }
        }
        
        public TProductPrice[] PrepaymentPrices {
            get {
                return this.prepaymentPricesField;
            }
            set {
                this.prepaymentPricesField = value;
            }
        }
        
        public string PrepaymentType {
            get {
                return this.prepaymentTypeField;
            }
            set {
                this.prepaymentTypeField = value;
            }
        }
        
        public float PrepaymentValue {
            get {
                return this.prepaymentValueField;
            }
            set {
                this.prepaymentValueField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PrepaymentValueSpecified {
            get {
                return this.prepaymentValueFieldSpecified;
            }
            set {
                this.prepaymentValueFieldSpecified = value;
            }
        }
        
        public TShippingMethod[] ShippingMethods {
            get {
                return this.shippingMethodsField;
            }
            set {
                this.shippingMethodsField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class createCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal createCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TCreate_Return[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TCreate_Return[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ProductService/2011/10")]
    public partial class TFind_Input {
        
        private string textField;
        
        private string languageCodeField;
        
        private string aliasField;
        
        private string classField;
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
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
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class findCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal findCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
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
}
