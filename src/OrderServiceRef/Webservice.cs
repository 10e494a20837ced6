#pragma warning disable 1591

namespace de.welrotix.ShopConnector.OrderServiceRef {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public partial class TUpdate_Input {
        
        private string pathField;
        
        private string customerField;
        
        private string userField;
        
        private System.DateTime creationDateField;
        
        private bool creationDateFieldSpecified;
        
        private System.DateTime viewedOnField;
        
        private bool viewedOnFieldSpecified;
        
        private System.DateTime cancelledOnField;
        
        private bool cancelledOnFieldSpecified;
        
        private System.DateTime inProcessOnField;
        
        private bool inProcessOnFieldSpecified;
        
        private System.DateTime pendingOnField;
        
        private bool pendingOnFieldSpecified;
        
        private System.DateTime readyForShippingOnField;
        
        private bool readyForShippingOnFieldSpecified;
        
        private System.DateTime partlyDispatchedOnField;
        
        private bool partlyDispatchedOnFieldSpecified;
        
        private System.DateTime dispatchedOnField;
        
        private bool dispatchedOnFieldSpecified;
        
        private System.DateTime shippedOnField;
        
        private bool shippedOnFieldSpecified;
        
        private System.DateTime partlyPaidOnField;
        
        private bool partlyPaidOnFieldSpecified;
        
        private System.DateTime paidOnField;
        
        private bool paidOnFieldSpecified;
        
        private System.DateTime closedOnField;
        
        private bool closedOnFieldSpecified;
        
        private System.DateTime archivedOnField;
        
        private bool archivedOnFieldSpecified;
        
        private System.DateTime partlyInvoicedOnField;
        
        private bool partlyInvoicedOnFieldSpecified;
        
        private System.DateTime invoicedOnField;
        
        private bool invoicedOnFieldSpecified;
        
        private TLineItemContainerIn lineItemContainerField;

        private TAddressNamed billingAddressField;

        private TAddressNamed shippingAddressField;

        private TAttribute[] attributesField;
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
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
        
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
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
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool CreationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            set {
                this.creationDateFieldSpecified = value;
            }
        }
        
        public System.DateTime ViewedOn {
            get {
                return this.viewedOnField;
            }
            set {
                this.viewedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ViewedOnSpecified {
            get {
                return this.viewedOnFieldSpecified;
            }
            set {
                this.viewedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime CancelledOn {
            get {
                return this.cancelledOnField;
            }
            set {
                this.cancelledOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool CancelledOnSpecified {
            get {
                return this.cancelledOnFieldSpecified;
            }
            set {
                this.cancelledOnFieldSpecified = value;
            }
        }
        
        public System.DateTime InProcessOn {
            get {
                return this.inProcessOnField;
            }
            set {
                this.inProcessOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool InProcessOnSpecified {
            get {
                return this.inProcessOnFieldSpecified;
            }
            set {
                this.inProcessOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PendingOn {
            get {
                return this.pendingOnField;
            }
            set {
                this.pendingOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PendingOnSpecified {
            get {
                return this.pendingOnFieldSpecified;
            }
            set {
                this.pendingOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ReadyForShippingOn {
            get {
                return this.readyForShippingOnField;
            }
            set {
                this.readyForShippingOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ReadyForShippingOnSpecified {
            get {
                return this.readyForShippingOnFieldSpecified;
            }
            set {
                this.readyForShippingOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyDispatchedOn {
            get {
                return this.partlyDispatchedOnField;
            }
            set {
                this.partlyDispatchedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyDispatchedOnSpecified {
            get {
                return this.partlyDispatchedOnFieldSpecified;
            }
            set {
                this.partlyDispatchedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime DispatchedOn {
            get {
                return this.dispatchedOnField;
            }
            set {
                this.dispatchedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool DispatchedOnSpecified {
            get {
                return this.dispatchedOnFieldSpecified;
            }
            set {
                this.dispatchedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ShippedOn {
            get {
                return this.shippedOnField;
            }
            set {
                this.shippedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ShippedOnSpecified {
            get {
                return this.shippedOnFieldSpecified;
            }
            set {
                this.shippedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyPaidOn {
            get {
                return this.partlyPaidOnField;
            }
            set {
                this.partlyPaidOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyPaidOnSpecified {
            get {
                return this.partlyPaidOnFieldSpecified;
            }
            set {
                this.partlyPaidOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PaidOn {
            get {
                return this.paidOnField;
            }
            set {
                this.paidOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PaidOnSpecified {
            get {
                return this.paidOnFieldSpecified;
            }
            set {
                this.paidOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ClosedOn {
            get {
                return this.closedOnField;
            }
            set {
                this.closedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ClosedOnSpecified {
            get {
                return this.closedOnFieldSpecified;
            }
            set {
                this.closedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ArchivedOn {
            get {
                return this.archivedOnField;
            }
            set {
                this.archivedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ArchivedOnSpecified {
            get {
                return this.archivedOnFieldSpecified;
            }
            set {
                this.archivedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyInvoicedOn {
            get {
                return this.partlyInvoicedOnField;
            }
            set {
                this.partlyInvoicedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyInvoicedOnSpecified {
            get {
                return this.partlyInvoicedOnFieldSpecified;
            }
            set {
                this.partlyInvoicedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime InvoicedOn {
            get {
                return this.invoicedOnField;
            }
            set {
                this.invoicedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool InvoicedOnSpecified {
            get {
                return this.invoicedOnFieldSpecified;
            }
            set {
                this.invoicedOnFieldSpecified = value;
            }
        }
        
        public TLineItemContainerIn LineItemContainer {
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderTypes/2011/01")]
    public partial class TCreate_Input {
        
        private string aliasField;
        
        private string customerField;
        
        private string userField;
        
        private System.DateTime creationDateField;
        
        private System.DateTime viewedOnField;
        
        private bool viewedOnFieldSpecified;
        
        private System.DateTime cancelledOnField;
        
        private bool cancelledOnFieldSpecified;
        
        private System.DateTime inProcessOnField;
        
        private bool inProcessOnFieldSpecified;
        
        private System.DateTime pendingOnField;
        
        private bool pendingOnFieldSpecified;
        
        private System.DateTime readyForShippingOnField;
        
        private bool readyForShippingOnFieldSpecified;
        
        private System.DateTime partlyDispatchedOnField;
        
        private bool partlyDispatchedOnFieldSpecified;
        
        private System.DateTime dispatchedOnField;
        
        private bool dispatchedOnFieldSpecified;
        
        private System.DateTime shippedOnField;
        
        private bool shippedOnFieldSpecified;
        
        private System.DateTime partlyPaidOnField;
        
        private bool partlyPaidOnFieldSpecified;
        
        private System.DateTime paidOnField;
        
        private bool paidOnFieldSpecified;
        
        private System.DateTime closedOnField;
        
        private bool closedOnFieldSpecified;
        
        private System.DateTime archivedOnField;
        
        private bool archivedOnFieldSpecified;
        
        private System.DateTime partlyInvoicedOnField;
        
        private bool partlyInvoicedOnFieldSpecified;
        
        private System.DateTime invoicedOnField;
        
        private bool invoicedOnFieldSpecified;
        
        private TLineItemContainerIn lineItemContainerField;

        private TAddressNamed billingAddressField;

        private TAddressNamed shippingAddressField;

        private TAttribute[] attributesField;
        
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
        
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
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
        
        public System.DateTime ViewedOn {
            get {
                return this.viewedOnField;
            }
            set {
                this.viewedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ViewedOnSpecified {
            get {
                return this.viewedOnFieldSpecified;
            }
            set {
                this.viewedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime CancelledOn {
            get {
                return this.cancelledOnField;
            }
            set {
                this.cancelledOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool CancelledOnSpecified {
            get {
                return this.cancelledOnFieldSpecified;
            }
            set {
                this.cancelledOnFieldSpecified = value;
            }
        }
        
        public System.DateTime InProcessOn {
            get {
                return this.inProcessOnField;
            }
            set {
                this.inProcessOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool InProcessOnSpecified {
            get {
                return this.inProcessOnFieldSpecified;
            }
            set {
                this.inProcessOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PendingOn {
            get {
                return this.pendingOnField;
            }
            set {
                this.pendingOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PendingOnSpecified {
            get {
                return this.pendingOnFieldSpecified;
            }
            set {
                this.pendingOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ReadyForShippingOn {
            get {
                return this.readyForShippingOnField;
            }
            set {
                this.readyForShippingOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ReadyForShippingOnSpecified {
            get {
                return this.readyForShippingOnFieldSpecified;
            }
            set {
                this.readyForShippingOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyDispatchedOn {
            get {
                return this.partlyDispatchedOnField;
            }
            set {
                this.partlyDispatchedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyDispatchedOnSpecified {
            get {
                return this.partlyDispatchedOnFieldSpecified;
            }
            set {
                this.partlyDispatchedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime DispatchedOn {
            get {
                return this.dispatchedOnField;
            }
            set {
                this.dispatchedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool DispatchedOnSpecified {
            get {
                return this.dispatchedOnFieldSpecified;
            }
            set {
                this.dispatchedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ShippedOn {
            get {
                return this.shippedOnField;
            }
            set {
                this.shippedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ShippedOnSpecified {
            get {
                return this.shippedOnFieldSpecified;
            }
            set {
                this.shippedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyPaidOn {
            get {
                return this.partlyPaidOnField;
            }
            set {
                this.partlyPaidOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyPaidOnSpecified {
            get {
                return this.partlyPaidOnFieldSpecified;
            }
            set {
                this.partlyPaidOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PaidOn {
            get {
                return this.paidOnField;
            }
            set {
                this.paidOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PaidOnSpecified {
            get {
                return this.paidOnFieldSpecified;
            }
            set {
                this.paidOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ClosedOn {
            get {
                return this.closedOnField;
            }
            set {
                this.closedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ClosedOnSpecified {
            get {
                return this.closedOnFieldSpecified;
            }
            set {
                this.closedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime ArchivedOn {
            get {
                return this.archivedOnField;
            }
            set {
                this.archivedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ArchivedOnSpecified {
            get {
                return this.archivedOnFieldSpecified;
            }
            set {
                this.archivedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime PartlyInvoicedOn {
            get {
                return this.partlyInvoicedOnField;
            }
            set {
                this.partlyInvoicedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool PartlyInvoicedOnSpecified {
            get {
                return this.partlyInvoicedOnFieldSpecified;
            }
            set {
                this.partlyInvoicedOnFieldSpecified = value;
            }
        }
        
        public System.DateTime InvoicedOn {
            get {
                return this.invoicedOnField;
            }
            set {
                this.invoicedOnField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool InvoicedOnSpecified {
            get {
                return this.invoicedOnFieldSpecified;
            }
            set {
                this.invoicedOnFieldSpecified = value;
            }
        }
        
        public TLineItemContainerIn LineItemContainer {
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn://epages.de/WebService/OrderService/2011/01")]
    public partial class TFind_Input {
        
        private string aliasField;
        
        private string productField;
        
        private string customerField;
        
        private System.DateTime dateFromField;
        
        private bool dateFromFieldSpecified;
        
        private System.DateTime dateToField;
        
        private bool dateToFieldSpecified;
        
        private bool isViewedField;
        
        private bool isViewedFieldSpecified;
        
        private bool isCancelledField;
        
        private bool isCancelledFieldSpecified;
        
        private bool isInProcessField;
        
        private bool isInProcessFieldSpecified;
        
        private bool isPendingField;
        
        private bool isPendingFieldSpecified;
        
        private bool isReadyForShippingField;
        
        private bool isReadyForShippingFieldSpecified;
        
        private bool isPartlyDispatchedField;
        
        private bool isPartlyDispatchedFieldSpecified;
        
        private bool isDispatchedField;
        
        private bool isDispatchedFieldSpecified;
        
        private bool isShippedField;
        
        private bool isShippedFieldSpecified;
        
        private bool isPartlyPaidField;
        
        private bool isPartlyPaidFieldSpecified;
        
        private bool isPaidField;
        
        private bool isPaidFieldSpecified;
        
        private bool isClosedField;
        
        private bool isClosedFieldSpecified;
        
        private bool isArchivedField;
        
        private bool isArchivedFieldSpecified;
        
        private bool isPartlyInvoicedField;
        
        private bool isPartlyInvoicedFieldSpecified;
        
        private bool isInvoicedField;
        
        private bool isInvoicedFieldSpecified;
        
        private bool notViewedField;
        
        private bool notViewedFieldSpecified;
        
        private bool notCancelledField;
        
        private bool notCancelledFieldSpecified;
        
        private bool notInProcessField;
        
        private bool notInProcessFieldSpecified;
        
        private bool notPendingField;
        
        private bool notPendingFieldSpecified;
        
        private bool notReadyForShippingField;
        
        private bool notReadyForShippingFieldSpecified;
        
        private bool notPartlyDispatchedField;
        
        private bool notPartlyDispatchedFieldSpecified;
        
        private bool notDispatchedField;
        
        private bool notDispatchedFieldSpecified;
        
        private bool notShippedField;
        
        private bool notShippedFieldSpecified;
        
        private bool notPartlyPaidField;
        
        private bool notPartlyPaidFieldSpecified;
        
        private bool notPaidField;
        
        private bool notPaidFieldSpecified;
        
        private bool notClosedField;
        
        private bool notClosedFieldSpecified;
        
        private bool notArchivedField;
        
        private bool notArchivedFieldSpecified;
        
        private bool notPartlyInvoicedField;
        
        private bool notPartlyInvoicedFieldSpecified;
        
        private bool notInvoicedField;
        
        private bool notInvoicedFieldSpecified;
        
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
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
        
        public string Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
        
        public System.DateTime DateFrom {
            get {
                return this.dateFromField;
            }
            set {
                this.dateFromField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool DateFromSpecified {
            get {
                return this.dateFromFieldSpecified;
            }
            set {
                this.dateFromFieldSpecified = value;
            }
        }
        
        public System.DateTime DateTo {
            get {
                return this.dateToField;
            }
            set {
                this.dateToField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool DateToSpecified {
            get {
                return this.dateToFieldSpecified;
            }
            set {
                this.dateToFieldSpecified = value;
            }
        }
        
        public bool IsViewed {
            get {
                return this.isViewedField;
            }
            set {
                this.isViewedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsViewedSpecified {
            get {
                return this.isViewedFieldSpecified;
            }
            set {
                this.isViewedFieldSpecified = value;
            }
        }
        
        public bool IsCancelled {
            get {
                return this.isCancelledField;
            }
            set {
                this.isCancelledField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsCancelledSpecified {
            get {
                return this.isCancelledFieldSpecified;
            }
            set {
                this.isCancelledFieldSpecified = value;
            }
        }
        
        public bool IsInProcess {
            get {
                return this.isInProcessField;
            }
            set {
                this.isInProcessField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsInProcessSpecified {
            get {
                return this.isInProcessFieldSpecified;
            }
            set {
                this.isInProcessFieldSpecified = value;
            }
        }
        
        public bool IsPending {
            get {
                return this.isPendingField;
            }
            set {
                this.isPendingField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsPendingSpecified {
            get {
                return this.isPendingFieldSpecified;
            }
            set {
                this.isPendingFieldSpecified = value;
            }
        }
        
        public bool IsReadyForShipping {
            get {
                return this.isReadyForShippingField;
            }
            set {
                this.isReadyForShippingField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsReadyForShippingSpecified {
            get {
                return this.isReadyForShippingFieldSpecified;
            }
            set {
                this.isReadyForShippingFieldSpecified = value;
            }
        }
        
        public bool IsPartlyDispatched {
            get {
                return this.isPartlyDispatchedField;
            }
            set {
                this.isPartlyDispatchedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsPartlyDispatchedSpecified {
            get {
                return this.isPartlyDispatchedFieldSpecified;
            }
            set {
                this.isPartlyDispatchedFieldSpecified = value;
            }
        }
        
        public bool IsDispatched {
            get {
                return this.isDispatchedField;
            }
            set {
                this.isDispatchedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsDispatchedSpecified {
            get {
                return this.isDispatchedFieldSpecified;
            }
            set {
                this.isDispatchedFieldSpecified = value;
            }
        }
        
        public bool IsShipped {
            get {
                return this.isShippedField;
            }
            set {
                this.isShippedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsShippedSpecified {
            get {
                return this.isShippedFieldSpecified;
            }
            set {
                this.isShippedFieldSpecified = value;
            }
        }
        
        public bool IsPartlyPaid {
            get {
                return this.isPartlyPaidField;
            }
            set {
                this.isPartlyPaidField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsPartlyPaidSpecified {
            get {
                return this.isPartlyPaidFieldSpecified;
            }
            set {
                this.isPartlyPaidFieldSpecified = value;
            }
        }
        
        public bool IsPaid {
            get {
                return this.isPaidField;
            }
            set {
                this.isPaidField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsPaidSpecified {
            get {
                return this.isPaidFieldSpecified;
            }
            set {
                this.isPaidFieldSpecified = value;
            }
        }
        
        public bool IsClosed {
            get {
                return this.isClosedField;
            }
            set {
                this.isClosedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsClosedSpecified {
            get {
                return this.isClosedFieldSpecified;
            }
            set {
                this.isClosedFieldSpecified = value;
            }
        }
        
        public bool IsArchived {
            get {
                return this.isArchivedField;
            }
            set {
                this.isArchivedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsArchivedSpecified {
            get {
                return this.isArchivedFieldSpecified;
            }
            set {
                this.isArchivedFieldSpecified = value;
            }
        }
        
        public bool IsPartlyInvoiced {
            get {
                return this.isPartlyInvoicedField;
            }
            set {
                this.isPartlyInvoicedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsPartlyInvoicedSpecified {
            get {
                return this.isPartlyInvoicedFieldSpecified;
            }
            set {
                this.isPartlyInvoicedFieldSpecified = value;
            }
        }
        
        public bool IsInvoiced {
            get {
                return this.isInvoicedField;
            }
            set {
                this.isInvoicedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool IsInvoicedSpecified {
            get {
                return this.isInvoicedFieldSpecified;
            }
            set {
                this.isInvoicedFieldSpecified = value;
            }
        }
        
        public bool NotViewed {
            get {
                return this.notViewedField;
            }
            set {
                this.notViewedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotViewedSpecified {
            get {
                return this.notViewedFieldSpecified;
            }
            set {
                this.notViewedFieldSpecified = value;
            }
        }
        
        public bool NotCancelled {
            get {
                return this.notCancelledField;
            }
            set {
                this.notCancelledField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotCancelledSpecified {
            get {
                return this.notCancelledFieldSpecified;
            }
            set {
                this.notCancelledFieldSpecified = value;
            }
        }
        
        public bool NotInProcess {
            get {
                return this.notInProcessField;
            }
            set {
                this.notInProcessField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotInProcessSpecified {
            get {
                return this.notInProcessFieldSpecified;
            }
            set {
                this.notInProcessFieldSpecified = value;
            }
        }
        
        public bool NotPending {
            get {
                return this.notPendingField;
            }
            set {
                this.notPendingField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotPendingSpecified {
            get {
                return this.notPendingFieldSpecified;
            }
            set {
                this.notPendingFieldSpecified = value;
            }
        }
        
        public bool NotReadyForShipping {
            get {
                return this.notReadyForShippingField;
            }
            set {
                this.notReadyForShippingField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotReadyForShippingSpecified {
            get {
                return this.notReadyForShippingFieldSpecified;
            }
            set {
                this.notReadyForShippingFieldSpecified = value;
            }
        }
        
        public bool NotPartlyDispatched {
            get {
                return this.notPartlyDispatchedField;
            }
            set {
                this.notPartlyDispatchedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotPartlyDispatchedSpecified {
            get {
                return this.notPartlyDispatchedFieldSpecified;
            }
            set {
                this.notPartlyDispatchedFieldSpecified = value;
            }
        }
        
        public bool NotDispatched {
            get {
                return this.notDispatchedField;
            }
            set {
                this.notDispatchedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotDispatchedSpecified {
            get {
                return this.notDispatchedFieldSpecified;
            }
            set {
                this.notDispatchedFieldSpecified = value;
            }
        }
        
        public bool NotShipped {
            get {
                return this.notShippedField;
            }
            set {
                this.notShippedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotShippedSpecified {
            get {
                return this.notShippedFieldSpecified;
            }
            set {
                this.notShippedFieldSpecified = value;
            }
        }
        
        public bool NotPartlyPaid {
            get {
                return this.notPartlyPaidField;
            }
            set {
                this.notPartlyPaidField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotPartlyPaidSpecified {
            get {
                return this.notPartlyPaidFieldSpecified;
            }
            set {
                this.notPartlyPaidFieldSpecified = value;
            }
        }
        
        public bool NotPaid {
            get {
                return this.notPaidField;
            }
            set {
                this.notPaidField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotPaidSpecified {
            get {
                return this.notPaidFieldSpecified;
            }
            set {
                this.notPaidFieldSpecified = value;
            }
        }
        
        public bool NotClosed {
            get {
                return this.notClosedField;
            }
            set {
                this.notClosedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotClosedSpecified {
            get {
                return this.notClosedFieldSpecified;
            }
            set {
                this.notClosedFieldSpecified = value;
            }
        }
        
        public bool NotArchived {
            get {
                return this.notArchivedField;
            }
            set {
                this.notArchivedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotArchivedSpecified {
            get {
                return this.notArchivedFieldSpecified;
            }
            set {
                this.notArchivedFieldSpecified = value;
            }
        }
        
        public bool NotPartlyInvoiced {
            get {
                return this.notPartlyInvoicedField;
            }
            set {
                this.notPartlyInvoicedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotPartlyInvoicedSpecified {
            get {
                return this.notPartlyInvoicedFieldSpecified;
            }
            set {
                this.notPartlyInvoicedFieldSpecified = value;
            }
        }
        
        public bool NotInvoiced {
            get {
                return this.notInvoicedField;
            }
            set {
                this.notInvoicedField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool NotInvoicedSpecified {
            get {
                return this.notInvoicedFieldSpecified;
            }
            set {
                this.notInvoicedFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore 1591
