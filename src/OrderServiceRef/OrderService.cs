namespace de.welrotix.ShopConnector.OrderServiceRef {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class findCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TLineItemContainerOut {
        
        private string localeIDField;
        
        private string languageCodeField;
        
        private string currencyIDField;
        
        private string taxAreaField;
        
        private string taxAreaNameField;
        
        private string taxModelField;
        
        private float grandTotalField;
        
        private float totalBeforeTaxField;
        
        private float totalTaxField;
        
        private TProductLineItemOut[] productLineItemsField;
        
        private TTaxLineItem[] taxLineItemsField;
        
        private TPaymentLineItem paymentLineItemField;
        
        private TShippingLineItem shippingLineItemField;
        
        private TCouponLineItem[] couponLineItemsField;
        
        private TShippingOptionLineItem[] shippingOptionLineItemsField;
        
        private TGlobalValueDiscountLineItem[] globalValueDiscountLineItemsField;
        
        private TPaymentDiscountLineItem[] paymentDiscountLineItemsField;
        
        private TEcoParticipationLineItem[] ecoParticipationLineItemsField;
        
        public string LocaleID {
            get {
                return this.localeIDField;
            }
            set {
                this.localeIDField = value;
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
        
        public string CurrencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
            }
        }
        
        public string TaxArea {
            get {
                return this.taxAreaField;
            }
            set {
                this.taxAreaField = value;
            }
        }
        
        public string TaxAreaName {
            get {
                return this.taxAreaNameField;
            }
            set {
                this.taxAreaNameField = value;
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
        
        public float GrandTotal {
            get {
                return this.grandTotalField;
            }
            set {
                this.grandTotalField = value;
            }
        }
        
        public float TotalBeforeTax {
            get {
                return this.totalBeforeTaxField;
            }
            set {
                this.totalBeforeTaxField = value;
            }
        }
        
        public float TotalTax {
            get {
                return this.totalTaxField;
            }
            set {
                this.totalTaxField = value;
            }
        }
        
        public TProductLineItemOut[] ProductLineItems {
            get {
                return this.productLineItemsField;
            }
            set {
                this.productLineItemsField = value;
            }
        }
        
        public TTaxLineItem[] TaxLineItems {
            get {
                return this.taxLineItemsField;
            }
            set {
                this.taxLineItemsField = value;
            }
        }
        
        public TPaymentLineItem PaymentLineItem {
            get {
                return this.paymentLineItemField;
            }
            set {
                this.paymentLineItemField = value;
            }
        }
        
        public TShippingLineItem ShippingLineItem {
            get {
                return this.shippingLineItemField;
            }
            set {
                this.shippingLineItemField = value;
            }
        }
        
        public TCouponLineItem[] CouponLineItems {
            get {
                return this.couponLineItemsField;
            }
            set {
                this.couponLineItemsField = value;
            }
        }
        
        public TShippingOptionLineItem[] ShippingOptionLineItems {
            get {
                return this.shippingOptionLineItemsField;
            }
            set {
                this.shippingOptionLineItemsField = value;
            }
        }
        
        public TGlobalValueDiscountLineItem[] GlobalValueDiscountLineItems {
            get {
                return this.globalValueDiscountLineItemsField;
            }
            set {
                this.globalValueDiscountLineItemsField = value;
            }
        }
        
        public TPaymentDiscountLineItem[] PaymentDiscountLineItems {
            get {
                return this.paymentDiscountLineItemsField;
            }
            set {
                this.paymentDiscountLineItemsField = value;
            }
        }
        
        public TEcoParticipationLineItem[] EcoParticipationLineItems {
            get {
                return this.ecoParticipationLineItemsField;
            }
            set {
                this.ecoParticipationLineItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/ShopTypes/2011/01")]
    public class TAddressNamed {
        
        private string aliasField;
        
        private string displayNameField;
        
        private string addressExtensionField;
        
        private string streetField;
        
        private string street2Field;
        
        private string codePorteField;
        
        private string zipcodeField;
        
        private string cityField;
        
        private string stateField;
        
        private string countryIDField;
        
        private string eMailField;
        
        private string phoneField;
        
        private string faxField;
        
        private System.DateTime verifiedOnField;
        
        private bool verifiedOnFieldSpecified;
        
        private string salutationField;
        
        private string titleField;
        
        private string firstNameField;
        
        private string middleNameField;
        
        private string lastNameField;
        
        private string eMailPrivateField;
        
        private string eMailBusinessField;
        
        private string phonePrivateField;
        
        private string phoneBusinessField;
        
        private string phoneCellField;
        
        private string genderField;
        
        private string companyField;
        
        private string departmentField;
        
        private string jobTitleField;
        
        private System.DateTime birthdayField;
        
        private bool birthdayFieldSpecified;
        
        private string vATIDField;
        
        private string bankCodeField;
        
        private string bankNameField;
        
        private string bankAccountNoField;
        
        private string bankAccountHolderField;
        
        private string uRLField;
        
        private TAttribute[] attributesField;
        
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        public string AddressExtension {
            get {
                return this.addressExtensionField;
            }
            set {
                this.addressExtensionField = value;
            }
        }
        
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        public string Street2 {
            get {
                return this.street2Field;
            }
            set {
                this.street2Field = value;
            }
        }
        
        public string CodePorte {
            get {
                return this.codePorteField;
            }
            set {
                this.codePorteField = value;
            }
        }
        
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string CountryID {
            get {
                return this.countryIDField;
            }
            set {
                this.countryIDField = value;
            }
        }
        
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public System.DateTime VerifiedOn {
            get {
                return this.verifiedOnField;
            }
            set {
                this.verifiedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool VerifiedOnSpecified {
            get {
                return this.verifiedOnFieldSpecified;
            }
            set {
                this.verifiedOnFieldSpecified = value;
            }
        }
        
        public string Salutation {
            get {
                return this.salutationField;
            }
            set {
                this.salutationField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string MiddleName {
            get {
                return this.middleNameField;
            }
            set {
                this.middleNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string EMailPrivate {
            get {
                return this.eMailPrivateField;
            }
            set {
                this.eMailPrivateField = value;
            }
        }
        
        public string EMailBusiness {
            get {
                return this.eMailBusinessField;
            }
            set {
                this.eMailBusinessField = value;
            }
        }
        
        public string PhonePrivate {
            get {
                return this.phonePrivateField;
            }
            set {
                this.phonePrivateField = value;
            }
        }
        
        public string PhoneBusiness {
            get {
                return this.phoneBusinessField;
            }
            set {
                this.phoneBusinessField = value;
            }
        }
        
        public string PhoneCell {
            get {
                return this.phoneCellField;
            }
            set {
                this.phoneCellField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        public string Department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
        
        public string JobTitle {
            get {
                return this.jobTitleField;
            }
            set {
                this.jobTitleField = value;
            }
        }
        
        public System.DateTime Birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool BirthdaySpecified {
            get {
                return this.birthdayFieldSpecified;
            }
            set {
                this.birthdayFieldSpecified = value;
            }
        }
        
        public string VATID {
            get {
                return this.vATIDField;
            }
            set {
                this.vATIDField = value;
            }
        }
        
        public string BankCode {
            get {
                return this.bankCodeField;
            }
            set {
                this.bankCodeField = value;
            }
        }
        
        public string BankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }
        
        public string BankAccountNo {
            get {
                return this.bankAccountNoField;
            }
            set {
                this.bankAccountNoField = value;
            }
        }
        
        public string BankAccountHolder {
            get {
                return this.bankAccountHolderField;
            }
            set {
                this.bankAccountHolderField = value;
            }
        }
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public class TAttribute {
        
        private string nameField;
        
        private string valueField;
        
        private TLocalizedValue[] localizedValuesField;
        
        private string typeField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        public TLocalizedValue[] LocalizedValues {
            get {
                return this.localizedValuesField;
            }
            set {
                this.localizedValuesField = value;
            }
        }
        
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public class TError {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TProductLineItemOut {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string productField;
        
        private string taxClassField;
        
        private float lineItemPriceField;
        
        private float basePriceField;
        
        private float quantityField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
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
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TTaxLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxAreaField;
        
        private string taxMatrixField;
        
        private string taxClassField;
        
        private float lineItemPriceField;
        
        private float basePriceField;
        
        private float quantityField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public string TaxArea {
            get {
                return this.taxAreaField;
            }
            set {
                this.taxAreaField = value;
            }
        }
        
        public string TaxMatrix {
            get {
                return this.taxMatrixField;
            }
            set {
                this.taxMatrixField = value;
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
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TPaymentLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string paymentMethodField;
        
        private string paymentTypeField;
        
        private string taxClassField;
        
        private float lineItemPriceField;
        
        private float basePriceField;
        
        private float quantityField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public string PaymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
            }
        }
        
        public string PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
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
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TShippingLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string shippingMethodField;
        
        private string taxClassField;
        
        private float lineItemPriceField;
        
        private float basePriceField;
        
        private float quantityField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public string ShippingMethod {
            get {
                return this.shippingMethodField;
            }
            set {
                this.shippingMethodField = value;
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
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TCouponLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxClassField;
        
        private float quantityField;
        
        private float basePriceField;
        
        private float lineItemPriceField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        private string couponCodeField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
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
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
        
        public string CouponCode {
            get {
                return this.couponCodeField;
            }
            set {
                this.couponCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TShippingOptionLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxClassField;
        
        private float quantityField;
        
        private float basePriceField;
        
        private float lineItemPriceField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        private string choiceField;
        
        private string choiceNameField;
        
        private string commentField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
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
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
        
        public string Choice {
            get {
                return this.choiceField;
            }
            set {
                this.choiceField = value;
            }
        }
        
        public string ChoiceName {
            get {
                return this.choiceNameField;
            }
            set {
                this.choiceNameField = value;
            }
        }
        
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TGlobalValueDiscountLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxClassField;
        
        private float quantityField;
        
        private float basePriceField;
        
        private float lineItemPriceField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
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
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TPaymentDiscountLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxClassField;
        
        private float quantityField;
        
        private float basePriceField;
        
        private float lineItemPriceField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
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
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public class TEcoParticipationLineItem {
        
        private string classField;
        
        private string nameField;
        
        private string sKUField;
        
        private string taxClassField;
        
        private float quantityField;
        
        private float basePriceField;
        
        private float lineItemPriceField;
        
        private float discountField;
        
        private float taxRateField;
        
        private float taxAmountField;
        
        private TAttribute[] attributesField;
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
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
        
        public float Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public float BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        public float LineItemPrice {
            get {
                return this.lineItemPriceField;
            }
            set {
                this.lineItemPriceField = value;
            }
        }
        
        public float Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/EpagesTypes/2005/01")]
    public class TLocalizedValue {
        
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
