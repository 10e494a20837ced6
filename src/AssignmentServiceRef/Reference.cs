namespace de.welrotix.ShopConnector.AssignmentServiceRef {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void assignProductToCatalogCompletedEventHandler(object sender, assignProductToCatalogCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void getCatalogsAssignedToProductCompletedEventHandler(object sender, getCatalogsAssignedToProductCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void getProductsAssignedToCatalogCompletedEventHandler(object sender, getProductsAssignedToCatalogCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void isProductAssignedToCatalogCompletedEventHandler(object sender, isProductAssignedToCatalogCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void removeProductFromCatalogCompletedEventHandler(object sender, removeProductFromCatalogCompletedEventArgs e);
}
