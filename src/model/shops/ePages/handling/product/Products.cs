/*
 * Moves article data between the shop's SOAP services and local XML files in both directions. The
 * two import methods ask Find for product paths, fetch details with GetInfo and stream one XML row
 * per product into the configured result file, looking up super products and assigned catalogs on
 * the way. The export methods read articles, article prices, price lists or stock values through
 * XmlFileCaller, look each article up by its alias, build create or update inputs, send them in
 * batches and append an Exportprotokoll element with a status and two counts to the result file.
 * All state lives in static fields: each operation creates the clients it uses, passes
 * productError by ref into client calls, and several clear the clients in finally blocks, so
 * operations must run one after another. Most methods answer 1 for success, 0 for no data and -1
 * for failure, two exports add -2 for an input read error, and UpdateStock passes on the stock
 * client's own code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.container;
using de.welrotix.ShopConnector.model.shops.ePages.service.product;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.ProductServiceRef;
using de.welrotix.ShopConnector.view;
using TAttribute = de.welrotix.ShopConnector.ProductServiceRef.TAttribute;


namespace de.welrotix.ShopConnector.model.shops.ePages.handling.product
{
    /// <summary>
    /// Every member is static and the fields below are shared by all operations, so an operation
    /// started while another one runs replaces that operation's clients, error text and category
    /// map.
    /// </summary>
    internal static class Products
    {
        /// <summary>
        /// Shared error text. Entry points that take an error argument copy it here first, and
        /// ProductServiceClient calls receive it by ref; an empty string is read as "no error"
        /// throughout, so a null GetInfo result with empty text is reported as "no data" (0) and
        /// with any text as failure (-1).
        /// </summary>
        private static string productError = "";
        /// <summary>
        /// Flags that decide which article fields are sent. The XmlFileCaller read methods receive
        /// this field by ref, and nothing here resets it, so its value stays from the last read
        /// until the next read replaces it.
        /// </summary>
        private static SyncSettings syncSettings;
        /// <summary>
        /// Maps each product path (key) to its category path (value) for one assignProductToCatalog
        /// call after the articles are sent. Entries go in through Dictionary.Add, so two articles
        /// with the same article number throw ArgumentException, which ends SetArticles in its
        /// ROLLBACK handler.
        /// </summary>
        private static Dictionary<string, string> kategorienListe;

        /// <summary>
        /// Product client shared by the import methods and both XML writers: the writers call its
        /// GetInfo for the super product of each variant, so it must be assigned before they run,
        /// and both writers set it to null in their finally blocks.
        /// </summary>
        private static ProductServiceClient psc;
        /// <summary>
        /// Price list client; SetArticles creates the lists named by an article when price list
        /// sync is on, and SetPriceLists creates or updates whole lists through it.
        /// </summary>
        private static PriceListServiceRef.PriceListService priceListService;
        /// <summary>
        /// Client that attaches scale prices of one product to a price list; only SetPriceLists
        /// configures and calls it.
        /// </summary>
        private static PriceListAssignmentServiceRef.PriceListAssignmentService priceListAssignmentService;
        /// <summary>
        /// Client that links products to catalog categories; SetArticles sends the collected
        /// kategorienListe through it, and writeXmlArticles asks it which catalogs each imported
        /// product belongs to.
        /// </summary>
        private static AssignmentServiceRef.AssignmentService assignmentService;
        /// <summary>
        /// Catalog client: on export it fetches the root catalog and checks, creates or renames
        /// categories; on import it reads the name of a product's first assigned catalog.
        /// </summary>
        private static CatalogServiceRef.CatalogService catalogService;

        /// <summary>
        /// Product type client; on export a type named after the article's category is created, or
        /// updated when creating reports an error, and the resulting path becomes the article's
        /// Class.
        /// </summary>
        private static ProductTypeRef.ProductTypeService service;
        /// <summary>
        /// Uploads local image files for products; only SetArticles uses it, and only when image
        /// sync is on.
        /// </summary>
        private static ProductImageServiceRef.ProductImageService imageService;

        #region productMethods

        #region getWebshopArticleList - Methode - Artikelliste aus Webshop abrufen
        /// <summary>
        /// Methode zum ermitteln der Webshop-Artikelliste durch Aufruf des SOAP
        /// </summary>
        /// <param name="error">String zum prüfen von auftretenden Fehlern</param>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikelliste konnte erfolgreich aufgerufen werden</returns>
        public static int GetWebshopArticleList(string error, formWorker worker)
        {
            // The caller's error text becomes the shared productError; from here on the parameter
            // itself is never read again, only the field that the client calls write into.
            productError = error;
            // Settings supplies the service URL and the result file path; that file is overwritten
            // by writeXmlArticlelist with the fetched list.
            Settings settings = new Settings();
            string fileRef = settings.WEBSERVICE_RESULT_FILEPATH;

            TFind_Input inputParameters;
            // Only client construction is guarded: an exception from Find, GetInfo or the status
            // messages further down is not caught here and leaves the method towards the caller.
            try
            {
                // psc has to be set before writeXmlArticlelist runs, because the writer calls
                // psc.GetInfo for variants and sets psc back to null when it finishes.
                psc = new ProductServiceClient();

                // PreAuthenticate makes the client send the credentials with the first request
                // instead of waiting for an authentication challenge; the same pattern is used for
                // every client in this class.
                service = new ProductTypeRef.ProductTypeService();
                service.Credentials = CredentialBuilder.GetCredential();
                service.PreAuthenticate = true;
                service.Url = settings.WEBSERVICE_URL;

                // No property of the find input is set, so Find is called without an alias or any
                // other filter.
                inputParameters = new TFind_Input();
            }
            catch (Exception ex)
            {
                productError = ex.Message;
                return -1;
            }
            
            // The strings returned by Find are product paths; their count feeds the status line
            // and the whole array goes to GetInfo in a single request.
            string[] products = psc.Find(inputParameters, ref productError);
            worker.setUserStatusMessage(products.Length + " Artikel gefunden... Ermittle Daten für aktuellen Vorgang...");
            // GetInfo takes all paths at once; a null answer is split below into "no products" or
            // "failure" by looking at the shared error text.
            ArrayList productinfo = psc.GetInfo(products, ref productError);
            if (productinfo != null)
            {
                // The target directory must exist before the file is overwritten; if it does not,
                // -1 is returned, and productError only carries a reason when FileInfo itself
                // threw.
                if (isFileNameValid(fileRef))
                {
                    // Passes on the writer's code: 1 once every product was attempted, even if
                    // single products were skipped, or -1 when the writer failed as a whole.
                    return writeXmlArticlelist(productinfo, fileRef, worker);
                }
                return -1;
            }
            // Decided purely from the shared text: for example a shop without products and no
            // error message gives 0, while any message from Find or GetInfo gives -1.
            return productError.Equals("") ? 0 : -1;
        }

        #endregion       

        #region GetArticles - Methode
        /// <summary>
        /// Methode zum ermitteln der Artikel aus dem Webshop durch Aufruf des SOAP
        /// </summary>
        /// <param name="error">String zum prüfen von auftretenden Fehlern</param>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikel konnten erfolgreich aufgerufen werden</returns>
        public static int GetArticles(string error, formWorker worker)
        {
            // Same start as the list import: the caller's error text becomes the shared
            // productError that the client calls below write into.
            productError = error;
            Settings settings = new Settings();
            string fileRef = settings.WEBSERVICE_RESULT_FILEPATH;
            // An empty find input, so Find is asked for products without an alias restriction.
            var inputParameters = new TFind_Input();

            try
            {
                // Created on every call because writeXmlArticles sets psc to null when it
                // finishes, so a second import would otherwise have no client.
                psc = new ProductServiceClient();
                service = new ProductTypeRef.ProductTypeService();
                service.Credentials = CredentialBuilder.GetCredential();
                
                // Timeout is given in milliseconds, so 300000 lets a single request on this client
                // run for up to five minutes before it fails.
                service.Timeout = 300000;
                service.PreAuthenticate = true;
                service.Url = settings.WEBSERVICE_URL;


            }
            catch (Exception ex)
            {
                productError = ex.Message;
                return -1;
            }

            // All product paths come back in one array; depending on the PackageSplitting flag
            // their details are then fetched in chunks or in one request.
            string[] products = psc.Find(inputParameters, ref productError);
            
            worker.setUserStatusMessage(products.Length + " Artikel gefunden... Ermittle Daten für Artikelimport...");
            
               // With package splitting, GetInfo is called per package. A failing package is
               // skipped instead of failing the whole import; its articles are logged and the
               // import then reports -1.
               if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
            {
                // An exception while splitting or fetching is logged and returns -1 before the
                // writer is called, so the result file keeps its previous content in that case.
                try
                {
                    // SplitArray returns the paths as a list of lists; each inner list becomes one
                    // GetInfo request, so a large shop is fetched in several smaller calls.
                    List<List<String>> packages = new SplittedArticleBuilder<String>().SplitArray(products);
                    // Collects the answers of all successful packages in package order, which is
                    // the order the rows later appear in the file.
                    ArrayList productinfo = new ArrayList();



                    // Counts from 1 so the message reads "Paket 1 von n" and the progress bar
                    // position matches the package number.
                    int PackageCounter = 1;
                    bool packageFailed = false;
                    // The progress bar runs over packages during fetching; writeXmlArticles later
                    // sets its maximum to the number of products.
                    worker.SetMaxValue(packages.Count);
                    
                    foreach (List<string> package in packages)
                    {
                        worker.setUserStatusMessage( "Verarbeite Paket: " + PackageCounter + " von " + packages.Count , PackageCounter );


                        // Creates the client again if it has been set to null, so each package
                        // request has a client to call.
                        if (psc == null)
                        {
                            psc = new ProductServiceClient();
                        }

                        // One SOAP request per package. productError is shared by all packages
                        // through the ref argument, so text written for a failed package is still
                        // set while the later packages run.
                        var res = psc.GetInfo(package.ToArray(), ref productError);

                        if (res != null)
                        {
                            // Appends this package's entries after the earlier ones, keeping the
                            // Find order within each package.
                            productinfo.AddRange(res);
                        }
                        else
                        {
                            // A failed package is logged by the paths of its articles.
                            packageFailed = true;
                            // The package's paths are joined with ", " so the warning names every
                            // product that the skipped request contained.
                            Logger.LogWarning("Fehlerhafter Artikel - " + string.Join(", ", package));
                        }
                        // Advanced for failed packages too, so the counter in the message stays in
                        // step with the loop.
                        PackageCounter += 1;
                    }

                    // Writes every product gathered from the successful packages; for example,
                    // with three packages where the second failed, the file holds the products of
                    // packages 1 and 3.
                    int written = writeXmlArticles(productinfo, fileRef, worker);
                    // A failed package turns the result into -1 even though the file was written;
                    // otherwise the writer's own 1 or -1 is returned.
                    return packageFailed ? -1 : written;
                }
                catch (Exception ex)
                {
                    // Logs the whole exception; the writer was not reached, so nothing was written
                    // for this run.
                    Logger.LogError(ex);
                    return -1;
                }
                    

            }
            else
            {
                // Without splitting, the whole path array goes into one GetInfo call, so a single
                // failing request loses every product.
                var productinfo = psc.GetInfo(products, ref productError);

                if (productinfo != null)
                {
                    // Same directory check as the list import, done before the file is
                    // overwritten.
                    if (isFileNameValid(fileRef))
                    {
                        return writeXmlArticles(productinfo, fileRef, worker);
                    }
                    return -1;
                }
                // With no info returned, empty error text means "nothing found" (0) and any text
                // means failure (-1).
                return productError.Equals("") ? 0 : -1;

            }
        }
       
        #endregion

        #region GetSingleArticle - Methode
        /// <summary>
        /// Rückgabe eines Artikels
        /// </summary>
        /// <param name="producturl">URL zum ermitteln des Artikels</param>
        /// <returns>liste von Artikelinformationen oder null</returns>
        public static ArrayList GetSingleArticle(string producturl)
        {
            // Any exception, including one from creating the client, is logged and answered with
            // null.
            try
            {
                // A local client is used, so a psc held by a running import is left untouched;
                // only productError is still shared through the ref argument.
                ProductServiceClient productService = new ProductServiceClient();
                // GetInfo expects an array, so the single product path is wrapped in a one-element
                // array.
                string[] inputvalues = {producturl};
                ArrayList arts = productService.GetInfo(inputvalues, ref productError);
                // The caller gets the GetInfo list for that one path, or null when GetInfo
                // returned null.
                if (arts != null)
                {
                    return arts;
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return null;
            }
        }
        #endregion

        #region SetArticles - Methode
        /// <summary>
        /// Methode zum senden der Artikel an den Webshop
        /// </summary>
        /// <param name="error">String zum prüfen von Fehlern</param>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikel konnten erfolgreich aufgerufen werden</returns>
        public static int SetArticles(string error, formWorker worker)
        {
            // Starts as null so the setup catch can tell whether reading had already produced a
            // dictionary when it writes the total count.
            Dictionary<String, Article> articles = null;
            Settings settings = new Settings();
            // A fresh map for each export; the finally block of the sending try sets it to null
            // again.
            kategorienListe = new Dictionary<string, string>();
            // Two buffers: new articles go into the create list, articles the shop already knows
            // into the update list; both are sent in batches further down.
            List<TCreate_Input> createInput;
            List<TUpdate_Input> updateInput;

            try
            {
                // Assigned inside the try so the shared text is ready before ReadXmlArticles
                // receives it by ref.
                productError = error;
                // One credential object is built once and handed to all six clients configured
                // below.
                NetworkCredential netCredential = CredentialBuilder.GetCredential();
                service = new ProductTypeRef.ProductTypeService();
                service.Credentials = netCredential;
                service.PreAuthenticate = true;
                service.Url = settings.WEBSERVICE_URL;

                // Every client gets the same URL, credentials and PreAuthenticate; they are kept
                // in static fields, which the finally block of the sending try clears.
                imageService = new ProductImageServiceRef.ProductImageService();
                imageService.Credentials = netCredential;
                imageService.PreAuthenticate = true;
                imageService.Url = settings.WEBSERVICE_URL;

                catalogService = new CatalogServiceRef.CatalogService();
                catalogService.Credentials = netCredential;
                catalogService.PreAuthenticate = true;
                catalogService.Url = settings.WEBSERVICE_URL;

                assignmentService = new AssignmentServiceRef.AssignmentService();
                assignmentService.Credentials = netCredential;
                assignmentService.PreAuthenticate = true;
                assignmentService.Url = settings.WEBSERVICE_URL;

                priceListAssignmentService = new PriceListAssignmentServiceRef.PriceListAssignmentService();
                priceListAssignmentService.Credentials = netCredential;
                priceListAssignmentService.PreAuthenticate = true;
                priceListAssignmentService.Url = settings.WEBSERVICE_URL;

                priceListService = new PriceListServiceRef.PriceListService();
                priceListService.Credentials = netCredential;
                priceListService.PreAuthenticate = true;
                priceListService.Url = settings.WEBSERVICE_URL;

                psc = new ProductServiceClient();
                // Reads the articles to export and passes syncSettings by ref; the check below
                // treats any non-empty productError after this call as a read error.
                articles = XmlFileCaller.ReadXmlArticles(ref productError, ref syncSettings);

                
                // A read error stops the export before any request is sent: a ROLLBACK protocol
                // with zero transferred records is appended and -2 tells the caller that the
                // input, not the connection, failed.
                if (!productError.Equals(""))
                {
                    XmlDocument doc = new XmlDocument();
                    // The result file must already exist and contain an Artikelexport element; the
                    // protocol is appended under it and the file is saved in place.
                    doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                    XmlNode basenode = doc.SelectSingleNode("Artikelexport");
                    XmlNode node = doc.CreateElement("Exportprotokoll");
                    
                    XmlElement status = doc.CreateElement("Export_Status");
                    // ROLLBACK marks that nothing from this run reached the shop.
                    status.InnerText = "ROLLBACK";
                    node.AppendChild(status);
                    
                    XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    // The total is the number of articles that were read, even though none were
                    // sent.
                    total.InnerText = articles.Count+"";
                    node.AppendChild(total);
                    
                    XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    succeeded.InnerText = "0";
                    node.AppendChild(succeeded);
                    
                    basenode.AppendChild(node);
                    doc.AppendChild(basenode); 
                    doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                    return -2;
                }
            }
            catch(Exception)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("Artikelexport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "ROLLBACK";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                // articles is still null if ReadXmlArticles itself threw, so 0 is written as the
                // total in that case.
                total.InnerText = articles != null ? articles.Count + "" : "0";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = "0";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.AppendChild(basenode);
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);


                // A fixed user message replaces whatever productError held, so the exception text
                // is not passed on to the caller.
                productError = "Es konnte keine Verbindung zum Webshop hergestellt werden, bitte kontrollieren Sie Ihre Daten.";
                return -1;
            }
            // The buffers are created only after setup succeeded; all sending happens in the try
            // further down.
            createInput = new List<TCreate_Input>();
            updateInput = new List<TUpdate_Input>();
            
            

            
            // A null dictionary without error text gives -1 and an empty one gives 0; neither case
            // writes a protocol.
            if (articles != null)
            {
                if (articles.Count == 0)
                {
                    return 0;
                }
            }
            else
            {
                return -1;
            }

            // The progress maximum is one above the article count; the last step is reached by the
            // final status message, which passes articles.Count + 1.
            worker.setUserStatusMessage(articles.Count + " Artikel zum Export gefunden...");
            worker.SetMaxValue(articles.Count + 1);

            // 1-based position of the article being handled; shown in status messages and, on
            // failure, written to the protocol as the transferred count.
            int articleCount = 1;

            // Everything below runs under one handler: any exception is logged, a ROLLBACK
            // protocol is appended and -1 returned, and the finally block clears all clients and
            // the category map.
            try
            {
                // The configuration flag chooses between sending per package and sending every 100
                // articles from a single loop.
                if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
                {
                    // SplitDictionary turns the dictionary's values into a list of article lists;
                    // each list is built, sent and post-processed before the next one starts.
                    List<List<Article>> packages = new SplittedArticleBuilder<string, Article>().SplitDictionary(articles);


                    // Per package: build one input per article, send creates and updates, assign
                    // categories, upload images, then empty the buffers for the next package.
                    foreach (List<Article> package in packages)
                    {
                        int packageCounter = 0;

                        foreach (Article article in package)
                        {
                            // The second argument moves the progress bar to the article's position
                            // across all packages, not within the current package.
                            worker.setUserStatusMessage("Artikel " + articleCount + " von " + articles.Count +
                                                        " wird exportiert..", articleCount);
                            TFind_Input articleFindInput = new TFind_Input();
                            // The article number is the shop alias, both for this lookup and as
                            // the alias of products created below.
                            articleFindInput.Alias = article.Artikelnummer;

                            // The returned strings are used as product paths; null or an empty
                            // array both mean the shop does not know the article yet.
                            string[] existingArticles = psc.Find(articleFindInput, ref productError);
                            // Three outcomes: found with SyncExistingArticles on builds an update,
                            // not found builds a create, and found with the flag off matches
                            // neither branch, so nothing at all is sent for that article.
                            if (existingArticles!=null && existingArticles.Length != 0 && syncSettings.SyncExistingArticles)
                            {
                                var articleUpdateInput = new TUpdate_Input();
                                // When several products share the alias, only the first returned
                                // path is updated.
                                articleUpdateInput.Path = existingArticles[0];
                                articleUpdateInput.IsNew = false;
                                // With the Specified flag false the XML serializer leaves IsNew
                                // out of the request, so no new-flag is sent for existing
                                // products.
                                articleUpdateInput.IsNewSpecified = false;
                                // The name is always sent, taken from Artikelbeschreibung,
                                // whatever the sync flags say.
                                articleUpdateInput.Name = new[] {new TLocalizedValue
                                                                     {
                                                                         LanguageCode = "de", Value = article.Artikelbeschreibung
                                                                     }};


                                // Tax code mapping: Mwstcode 1 gives "/TaxMatrixGermany/normal", 2
                                // gives "/TaxMatrixGermany/reduced", and any other value, for
                                // example 0 or 3, gives "/TaxMatrixGermany/none".
                                if (syncSettings.SyncMwst)
                                {
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                        settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        articleUpdateInput.TaxClass = "/TaxMatrixGermany/" +
                                                                      (article.Mwstcode == 1
                                                                           ? "normal"
                                                                           : (article.Mwstcode == 2
                                                                                  ? "reduced"
                                                                                  : "none"));
                                    }
                                    else
                                    {
                                        articleUpdateInput.TaxClass = "/TaxMatrixGermany/" +
                                                                      (article.Mwstcode == 1
                                                                           ? "normal"
                                                                           : (article.Mwstcode == 2
                                                                                  ? "reduced"
                                                                                  : "none"));
                                    }

                                }

                                // parseUnit looks only at the text after the last slash and
                                // returns an empty string for keys it does not list; in that case
                                // OrderUnit stays unset and is not part of the update.
                                string unit = parseUnit("/Units/" + article.Einheit);
                                if (!unit.Equals(""))
                                {
                                    articleUpdateInput.OrderUnit = unit;
                                }

                                // Category sync does three things per article: it ensures a
                                // product type named after the category, ensures a catalog
                                // category with that name and records the product-to-category pair
                                // for the later assignment.
                                if (syncSettings.SyncKategorie)
                                {
                                    // Creating the product type is tried first; its alias and
                                    // German name are both the category text.
                                    ProductTypeRef.TCreate_Input productCategorie = new ProductTypeRef.TCreate_Input();
                                    productCategorie.Alias = article.ArtikelKategorie;
                                    ProductTypeRef.TLocalizedValue[] categorieName = new[]
                                                                          {
                                                                              new ProductTypeRef.TLocalizedValue
                                                                                  {
                                                                                      LanguageCode = "de",
                                                                                      Value =
                                                                                          article.ArtikelKategorie
                                                                                  }
                                                                          };
                                    productCategorie.Name = categorieName;
                                    // The service answers with one return per input, so index 0
                                    // belongs to the single type sent here.
                                    ProductTypeRef.TCreate_Return[] categorie = service.create(new[] {productCategorie});

                                    if (categorie[0].Error == null)
                                    {
                                        // A successful create yields the new type's path, which
                                        // becomes the product's Class.
                                        articleUpdateInput.Class = categorie[0].Path;
                                    }
                                    else
                                    {
                                        // When creating reports an error, the type at its expected
                                        // shop path is updated instead, with the same name.
                                        var productCategoryUpdate = new ProductTypeRef.TUpdate_Input();
                                        // Shop paths come in two forms: when the service URL
                                        // contains both marker words the whole login is the shop
                                        // name, otherwise the login is split at "/" and its third
                                        // segment used, e.g. a login "a/b/Shop1" gives
                                        // "/Shops/Shop1/ProductTypes/<category>".
                                        if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                            settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                        {
                                            productCategoryUpdate.Path = "/Shops/" + settings.WEBSERVICE_LOGIN +
                                                                          "/ProductTypes/" +
                                                                          article.ArtikelKategorie;
                                        }
                                        else
                                        {
                                            // The split form needs at least three segments; a
                                            // shorter login throws IndexOutOfRangeException, which
                                            // ends the export through the ROLLBACK handler.
                                            string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                            productCategoryUpdate.Path = "/Shops/" + serviceSetting[2] +
                                                                          "/ProductTypes/" +
                                                                          article.ArtikelKategorie;
                                        }

                                        productCategoryUpdate.Name = categorieName;
                                        ProductTypeRef.TUpdate_Return[] categoryUpdate = service.update(new[] {productCategoryUpdate});
                                        // If the update fails as well, Class stays unset and the
                                        // article is sent without a product type.
                                        if (categoryUpdate[0].Error == null)
                                        {
                                            articleUpdateInput.Class = categoryUpdate[0].Path;
                                        }
                                    }
                                    // The root catalog is fetched for each article; its path is
                                    // the parent of any category created below.
                                    CatalogServiceRef.TGetRoot_Return root = catalogService.getRoot();

                                    CatalogServiceRef.TExists_Return[] returnValue;
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                        settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        // exists is asked about the category path built from the
                                        // shop name and the category text, in the same two login
                                        // forms as the product type path.
                                        returnValue =
                                            catalogService.exists(new[]
                                        {
                                            "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" +
                                            article.ArtikelKategorie
                                        });
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        returnValue =
                                            catalogService.exists(new[]
                                        {
                                            "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie
                                        });
                                    }
                                    // For an existing category the last segment of the returned
                                    // path is compared with the category text; only when they
                                    // differ is the category renamed to that text.
                                    if (returnValue[0].exists)
                                    {
                                        string[] path = returnValue[0].Path.Split('/');
                                        if (!path[path.Length - 1].Equals(article.ArtikelKategorie))
                                        {
                                            var categorieForUpdate = new CatalogServiceRef.TUpdate_Input();
                                            categorieForUpdate.Path = returnValue[0].Path;
                                            categorieForUpdate.Name = new[] {new CatalogServiceRef.TLocalizedValue{LanguageCode = "de", Value = article.ArtikelKategorie}};

                                            catalogService.update(new[] {categorieForUpdate});
                                        }
                                    }
                                    else
                                    {
                                        // Missing categories are created directly under the root
                                        // catalog; IsVisibleSpecified must be true or the
                                        // serializer omits IsVisible from the request.
                                        CatalogServiceRef.TCreate_Input catalogCategorie = new CatalogServiceRef.TCreate_Input();
                                        catalogCategorie.IsVisible = true;
                                        catalogCategorie.IsVisibleSpecified = true;
                                        catalogCategorie.ParentCatalog = root.Path;
                                        catalogCategorie.Alias = article.ArtikelKategorie;
                                        catalogCategorie.Name = new[] {new CatalogServiceRef.TLocalizedValue
                                                                    {
                                                                        LanguageCode = "de", Value = article.ArtikelKategorie
                                                                    }};
                                        // Only the first return's error is read, and a failed
                                        // creation does not stop the export.
                                        CatalogServiceRef.TError categorieError = catalogService.create(new[] {catalogCategorie})[0].Error;
                                        if (categorieError != null)
                                        {
                                            // The message goes into this method's own error
                                            // parameter; strings are passed by value, so neither
                                            // the caller nor productError receives it.
                                            error = categorieError.Message;
                                        }
                                    }

                                    // Records product path and category path for this article; the
                                    // pair is sent with assignProductToCatalog after the package's
                                    // creates and updates have gone out.
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                        settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        kategorienListe.Add("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer,
                                                            "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie);
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        kategorienListe.Add("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer,
                                                            "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie);
                                    }
                                    
                                }

                                // Weight is always sent in kilograms: the unit path is fixed and
                                // WeightSpecified makes the serializer include the value.
                                if (syncSettings.SyncGewicht)
                                {
                                    articleUpdateInput.Weight = article.Gewicht == 0 ? 0 : article.Gewicht;
                                    articleUpdateInput.WeightUnit = "/Units/gram/kilogram";
                                    articleUpdateInput.WeightSpecified = true;
                                }

                                // For updates the description is filled from Artikelbeschreibung,
                                // the same text that is used for the name.
                                if (syncSettings.SyncBeschreibung)
                                {
                                    articleUpdateInput.Description = new[]
                                                                     {
                                                                         new TLocalizedValue
                                                                             {
                                                                                 LanguageCode = "de",
                                                                                 Value =
                                                                                     article.Artikelbeschreibung
                                                                             }
                                                                     };
                                }

                                // Both prices are sent only when both flags are on and gross is
                                // above 0; e.g. both flags on with net 10 and gross 0 falls
                                // through to the net-only branch and sends just 10 net.
                                if (syncSettings.SyncArtikelPreisNetto && syncSettings.SyncArtikelPreisBrutto && article.ArtikelpreisBrutto > 0)
                                {
                                    articleUpdateInput.ProductPrices = (new[]
                                                                        {
                                                                            new TProductPrice
                                                                                {
                                                                                    // A missing currency defaults to EUR for every price
                                                                                    // entry.
                                                                                    CurrencyID =
                                                                                        article.ArtikelPreisWaehrung ??
                                                                                        "EUR",
                                                                                    TaxModel = "net",
                                                                                    Price = article.ArtikelpreisNetto == 0
                                                                                                ? 0
                                                                                                : article.ArtikelpreisNetto
                                                                                },
                                                                            new TProductPrice
                                                                                {
                                                                                    CurrencyID =
                                                                                        article.ArtikelPreisWaehrung ??
                                                                                        "EUR",
                                                                                    TaxModel = "gross",
                                                                                    Price =
                                                                                        article.ArtikelpreisBrutto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisBrutto
                                                                                }
                                                                        });
                                }
                                else if (syncSettings.SyncArtikelPreisNetto)
                                {
                                    articleUpdateInput.ProductPrices = (new[]
                                                                        {
                                                                            new TProductPrice
                                                                                {
                                                                                    CurrencyID =
                                                                                        article.
                                                                                        ArtikelPreisWaehrung ??
                                                                                        "EUR",
                                                                                    TaxModel = "net",
                                                                                    Price =
                                                                                        article.ArtikelpreisNetto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisNetto
                                                                                }
                                                                        });
                                }
                                else if (syncSettings.SyncArtikelPreisBrutto)
                                {
                                    articleUpdateInput.ProductPrices = (new[]
                                                                        {
                                                                            new TProductPrice
                                                                                {
                                                                                    CurrencyID =
                                                                                        article.
                                                                                        ArtikelPreisWaehrung ??
                                                                                        "EUR",
                                                                                    TaxModel = "gross",
                                                                                    Price =
                                                                                        article.ArtikelpreisBrutto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisBrutto
                                                                                }
                                                                        });
                                }
                                // The price quantity is sent together with its Specified flag, so
                                // the serializer includes it even when it is 0.
                                if (syncSettings.SyncArticlesPriceQuantity)
                                {
                                    articleUpdateInput.PriceQuantity = article.ProductPriceQuantity == 0
                                                                           ? 0
                                                                           : article.ProductPriceQuantity;
                                    articleUpdateInput.PriceQuantitySpecified = true;
                                }

                                // Only a positive stock is sent: a stock of 0 or below sets
                                // StockLevelSpecified to false and the field is left out of the
                                // update.
                                if (syncSettings.SyncLagerbestand)
                                {
                                    if (article.LagerbestandAktuell > 0)
                                    {
                                        articleUpdateInput.StockLevelSpecified = true;
                                        articleUpdateInput.StockLevel = article.LagerbestandAktuell == 0
                                                                            ? 0
                                                                            : article.LagerbestandAktuell;
                                    }
                                    else
                                        articleUpdateInput.StockLevelSpecified = false;
                                }

                                // The minimum stock follows the same rule: only values above 0 are
                                // included in the request.
                                if (syncSettings.SyncMindestbestand)
                                {
                                    if (article.LagerMindestbestand > 0)
                                    {
                                        articleUpdateInput.StockLevelAlert = article.LagerMindestbestand == 0
                                                                                 ? 0
                                                                                 : article.LagerMindestbestand;
                                        articleUpdateInput.StockLevelAlertSpecified = true;
                                    }
                                    else
                                        articleUpdateInput.StockLevelAlertSpecified = false;
                                }

                                // The delivery period is copied as is; no Specified flag is
                                // involved.
                                if (syncSettings.SyncWiederbeschaffungsdauer)
                                {
                                    articleUpdateInput.DeliveryPeriod = article.LagerWiederbeschaffungsdauer;
                                }

                                // Each of the article's price lists is created in the shop, valid
                                // from now for 80 years; the create result is not inspected, so an
                                // error there does not affect the export.
                                if (syncSettings.SyncPreisListe)
                                {
                                    foreach (Preisliste priceList in article.Preislisten)
                                    {
                                        PriceListServiceRef.TCreate_Input priceListVar = new PriceListServiceRef.TCreate_Input();

                                        priceListVar.Alias = priceList.Name;
                                        priceListVar.CurrencyID = article.ArtikelPreisWaehrung ?? "EUR";
                                        priceListVar.Name = new[] {new PriceListServiceRef.TLocalizedValue {LanguageCode = "de", Value = priceList.Name}};
                                        priceListVar.ValidFrom = DateTime.Now;
                                        priceListVar.ValidTo = DateTime.Now.AddYears(80);
                                        priceListService.create(new[] {priceListVar});
                                    }
                                }

                                               


                                // Buffered, not yet sent; the package's batch below sends all
                                // updates in one call.
                                updateInput.Add(articleUpdateInput);
                            }
                            else if (existingArticles == null || existingArticles.Length == 0)
                            {
                                // New products get the article number as alias and the description
                                // as German name, and IsNew is sent as true together with its
                                // Specified flag.
                                TCreate_Input artikelInput = new TCreate_Input();
                                artikelInput.Alias = article.Artikelnummer;
                                artikelInput.Name = new[] { new TLocalizedValue {LanguageCode = "de", Value = article.Artikelbeschreibung }};
                                artikelInput.IsNew = true;
                                artikelInput.IsNewSpecified = true;
                                


                                // Same tax mapping as for updates: 1 normal, 2 reduced, every
                                // other code none.
                                if (syncSettings.SyncMwst)
                                {
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                        settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        artikelInput.TaxClass = "/TaxMatrixGermany/" + (article.Mwstcode == 1 ? "normal" : (article.Mwstcode == 2 ? "reduced" : "none"));
                                    }
                                    else
                                    {
                                        artikelInput.TaxClass = "/TaxMatrixGermany/" +(article.Mwstcode == 1 ? "normal" : (article.Mwstcode == 2 ? "reduced" : "none"));
                                    }
                                }

                                // parseUnitForShop maps the German unit text to a shop unit path
                                // and falls back to "/Units/piece", so new products always get an
                                // OrderUnit; e.g. Einheit "kg" becomes "/Units/gram/kilogram".
                                string unit = parseUnitForShop("/Units/" + article.Einheit);
                                if (!unit.Equals(""))
                                {
                                    artikelInput.OrderUnit = unit;
                                }

                                // Same three category steps as for updates, with the resulting
                                // type path stored in the create input's Class.
                                if (syncSettings.SyncKategorie)
                                {
                                    ProductTypeRef.TCreate_Input productCategorie = new ProductTypeRef.TCreate_Input();
                                    productCategorie.Alias = article.ArtikelKategorie;
                                    ProductTypeRef.TLocalizedValue[] categorieName = new[] {new ProductTypeRef.TLocalizedValue {LanguageCode = "de", Value = article.ArtikelKategorie}};
                                    productCategorie.Name = categorieName;
                                    ProductTypeRef.TCreate_Return[] categorie = service.create(new[] { productCategorie });
                                    if (categorie[0].Error == null)
                                    {
                                        artikelInput.Class = categorie[0].Path;
                                    }else
                                    {
                                        var productCategoryUpdate = new ProductTypeRef.TUpdate_Input();
                                        if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                        {
                                            productCategoryUpdate.Path = "/Shops/" + settings.WEBSERVICE_LOGIN + "/ProductTypes/" + article.ArtikelKategorie;
                                        }
                                        else
                                        {
                                            string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                            productCategoryUpdate.Path = "/Shops/" + serviceSetting[2] + "/ProductTypes/" + article.ArtikelKategorie;
                                        }

                                        productCategoryUpdate.Name = categorieName;
                                        ProductTypeRef.TUpdate_Return[] categoryUpdate = service.update(new[] { productCategoryUpdate });
                                        if (categoryUpdate[0].Error == null)
                                        {
                                            artikelInput.Class = categoryUpdate[0].Path;
                                        }
                                    }
                                    // Category checks run per article, so many articles in one
                                    // category cause repeated getRoot and exists calls for that
                                    // category.
                                    CatalogServiceRef.TGetRoot_Return root = catalogService.getRoot();

                                    CatalogServiceRef.TExists_Return[] returnValue;
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        returnValue = catalogService.exists(new[] {"/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie});
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        returnValue = catalogService.exists(new[] { "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie });
                                    }
                                    if (returnValue[0].exists)
                                    {
                                        string[] path = returnValue[0].Path.Split('/');
                                        if (!path[path.Length - 1].Equals(article.ArtikelKategorie))
                                        {
                                            CatalogServiceRef.TUpdate_Input categorieForUpdate = new CatalogServiceRef.TUpdate_Input();
                                            categorieForUpdate.Path = returnValue[0].Path;
                                            categorieForUpdate.Name = new[] { new CatalogServiceRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie } };

                                            catalogService.update(new[] { categorieForUpdate });
                                        }

                                    }else
                                    {
                                        CatalogServiceRef.TCreate_Input catalogCategorie = new CatalogServiceRef.TCreate_Input();
                                        catalogCategorie.IsVisible = true;
                                        catalogCategorie.IsVisibleSpecified = true;
                                        catalogCategorie.ParentCatalog = root.Path;
                                        catalogCategorie.Alias = article.ArtikelKategorie;
                                        catalogCategorie.Name = new[] {new CatalogServiceRef.TLocalizedValue {LanguageCode = "de", Value = article.ArtikelKategorie}};
                                        // A creation error is only kept in the local error
                                        // parameter and does not interrupt the article.
                                        CatalogServiceRef.TError categorieError = catalogService.create(new[] {catalogCategorie})[0].Error;
                                        if (categorieError != null)
                                        {
                                            error = categorieError.Message;
                                        }
                                    }

                                    // The pair is recorded before the product exists in the shop;
                                    // it is only used after the create batch below has been sent.
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        kategorienListe.Add("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer, "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie);
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        kategorienListe.Add("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer, "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie);
                                    }

                                }

                                // Weight handling matches the update path: kilograms, with
                                // Specified set so the value is serialized.
                                if (syncSettings.SyncGewicht)
                                {
                                    artikelInput.Weight = article.Gewicht == 0 ? 0 : article.Gewicht;
                                    artikelInput.WeightUnit = "/Units/gram/kilogram";
                                    artikelInput.WeightSpecified = true;
                                }

                                // New products take their description from Anmerkungen, whereas
                                // updates use Artikelbeschreibung.
                                if (syncSettings.SyncBeschreibung)
                                {
                                    artikelInput.Description = new[]
                                                               {
                                                                   new TLocalizedValue
                                                                       {
                                                                           LanguageCode = "de",
                                                                           Value = article.Anmerkungen
                                                                       }
                                                               };
                                }

                                // Same three-way price choice as for updates; gross must be above
                                // 0 for both prices to be sent.
                                if (syncSettings.SyncArtikelPreisNetto && syncSettings.SyncArtikelPreisBrutto && article.ArtikelpreisBrutto > 0)
                                {
                                    artikelInput.ProductPrices = (new[]
                                                                  {
                                                                      new TProductPrice
                                                                          {
                                                                              CurrencyID =
                                                                                  article.ArtikelPreisWaehrung ?? "EUR",
                                                                              TaxModel = "net",
                                                                              Price = article.ArtikelpreisNetto == 0
                                                                                          ? 0
                                                                                          : article.ArtikelpreisNetto
                                                                          },
                                                                      new TProductPrice
                                                                          {
                                                                              CurrencyID =
                                                                                  article.ArtikelPreisWaehrung ?? "EUR",
                                                                              TaxModel = "gross",
                                                                              Price = article.ArtikelpreisBrutto == 0
                                                                                          ? 0
                                                                                          : article.ArtikelpreisBrutto
                                                                          }
                                                                  });

                                }
                                else if (syncSettings.SyncArtikelPreisNetto)
                                {
                                    artikelInput.ProductPrices = (new[]
                                                                  {
                                                                      new TProductPrice
                                                                      {
                                                                          CurrencyID =
                                                                              article.ArtikelPreisWaehrung ?? "EUR",
                                                                          TaxModel = "net",
                                                                          Price = article.ArtikelpreisNetto == 0
                                                                                      ? 0
                                                                                      : article.ArtikelpreisNetto
                                                                      }
                                                                  });
                                }
                                else if (syncSettings.SyncArtikelPreisBrutto)
                                {
                                    artikelInput.ProductPrices = (new[]
                                                                  {
                                                                      new TProductPrice
                                                                      {
                                                                          CurrencyID =
                                                                              article.ArtikelPreisWaehrung ?? "EUR",
                                                                          TaxModel = "gross",
                                                                          Price = article.ArtikelpreisBrutto == 0
                                                                                      ? 0
                                                                                      : article.ArtikelpreisBrutto
                                                                      }});
                                }
                                
                                if (syncSettings.SyncArticlesPriceQuantity)
                                {
                                    artikelInput.PriceQuantity = article.ProductPriceQuantity == 0
                                                                     ? 0
                                                                     : article.ProductPriceQuantity;
                                    artikelInput.PriceQuantitySpecified = true;
                                }

                                // A stock above 0 is sent; 0 or less leaves StockLevelSpecified
                                // false and the field out of the request.
                                if (syncSettings.SyncLagerbestand)
                                {
                                    if (article.LagerbestandAktuell > 0)
                                    {
                                        artikelInput.StockLevelSpecified = true;
                                        artikelInput.StockLevel = article.LagerbestandAktuell == 0 ? 0 : article.LagerbestandAktuell;
                                    }else
                                    artikelInput.StockLevelSpecified = false;
                                }

                                if(syncSettings.SyncMindestbestand)
                                {
                                    // StockLevelAlert is assigned first, but it is only serialized
                                    // when the minimum stock is above 0 and the Specified flag
                                    // becomes true.
                                    artikelInput.StockLevelAlert = article.LagerMindestbestand == 0 ? 0 : article.LagerMindestbestand;
                                    if (article.LagerMindestbestand > 0)
                                    {
                                        artikelInput.StockLevelAlertSpecified = true;
                                    }else
                                    artikelInput.StockLevelAlertSpecified = false;
                                }

                                if(syncSettings.SyncWiederbeschaffungsdauer)
                                {
                                    artikelInput.DeliveryPeriod = article.LagerWiederbeschaffungsdauer;
                                }

                                // Price lists created here get only alias, currency and name; no
                                // ValidFrom or ValidTo is set.
                                if (syncSettings.SyncPreisListe)
                                {
                                    foreach(Preisliste priceList in article.Preislisten)
                                    {
                                        PriceListServiceRef.TCreate_Input priceListVar = new PriceListServiceRef.TCreate_Input();
                                        priceListVar.Alias = priceList.Name;
                                        priceListVar.CurrencyID = article.ArtikelPreisWaehrung ?? "EUR";
                                        priceListVar.Name = new[] { new PriceListServiceRef.TLocalizedValue { LanguageCode = "de", Value = priceList.Name } };
                                        priceListService.create(new[] { priceListVar });
                                    }
                                }

                                // Buffered for the package's single Create call.
                                createInput.Add(artikelInput);
                            }

                            // Advanced for every article, skipped ones included, so it always
                            // points at the next article's overall position.
                            articleCount += 1;

                            packageCounter += 1;


                        }

                        // This runs after each package and sends what it buffered; a null return
                        // from Create or Update is turned into an exception so the outer handler
                        // writes a ROLLBACK protocol.
                        if (createInput.Count > 0 || updateInput.Count > 0)
                        {
                            // Each call gets its whole buffer as an array; when only one buffer
                            // has entries, the other is still sent as an empty array, and a null
                            // answer from either call ends in the ROLLBACK handler.
                            if (psc.Create(createInput.ToArray()) == null) throw new Exception();
                            if (psc.Update(updateInput.ToArray()) == null) throw new Exception();
                        }


                        // Reached when the package created or updated articles; otherwise the
                        // "already present" message is shown. The buffers are cleared at its end.
                        if (updateInput.Count > 0 || createInput.Count > 0) // Wenn im Shop artikel vorhanden sind Kategorien zuweisen
                        {
                            // Shown before the optional category step, so it appears even when
                            // category sync is off.
                            worker.setUserStatusMessage("Artikelkategorien zu Artikel hinzufügen...");
                            if (syncSettings.SyncKategorie)
                            {
                                // One slot per map entry. The map is not cleared between packages,
                                // so each package's call also resends the pairs of all earlier
                                // packages; e.g. three packages of 50 categorized articles make
                                // the third call carry 150 pairs.
                                var assignInput = new AssignmentServiceRef.TAssignProductToCatalog_Input[kategorienListe.Count];
                                int counter = 0;
                                foreach(var kategorie in kategorienListe)
                                {
                                    AssignmentServiceRef.TAssignProductToCatalog_Input kategorieInput = new AssignmentServiceRef.TAssignProductToCatalog_Input();
                                    kategorieInput.Catalog = kategorie.Value;
                                    kategorieInput.Product = kategorie.Key;
                                    
                                    assignInput[counter] = kategorieInput;
                                    counter++;
                                }

                                // One call assigns all pairs; its result is not inspected.
                                assignmentService.assignProductToCatalog(assignInput);
                            }
                            worker.setUserStatusMessage("Artikelkategorien hinzugefügt...");
                            if (syncSettings.SyncArtikelBild)
                            {
                                worker.setUserStatusMessage("Exportiere Artikelbilder...");
                                // Images are uploaded for every article of the package that
                                // names one; Content is the image file.
                                if ((createInput.Count > 0 && createInput[0] != null) || (updateInput.Count > 0 && updateInput[0] != null))
                                {
                                    // Iterates the package's articles rather than the buffers, so
                                    // articles skipped because SyncExistingArticles is off still
                                    // get their image uploaded.
                                    foreach (Article article in package)
                                    {
                                        // Articles without an image path are passed over.
                                        if (string.IsNullOrEmpty(article.Artikelbild)) continue;
                                        ProductImageServiceRef.TUpload_Input input = new ProductImageServiceRef.TUpload_Input();
                                        ProductImageServiceRef.TImageData[] imageData = new[]
                                                                 {
                                                                     new ProductImageServiceRef.TImageData
                                                                         {
                                                                             // Artikelbild is a local file path: it is sent
                                                                             // unchanged as FileName and the whole file is read
                                                                             // into Content; a missing or unreadable file throws
                                                                             // and ends the export in the ROLLBACK handler.
                                                                             FileName = article.Artikelbild,
                                                                             Content =
                                                                                 File.ReadAllBytes(article.Artikelbild)
                                                                         }
                                                                 };
                                        input.ImageData = imageData;

                                        if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                        {
                                            // The upload goes to the product path built from the
                                            // article number, in the same two login forms as the
                                            // category paths.
                                            imageService.upload("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer, input );
                                        }
                                        else
                                        {
                                            string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                            imageService.upload("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer, input);
                                        }


                                        

                                    }
                                }


                            }

                            // Moves the progress bar to its last step; both buffers are then
                            // emptied so the next package starts without earlier inputs.
                            worker.setUserStatusMessage("Alle Daten wurden Erfolgreich exportiert...", articles.Count + 1);
                            createInput.Clear();
                            updateInput.Clear();
                            
                        }


                        else if (articleCount >0)
                        {
                            // Reached when the package buffered nothing, for instance because
                            // every article was found while SyncExistingArticles is off; the
                            // number shown is the next article position.
                            worker.setUserStatusMessage("Alle " + articleCount +
                                                        " Artikel waren im Shop bereits vorhanden...",
                                                        articles.Count + 1);
                        }
                        else
                        {
                            worker.setUserStatusMessage("Es wurden keine Daten übergeben...", articles.Count + 1);
                        }

                        // The protocol is written once, after the last package.
                        if (package != packages[packages.Count - 1]) continue;

                        // After the last package a SUCCESS protocol is appended, with both counts
                        // set to the number of articles read, however many were skipped.
                        XmlDocument doc = new XmlDocument();
                        doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                        XmlNode basenode = doc.SelectSingleNode("Artikelexport");
                        XmlNode node = doc.CreateElement("Exportprotokoll");


                        XmlElement status = doc.CreateElement("Export_Status");
                        status.InnerText = "SUCCESS";
                        node.AppendChild(status);

                        XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                        total.InnerText = articles.Count + "";
                        node.AppendChild(total);


                        XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                        succeeded.InnerText = articles.Count + "";
                        node.AppendChild(succeeded);


                        basenode.AppendChild(node);
                        // Saved in place under the existing Artikelexport element, like every
                        // protocol in this method.
                        doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);

                    }
                    // Split mode ends here; the block below is only reached when package splitting
                    // is off.
                    return 1;
                }
                
                {
                    // Unsplit mode: packageCounter counts articles towards the next interim send,
                    // and flushed records that an interim batch went out, so the follow-up steps
                    // still run when the final buffers end up empty.
                    int packageCounter = 0;
                    bool flushed = false;

                    // Walks the dictionary's values in enumeration order and builds the same
                    // create and update inputs as the package branch.
                    foreach (Article article in articles.Values)
                    {
                        worker.setUserStatusMessage(
                            "Artikel " + articleCount + " von " + articles.Count +
                            " wird exportiert..", articleCount);
                        TFind_Input articleFindInput = new TFind_Input();
                        articleFindInput.Alias = article.Artikelnummer;

                        // One Find per article; articles found while SyncExistingArticles is off
                        // match neither branch and are not sent.
                        string[] existingArticles = psc.Find(articleFindInput, ref productError);
                        if (existingArticles != null && existingArticles.Length != 0 && syncSettings.SyncExistingArticles)
                        {
                            var articleUpdateInput = new TUpdate_Input();
                            // When the alias matches several products, the first returned path is
                            // the one updated.
                            articleUpdateInput.Path = existingArticles[0];
                            articleUpdateInput.IsNew = false;
                            articleUpdateInput.IsNewSpecified = false;
                            articleUpdateInput.Name = new[] { new TLocalizedValue { LanguageCode = "de", Value = article.Artikelbeschreibung }};


                            // Tax mapping as above: Mwstcode 1 normal, 2 reduced, any other value
                            // none.
                            if (syncSettings.SyncMwst)
                            {
                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") &&
                                    settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    articleUpdateInput.TaxClass = "/TaxMatrixGermany/" + (article.Mwstcode == 1 ? "normal" : (article.Mwstcode == 2 ? "reduced" : "none"));
                                }
                                else
                                {
                                    articleUpdateInput.TaxClass = "/TaxMatrixGermany/" + (article.Mwstcode == 1 ? "normal" : (article.Mwstcode == 2 ? "reduced" : "none"));
                                }

                            }

                            // Update inputs use parseUnit; e.g. an Einheit of "kilogram" yields
                            // "kg", while text it does not list yields "" and no OrderUnit is set.
                            string unit = parseUnit("/Units/" + article.Einheit);
                            if (!unit.Equals(""))
                            {
                                articleUpdateInput.OrderUnit = unit;
                            }

                            // Creates or updates the product type, makes sure the catalog category
                            // exists and records the assignment pair, as in the package branch.
                            if (syncSettings.SyncKategorie)
                            {
                                ProductTypeRef.TCreate_Input productCategorie = new ProductTypeRef.TCreate_Input();
                                productCategorie.Alias = article.ArtikelKategorie;
                                ProductTypeRef.TLocalizedValue[] categorieName = new[] { new ProductTypeRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie }};
                                productCategorie.Name = categorieName;
                                // create answers with one entry per input; index 0 is this
                                // article's type.
                                ProductTypeRef.TCreate_Return[] categorie = service.create(new[] { productCategorie });

                                if (categorie[0].Error == null)
                                {
                                    articleUpdateInput.Class = categorie[0].Path;
                                }
                                else
                                {
                                    var productCategoryUpdate = new ProductTypeRef.TUpdate_Input();
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        productCategoryUpdate.Path = "/Shops/" + settings.WEBSERVICE_LOGIN + "/ProductTypes/" + article.ArtikelKategorie;
                                    }
                                    else
                                    {
                                        // The third "/"-separated segment of the login is the shop
                                        // name; e.g. "x/y/MyShop" yields
                                        // "/Shops/MyShop/ProductTypes/<category>".
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        productCategoryUpdate.Path = "/Shops/" + serviceSetting[2] + "/ProductTypes/" + article.ArtikelKategorie;
                                    }

                                    productCategoryUpdate.Name = categorieName;
                                    ProductTypeRef.TUpdate_Return[] categoryUpdate = service.update(new[] { productCategoryUpdate });
                                    if (categoryUpdate[0].Error == null)
                                    {
                                        articleUpdateInput.Class = categoryUpdate[0].Path;
                                    }
                                }
                                // The root path is only used when the category has to be created.
                                CatalogServiceRef.TGetRoot_Return root = catalogService.getRoot();

                                CatalogServiceRef.TExists_Return[] returnValue;
                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    returnValue =
                                        catalogService.exists(new[]
                                    {
                                        "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie
                                    });
                                }
                                else
                                {
                                    string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                    returnValue =
                                        catalogService.exists(new[]
                                    {
                                        "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie
                                    });
                                }
                                // An existing category is renamed only if the last segment of its
                                // path differs from the category text.
                                if (returnValue[0].exists)
                                {
                                    string[] path = returnValue[0].Path.Split('/');
                                    if (!path[path.Length - 1].Equals(article.ArtikelKategorie))
                                    {
                                        var categorieForUpdate = new CatalogServiceRef.TUpdate_Input();
                                        categorieForUpdate.Path = returnValue[0].Path;
                                        categorieForUpdate.Name = new[] {
                                                                            new CatalogServiceRef.TLocalizedValue
                                                                                {
                                                                                    LanguageCode = "de",
                                                                                    Value =
                                                                                        article.ArtikelKategorie
                                                                                }
                                                                        };

                                        catalogService.update(new[] {categorieForUpdate});
                                    }
                                }
                                else
                                {
                                    // New category under the root, visible, with alias and German
                                    // name both set to the category text.
                                    CatalogServiceRef.TCreate_Input catalogCategorie = new CatalogServiceRef.TCreate_Input();
                                    catalogCategorie.IsVisible = true;
                                    catalogCategorie.IsVisibleSpecified = true;
                                    catalogCategorie.ParentCatalog = root.Path;
                                    catalogCategorie.Alias = article.ArtikelKategorie;
                                    catalogCategorie.Name = new[] { new CatalogServiceRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie}};
                                    CatalogServiceRef.TError categorieError = catalogService.create(new[] {catalogCategorie})[0].Error;
                                    if (categorieError != null)
                                    {
                                        // The message reaches only the local parameter; the loop
                                        // continues with the next step.
                                        error = categorieError.Message;
                                    }
                                }

                                // All pairs collected during the loop are assigned in one call
                                // after it.
                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    kategorienListe.Add("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer, "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie);
                                }
                                else
                                {
                                    string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                    kategorienListe.Add("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer, "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie);
                                }

                            }

                            // Kilogram weight with Specified set so the serializer includes it.
                            if (syncSettings.SyncGewicht)
                            {
                                articleUpdateInput.Weight = article.Gewicht == 0 ? 0 : article.Gewicht;
                                articleUpdateInput.WeightUnit = "/Units/gram/kilogram";
                                articleUpdateInput.WeightSpecified = true;
                            }

                            if (syncSettings.SyncBeschreibung)
                            {
                                articleUpdateInput.Description = new[]
                                                                 {
                                                                     new TLocalizedValue
                                                                         {
                                                                             LanguageCode = "de",
                                                                             Value = article.Artikelbeschreibung
                                                                         }
                                                                 };
                            }

                            // Example: both flags on with net 8.40 and gross 10 send two entries,
                            // one "net" and one "gross", in the article's currency or EUR.
                            if (syncSettings.SyncArtikelPreisNetto && syncSettings.SyncArtikelPreisBrutto && article.ArtikelpreisBrutto > 0)
                            {
                                articleUpdateInput.ProductPrices = (new[]
                                                                    {
                                                                        new TProductPrice
                                                                            {
                                                                                CurrencyID =
                                                                                    article.ArtikelPreisWaehrung ??
                                                                                    "EUR",
                                                                                TaxModel = "net",
                                                                                Price = article.ArtikelpreisNetto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisNetto
                                                                            },
                                                                        new TProductPrice
                                                                            {
                                                                                CurrencyID =
                                                                                    article.ArtikelPreisWaehrung ??
                                                                                    "EUR",
                                                                                TaxModel = "gross",
                                                                                Price = article.ArtikelpreisBrutto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisBrutto
                                                                            }
                                                                    });
                            }
                            else if (syncSettings.SyncArtikelPreisNetto)
                            {
                                articleUpdateInput.ProductPrices = (new[]
                                                                    {
                                                                        new TProductPrice
                                                                            {
                                                                                CurrencyID =
                                                                                    article.ArtikelPreisWaehrung ??
                                                                                    "EUR",
                                                                                TaxModel = "net",
                                                                                Price = article.ArtikelpreisNetto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisNetto
                                                                            }
                                                                    });
                            }
                            else if (syncSettings.SyncArtikelPreisBrutto)
                            {
                                articleUpdateInput.ProductPrices = (new[]
                                                                    {
                                                                        new TProductPrice
                                                                            {
                                                                                CurrencyID =
                                                                                    article.ArtikelPreisWaehrung ??
                                                                                    "EUR",
                                                                                TaxModel = "gross",
                                                                                Price = article.ArtikelpreisBrutto == 0
                                                                                            ? 0
                                                                                            : article.ArtikelpreisBrutto
                                                                            }
                                                                    });
                            }
                            if (syncSettings.SyncArticlesPriceQuantity)
                            {
                                articleUpdateInput.PriceQuantity = article.ProductPriceQuantity == 0
                                                                       ? 0
                                                                       : article.ProductPriceQuantity;
                                articleUpdateInput.PriceQuantitySpecified = true;
                            }

                            // A stock of 0 is not sent here; only positive values set
                            // StockLevelSpecified.
                            if (syncSettings.SyncLagerbestand)
                            {
                                if (article.LagerbestandAktuell > 0)
                                {
                                    articleUpdateInput.StockLevelSpecified = true;
                                    articleUpdateInput.StockLevel = article.LagerbestandAktuell == 0
                                                                        ? 0
                                                                        : article.LagerbestandAktuell;
                                }
                                else
                                    articleUpdateInput.StockLevelSpecified = false;
                            }

                            // A minimum stock above 0 is sent with its flag; otherwise the flag is
                            // cleared and the value omitted.
                            if (syncSettings.SyncMindestbestand)
                            {
                                if (article.LagerMindestbestand > 0)
                                {
                                    articleUpdateInput.StockLevelAlert = article.LagerMindestbestand == 0
                                                                             ? 0
                                                                             : article.LagerMindestbestand;
                                    articleUpdateInput.StockLevelAlertSpecified = true;
                                }
                                else
                                    articleUpdateInput.StockLevelAlertSpecified = false;
                            }

                            if (syncSettings.SyncWiederbeschaffungsdauer)
                            {
                                articleUpdateInput.DeliveryPeriod = article.LagerWiederbeschaffungsdauer;
                            }

                            // Price lists get a validity of 80 years starting now; their creation
                            // results are not read.
                            if (syncSettings.SyncPreisListe)
                            {
                                foreach (Preisliste priceList in article.Preislisten)
                                {
                                    PriceListServiceRef.TCreate_Input priceListVar = new PriceListServiceRef.TCreate_Input();

                                    priceListVar.Alias = priceList.Name;
                                    priceListVar.CurrencyID = article.ArtikelPreisWaehrung ?? "EUR";
                                    priceListVar.Name = new[] { new PriceListServiceRef.TLocalizedValue { LanguageCode = "de", Value = priceList.Name } };
                                    priceListVar.ValidFrom = DateTime.Now;
                                    priceListVar.ValidTo = DateTime.Now.AddYears(80);
                                    priceListService.create(new[] { priceListVar });
                                }
                            }

                            // Queued; sent with the next batch of 100 or after the loop.
                            updateInput.Add(articleUpdateInput);
                        }
                        else if (existingArticles == null || existingArticles.Length == 0)
                        {
                            // Create input for an alias the shop does not know yet; IsNew is sent
                            // as true together with its Specified flag.
                            TCreate_Input artikelInput = new TCreate_Input();
                            artikelInput.Alias = article.Artikelnummer;
                            artikelInput.Name = new[] { new TLocalizedValue { LanguageCode = "de", Value = article.Artikelbeschreibung }};
                            artikelInput.IsNew = true;
                            artikelInput.IsNewSpecified = true;
                            

                            // Here the tax path is built without the URL check: 1 normal, 2
                            // reduced, any other code none.
                            if (syncSettings.SyncMwst)
                            {
                                artikelInput.TaxClass = "/TaxMatrixGermany/" + (article.Mwstcode == 1 ? "normal" : (article.Mwstcode == 2 ? "reduced" : "none"));
                            }

                            // German unit text to shop unit path; text that is not listed, e.g.
                            // "Stück", falls to the "/Units/piece" default.
                            string unit = parseUnitForShop("/Units/" + article.Einheit);
                            if (!unit.Equals(""))
                            {
                                artikelInput.OrderUnit = unit;
                            }

                            // Product type, catalog category and assignment pair as for updates,
                            // with the type path stored in the create input's Class.
                            if (syncSettings.SyncKategorie)
                            {
                                ProductTypeRef.TCreate_Input productCategorie = new ProductTypeRef.TCreate_Input();
                                productCategorie.Alias = article.ArtikelKategorie;
                                ProductTypeRef.TLocalizedValue[] categorieName = new[] { new ProductTypeRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie}};
                                productCategorie.Name = categorieName;
                                ProductTypeRef.TCreate_Return[] categorie = service.create(new[] { productCategorie });
                                if (categorie[0].Error == null)
                                {
                                    artikelInput.Class = categorie[0].Path;
                                }
                                else
                                {
                                    var productCategoryUpdate = new ProductTypeRef.TUpdate_Input();
                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        productCategoryUpdate.Path = "/Shops/" + settings.WEBSERVICE_LOGIN + "/ProductTypes/" + article.ArtikelKategorie;
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        productCategoryUpdate.Path = "/Shops/" + serviceSetting[2] + "/ProductTypes/" + article.ArtikelKategorie;
                                    }

                                    productCategoryUpdate.Name = categorieName;
                                    ProductTypeRef.TUpdate_Return[] categoryUpdate = service.update(new[] { productCategoryUpdate });
                                    if (categoryUpdate[0].Error == null)
                                    {
                                        artikelInput.Class = categoryUpdate[0].Path;
                                    }
                                }
                                CatalogServiceRef.TGetRoot_Return root = catalogService.getRoot();

                                CatalogServiceRef.TExists_Return[] returnValue;
                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    returnValue = catalogService.exists(new[] { "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie});
                                }
                                else
                                {
                                    string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                    returnValue = catalogService.exists(new[] { "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie });
                                }
                                if (returnValue[0].exists)
                                {
                                    string[] path = returnValue[0].Path.Split('/');
                                    if (!path[path.Length - 1].Equals(article.ArtikelKategorie))
                                    {
                                        var categorieForUpdate = new CatalogServiceRef.TUpdate_Input();
                                        categorieForUpdate.Path = returnValue[0].Path;
                                        categorieForUpdate.Name = new[] { new CatalogServiceRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie } };

                                        catalogService.update(new[] { categorieForUpdate });
                                    }

                                }
                                else
                                {
                                    CatalogServiceRef.TCreate_Input catalogCategorie = new CatalogServiceRef.TCreate_Input();
                                    catalogCategorie.IsVisible = true;
                                    catalogCategorie.IsVisibleSpecified = true;
                                    catalogCategorie.ParentCatalog = root.Path;
                                    catalogCategorie.Alias = article.ArtikelKategorie;
                                    catalogCategorie.Name = new[] { new CatalogServiceRef.TLocalizedValue { LanguageCode = "de", Value = article.ArtikelKategorie } };
                                    CatalogServiceRef.TError categorieError = catalogService.create(new[] { catalogCategorie })[0].Error;
                                    if (categorieError != null)
                                    {
                                        error = categorieError.Message;
                                    }
                                }

                                // Each article adds one pair keyed by its product path; a repeated
                                // article number throws on Add and ends the export in the ROLLBACK
                                // handler.
                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    kategorienListe.Add("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer, "/Shops/" + settings.WEBSERVICE_LOGIN + "/Categories/" + article.ArtikelKategorie);
                                }
                                else
                                {
                                    string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                    kategorienListe.Add("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer, "/Shops/" + serviceSetting[2] + "/Categories/" + article.ArtikelKategorie);
                                }

                            }

                            if (syncSettings.SyncGewicht)
                            {
                                artikelInput.Weight = article.Gewicht == 0 ? 0 : article.Gewicht;
                                artikelInput.WeightUnit = "/Units/gram/kilogram";
                                artikelInput.WeightSpecified = true;
                            }

                            // Create path: the description comes from Anmerkungen.
                            if (syncSettings.SyncBeschreibung)
                            {
                                artikelInput.Description = new[]
                                                           {
                                                               new TLocalizedValue
                                                                   {
                                                                       LanguageCode = "de", Value = article.Anmerkungen
                                                                   }
                                                           };
                            }

                            // Both prices only when both flags are on and gross is above 0;
                            // otherwise one price according to the flags.
                            if (syncSettings.SyncArtikelPreisNetto && syncSettings.SyncArtikelPreisBrutto && article.ArtikelpreisBrutto > 0)
                            {
                                artikelInput.ProductPrices = (new[]
                                                              {
                                                                  new TProductPrice
                                                                      {
                                                                          CurrencyID =
                                                                              article.ArtikelPreisWaehrung ?? "EUR",
                                                                          TaxModel = "net",
                                                                          Price = article.ArtikelpreisNetto == 0
                                                                                      ? 0
                                                                                      : article.ArtikelpreisNetto
                                                                      },
                                                                  new TProductPrice
                                                                      {
                                                                          CurrencyID =
                                                                              article.ArtikelPreisWaehrung ?? "EUR",
                                                                          TaxModel = "gross",
                                                                          Price = article.ArtikelpreisBrutto == 0
                                                                                      ? 0
                                                                                      : article.ArtikelpreisBrutto
                                                                      }
                                                              });

                            }
                            else if (syncSettings.SyncArtikelPreisNetto)
                            {
                                artikelInput.ProductPrices = (new[]
                                                              {
                                                                  new TProductPrice
                                                                  {
                                                                      CurrencyID =
                                                                          article.ArtikelPreisWaehrung ?? "EUR",
                                                                      TaxModel = "net",
                                                                      Price = article.ArtikelpreisNetto == 0
                                                                                  ? 0
                                                                                  : article.ArtikelpreisNetto
                                                                  }
                                                              });
                            }
                            else if (syncSettings.SyncArtikelPreisBrutto)
                            {
                                artikelInput.ProductPrices = (new[]
                                                              {
                                                                  new TProductPrice
                                                                  {
                                                                      CurrencyID =
                                                                          article.ArtikelPreisWaehrung ?? "EUR",
                                                                      TaxModel = "gross",
                                                                      Price = article.ArtikelpreisBrutto == 0
                                                                                  ? 0
                                                                                  : article.ArtikelpreisBrutto
                                                                  }});
                            }

                            if (syncSettings.SyncArticlesPriceQuantity)
                            {
                                artikelInput.PriceQuantity = article.ProductPriceQuantity == 0
                                                                 ? 0
                                                                 : article.ProductPriceQuantity;
                                artikelInput.PriceQuantitySpecified = true;
                            }

                            // Only a positive stock is included in the create request.
                            if (syncSettings.SyncLagerbestand)
                            {
                                if (article.LagerbestandAktuell > 0)
                                {
                                    artikelInput.StockLevelSpecified = true;
                                    artikelInput.StockLevel = article.LagerbestandAktuell == 0 ? 0 : article.LagerbestandAktuell;
                                }
                                else
                                    artikelInput.StockLevelSpecified = false;
                            }

                            // The alert value is assigned first but serialized only when it is
                            // above 0.
                            if (syncSettings.SyncMindestbestand)
                            {
                                artikelInput.StockLevelAlert = article.LagerMindestbestand == 0 ? 0 : article.LagerMindestbestand;
                                if (article.LagerMindestbestand > 0)
                                {
                                    artikelInput.StockLevelAlertSpecified = true;
                                }
                                else
                                    artikelInput.StockLevelAlertSpecified = false;
                            }

                            if (syncSettings.SyncWiederbeschaffungsdauer)
                            {
                                artikelInput.DeliveryPeriod = article.LagerWiederbeschaffungsdauer;
                            }

                            // Price lists on the create path carry no validity dates.
                            if (syncSettings.SyncPreisListe)
                            {
                                foreach (Preisliste priceList in article.Preislisten)
                                {
                                    PriceListServiceRef.TCreate_Input priceListVar = new PriceListServiceRef.TCreate_Input();
                                    priceListVar.Alias = priceList.Name;
                                    priceListVar.CurrencyID = article.ArtikelPreisWaehrung ?? "EUR";
                                    priceListVar.Name = new[] { new PriceListServiceRef.TLocalizedValue { LanguageCode = "de", Value = priceList.Name } };
                                    priceListService.create(new[] { priceListVar });
                                }
                            }

                            // Queued for the next Create batch.
                            createInput.Add(artikelInput);
                        }
                        // 1-based position of the next article; after the loop it equals the
                        // number of articles plus one.
                        articleCount += 1;

                        // Counts towards the interim send at 100 articles.
                        packageCounter += 1;
                        // Every 100 counted articles the buffers are sent early; e.g. 250 new
                        // articles go out as 100 and 100 during the loop and the last 50 after it.
                        if (packageCounter == 100)
                        {
                            // Interim sends do not inspect the client's answer; only the final
                            // sends after the loop turn a null answer into an exception.
                            if (createInput.Count > 0)
                            {
                                psc.Create(createInput.ToArray());
                                // The counter is reset only when a buffer was actually sent.
                                packageCounter = 0;
                                createInput.Clear();
                                // Marks that products went out, so category assignment and images
                                // run after the loop even if both buffers are empty by then.
                                flushed = true;
                            }
                            if (updateInput.Count > 0)
                            {
                                psc.Update(updateInput.ToArray());
                                packageCounter = 0;
                                updateInput.Clear();
                                flushed = true;
                            }

                        }
                    }

                // Sends whatever is left after the last interim batch; a null answer throws into
                // the ROLLBACK handler.
                if (createInput.Count > 0)
                {
                    if (psc.Create(createInput.ToArray()) == null) throw new Exception();
                }
                if (updateInput.Count > 0)
                {
                    if (psc.Update(updateInput.ToArray()) == null) throw new Exception();
                }
                

                // Category assignment and image upload run if a batch was flushed every 100
                // articles or the final buffers were non-empty.
                if(flushed || updateInput.Count>0 || createInput.Count >0) // Wenn im Shop artikel vorhanden sind Kategorien zuweisen
                {
                    // In this mode the follow-up steps run once for the whole export.
                    worker.setUserStatusMessage("Artikelkategorien zu Artikel hinzufügen...");
                    if (syncSettings.SyncKategorie)
                    {
                        // All pairs from the whole run go out in one assignment call.
                        var assignInput = new AssignmentServiceRef.TAssignProductToCatalog_Input[kategorienListe.Count];
                        int counter = 0;
                        foreach(var kategorie in kategorienListe)
                        {
                            AssignmentServiceRef.TAssignProductToCatalog_Input kategorieInput = new AssignmentServiceRef.TAssignProductToCatalog_Input();
                            kategorieInput.Catalog = kategorie.Value;
                            kategorieInput.Product = kategorie.Key;
                                    
                            assignInput[counter] = kategorieInput;
                            counter++;
                        }

                        assignmentService.assignProductToCatalog(assignInput);
                    }
                   worker.setUserStatusMessage("Artikelkategorien hinzugefügt...");
                   if (syncSettings.SyncArtikelBild)
                   {
                       worker.setUserStatusMessage("Exportiere Artikelbilder...");
                       // flushed lets images run even when the last interim batch left both
                       // buffers empty.
                       if (flushed || (createInput.Count > 0 && createInput[0] != null) || (updateInput.Count > 0 && updateInput[0] != null))
                       {
                           // Every article with an image path is uploaded, whether it was created,
                           // updated or skipped.
                           foreach (Article article in articles.Values)
                           {
                               if (string.IsNullOrEmpty(article.Artikelbild)) continue;
                               ProductImageServiceRef.TUpload_Input input = new ProductImageServiceRef.TUpload_Input();
                               ProductImageServiceRef.TImageData[] imageData = new[]
                                                        {
                                                            new ProductImageServiceRef.TImageData
                                                                {
                                                                    // The image file is read whole from its local path;
                                                                    // a missing file throws and ends in ROLLBACK after
                                                                    // the products were already sent.
                                                                    FileName = article.Artikelbild,
                                                                    Content = File.ReadAllBytes(article.Artikelbild)
                                                                }
                                                        };
                               input.ImageData = imageData;

                               if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                               {
                                   imageService.upload("/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer, input);
                               }
                               else
                               {
                                   string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                   imageService.upload("/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer, input);
                               }





                           }
                       }


                   }

                   // Final progress step, matching the articles.Count + 1 maximum.
                   worker.setUserStatusMessage("Alle Daten wurden Erfolgreich exportiert...", articles.Count + 1);
                }
                else if(articleCount>0)
                {
                    worker.setUserStatusMessage("Alle " + articleCount + " Artikel waren im Shop bereits vorhanden...", articles.Count + 1) ;
                }
                else
                {
                    worker.setUserStatusMessage("Es wurden keine Daten übergeben...", articles.Count + 1);
                }

                // SUCCESS protocol with total and transferred count both equal to the number of
                // articles read.
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("Artikelexport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "SUCCESS";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                total.InnerText = articles.Count + "";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = articles.Count + "";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);

                // The finally block still runs after this return and clears all clients.
                return 1;
                }
                
            }
            catch (Exception ex)
            {
                // Catches failures from either mode. Nothing here reverses batches that were
                // already sent to the shop.
                Logger.LogError(ex);

                // The protocol is written in its own try, so an error while loading or saving the
                // file returns -1 at once without setting the user message.
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                    XmlNode basenode = doc.SelectSingleNode("Artikelexport");
                    XmlNode node = doc.CreateElement("Exportprotokoll");

                    XmlElement status = doc.CreateElement("Export_Status");
                    status.InnerText = "ROLLBACK";
                    node.AppendChild(status);

                    XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    total.InnerText = articles.Count + "";
                    node.AppendChild(total);

                    XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    // The transferred count is articleCount, the position reached; e.g. 37 if the
                    // exception occurred while the 37th article was being handled.
                    succeeded.InnerText = articleCount + "";
                    node.AppendChild(succeeded);

                    basenode.AppendChild(node);
                    doc.AppendChild(basenode);
                    doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                }
                catch(Exception innerEx)
                {
                    Logger.LogError(innerEx);
                    return -1;
                }
                // A fixed user message replaces the shared error text; the details go only to the
                // log.
                productError = "Beim Schreiben der Artikel ist ein Fehler aufgetreten. Der Artikelexport wurde abgebrochen.";
                Logger.LogError(ex.Message+" -> "+ex.StackTrace);

                return -1;
            }
            finally
            {
                // Runs after every return inside the sending try, success included; the early
                // returns during setup happen before this try, so they leave the clients set until
                // the next operation replaces them.
                psc = null;
                service = null;
                imageService = null;
                kategorienListe = null;
                assignmentService = null;
                catalogService = null;
                priceListService = null;
            }
        }
        #endregion

        #region updateArticlePrices
        /// <summary>
        /// Methode zum update der Artikelpreise im Webshop
        /// </summary>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikel konnten erfolgreich aufgerufen werden</returns>
        public static int SetArticlePrices(string error, formWorker worker)
        {
            // Null until reading returns, so the setup catch can write 0 as the total when reading
            // threw.
            Dictionary<String, Article> articles = null;
            Settings settings = new Settings();
            kategorienListe = new Dictionary<string, string>();
            List<TUpdate_Input> updateInput;

            try
            {
                // The shared error text starts from the caller's value before ReadXmlArticlePrices
                // receives it by ref.
                productError = error;
                
                // Only the type and product clients are prepared; the prices go out through
                // psc.Update.
                service = new ProductTypeRef.ProductTypeService();
                service.Credentials = CredentialBuilder.GetCredential();
                service.PreAuthenticate = true;
                service.Url = settings.WEBSERVICE_URL;

                psc = new ProductServiceClient();
                // Reads the price data and passes syncSettings by ref; non-empty productError
                // afterwards counts as a read error.
                articles = XmlFileCaller.ReadXmlArticlePrices(ref productError, ref syncSettings);

                // A read error appends a ROLLBACK protocol under the Artikelpreisexport element
                // and returns -2 before any request is sent.
                if (!productError.Equals(""))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                    XmlNode basenode = doc.SelectSingleNode("Artikelpreisexport");
                    XmlNode node = doc.CreateElement("Exportprotokoll");

                    XmlElement status = doc.CreateElement("Export_Status");
                    status.InnerText = "ROLLBACK";
                    node.AppendChild(status);

                    XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    total.InnerText = articles.Count + "";
                    node.AppendChild(total);

                    XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    succeeded.InnerText = "0";
                    node.AppendChild(succeeded);

                    basenode.AppendChild(node);
                    doc.AppendChild(basenode);

                    doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                    return -2;
                }
            }
            catch
            {
                // Any exception in setup or reading appends a ROLLBACK protocol and returns -1
                // with a connection message.
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("Artikelpreisexport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "ROLLBACK";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                total.InnerText = articles != null ? articles.Count + "" : "0";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = "0";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.AppendChild(basenode);

                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);


                productError = "Es konnte keine Verbindung zum Webshop hergestellt werden, bitte kontrollieren Sie Ihre Daten.";
                return -1;
            }
            updateInput = new List<TUpdate_Input>();

            // A null dictionary gives -1 and an empty one 0, both without a protocol.
            if (articles != null)
            {
                if (articles.Count == 0)
                {
                    return 0;
                }
            }
            else
            {
                return -1;
            }

            // The maximum is the count plus one; the last step belongs to the final status
            // message.
            worker.setUserStatusMessage(articles.Count + " Artikelpreise zum Bereitstellen gefunden...");
            worker.SetMaxValue(articles.Count + 1);

            // Starts at 1 to show the 1-based position in status messages.
            int articleCounter = 1;

            try
            {
                foreach (Article article in articles.Values)
                {
                    worker.setUserStatusMessage("Artikelpreis " + articleCounter + " von " + articles.Count + " wird bereitgestellt..", articleCounter);
                    TFind_Input articleFindInput = new TFind_Input();
                    articleFindInput.Alias = article.Artikelnummer;

                    // Only products the shop already knows receive prices; an alias that Find does
                    // not return is skipped without a message.
                    string[] existingArticles = psc.Find(articleFindInput, ref productError);
                    if (existingArticles!=null && existingArticles.Length != 0)
                    {
                        var articleUpdateInput = new TUpdate_Input();
                        // The first returned path is the one updated.
                        articleUpdateInput.Path = existingArticles[0];
                        articleUpdateInput.IsNew = false;
                        articleUpdateInput.IsNewSpecified = false;
                        
                        // Three-way price choice as in SetArticles; e.g. with only the gross flag
                        // on and gross 11.90, one "gross" entry of 11.90 is sent.
                        if (syncSettings.SyncArtikelPreisNetto && syncSettings.SyncArtikelPreisBrutto&& article.ArtikelpreisBrutto > 0)
                        {
                            articleUpdateInput.ProductPrices = (new[]
                                                                {
                                                                    new TProductPrice
                                                                        {
                                                                            CurrencyID =
                                                                                article.
                                                                                ArtikelPreisWaehrung ?? "EUR",
                                                                            TaxModel = "net",
                                                                            Price =
                                                                                article.
                                                                                ArtikelpreisNetto == 0
                                                                                    ? 0
                                                                                    : article.
                                                                                          ArtikelpreisNetto
                                                                        },
                                                                    new TProductPrice
                                                                        {
                                                                            CurrencyID =
                                                                                article.
                                                                                ArtikelPreisWaehrung ?? "EUR",
                                                                            TaxModel = "gross",
                                                                            Price =
                                                                                article.
                                                                                ArtikelpreisBrutto == 0
                                                                                    ? 0
                                                                                    : article.
                                                                                          ArtikelpreisBrutto
                                                                        }
                                                                });
                        }
                        else if (syncSettings.SyncArtikelPreisNetto)
                        {
                            articleUpdateInput.ProductPrices = (new[]
                                                                {
                                                                    new TProductPrice
                                                                        {
                                                                            CurrencyID =
                                                                                article.
                                                                                ArtikelPreisWaehrung ?? "EUR",
                                                                            TaxModel = "net",
                                                                            Price =
                                                                                article.
                                                                                ArtikelpreisNetto == 0
                                                                                    ? 0
                                                                                    : article.
                                                                                          ArtikelpreisNetto
                                                                        }
                                                                });
                        }
                        else if (syncSettings.SyncArtikelPreisBrutto)
                        {
                            articleUpdateInput.ProductPrices = (new[]
                                                                {
                                                                    new TProductPrice
                                                                        {
                                                                            CurrencyID =
                                                                                article.
                                                                                ArtikelPreisWaehrung ?? "EUR",
                                                                            TaxModel = "gross",
                                                                            Price =
                                                                                article.
                                                                                ArtikelpreisBrutto == 0
                                                                                    ? 0
                                                                                    : article.
                                                                                          ArtikelpreisBrutto
                                                                        }
                                                                });
                        }
                        // The price quantity is sent with its Specified flag when its sync flag is
                        // on.
                        if (syncSettings.SyncArticlesPriceQuantity)
                        {
                            articleUpdateInput.PriceQuantity = article.ProductPriceQuantity == 0
                                                                   ? 0
                                                                   : article.ProductPriceQuantity;
                            articleUpdateInput.PriceQuantitySpecified = true;
                        }
                        
                        // All updates are collected and sent together after the loop.
                        updateInput.Add(articleUpdateInput);
                    }

                    articleCounter++;

                }
                // A single Update call for every found article; a null answer throws into the
                // ROLLBACK handler.
                if (updateInput.Count > 0)
                {
                    if (psc.Update(updateInput.ToArray()) == null) throw new Exception();
                }

                // Status text only; the protocol below is written in every case that reaches it.
                if(updateInput.Count>0)
                {
                    worker.setUserStatusMessage("Alle Daten wurden Erfolgreich exportiert...", articles.Count + 1);

                }
                else if(articleCounter>0)
                {
                    worker.setUserStatusMessage("Alle " + articleCounter + " Artikel waren im Shop bereits vorhanden...", articles.Count + 1) ;
                }
                else
                {
                    worker.setUserStatusMessage("Es wurden keine Daten übergeben...", articles.Count + 1);
                }

                // SUCCESS protocol where the transferred count equals the number of articles read,
                // including those skipped because the shop did not know them.
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("Artikelpreisexport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "SUCCESS";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                total.InnerText = articles.Count + "";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = articles.Count + "";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);

                return 1;

            }
            catch (Exception ex)
            {
                // Exceptions after setup append ROLLBACK with 0 transferred; a failure while
                // writing that protocol returns -1 at once.
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                    XmlNode basenode = doc.SelectSingleNode("Artikelpreisexport");
                    XmlNode node = doc.CreateElement("Exportprotokoll");

                    XmlElement status = doc.CreateElement("Export_Status");
                    status.InnerText = "ROLLBACK";
                    node.AppendChild(status);

                    XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    total.InnerText = articles.Count + "";
                    node.AppendChild(total);

                    XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    succeeded.InnerText = "0";
                    node.AppendChild(succeeded);

                    basenode.AppendChild(node);
                    doc.AppendChild(basenode);
                    doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                }
                catch
                {
                    return -1;
                }
                productError = "Beim Schreiben der Artikel ist ein Fehler aufgetreten. Der Artikelexport wurde abgebrochen.";
                Logger.LogError(ex.Message + " -> " + ex.StackTrace);

                return -1;
            }
            finally
            {
                // Clears the two clients this method set up.
                psc = null;
                service = null;
            }
        }
        #endregion


        #region SetPriceLists - Methode
        /// <summary>
        /// Methode zum senden der Preislisten an den Webshop
        /// </summary>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikel konnten erfolgreich aufgerufen werden</returns>
        public static int SetPriceLists(formWorker worker)
        {
            // Read before the try, so an exception from reading reaches the caller directly;
            // productError is not reset first and still holds what earlier operations left in it.
            ArrayList priceLists = XmlFileCaller.ReadXmlPriceLists(ref productError, ref syncSettings);
            Settings settings = new Settings();
            try
            {
                // A null list leads to the return after this block, where the shared error text
                // decides between 0 and -1.
                if(priceLists !=null)
                {
                    var netCredential = CredentialBuilder.GetCredential();
               
                    priceListAssignmentService = new PriceListAssignmentServiceRef.PriceListAssignmentService();
                    priceListAssignmentService.Credentials = netCredential;
                    priceListAssignmentService.PreAuthenticate = true;
                    priceListAssignmentService.Url = settings.WEBSERVICE_URL;

                    priceListService = new PriceListServiceRef.PriceListService();
                    priceListService.Credentials = netCredential;
                    priceListService.PreAuthenticate = true;
                    priceListService.Url = settings.WEBSERVICE_URL;

                    // The progress bar runs over price lists here, not over articles.
                    worker.SetMaxValue(priceLists.Count);

                    // 1-based list position for the progress bar.
                    int priceListCounter = 1;
                    // The result starts at 1 and is lowered to -1 by any failed list update or
                    // price assignment; only lists without such a failure count as transferred.
                    int result = 1;
                    // Counts lists whose update or creation and every article assignment
                    // succeeded; written as the transferred count.
                    int transferred = 0;

                    foreach (Preisliste priceList in priceLists)
                    {
                        // Per-list flag; any failure in this list sets it and the overall result
                        // to -1.
                        int listResult = 1;
                        worker.setUserStatusMessage("Aktualisiere Preisliste: " + priceList.Name, priceListCounter);

                        // Default tax model of the list, switched to net below when the first
                        // price has a net value.
                        string taxModel = "gross";
                        PriceListServiceRef.TCreate_Input priceListVar = new PriceListServiceRef.TCreate_Input();
                        priceListVar.Alias = priceList.Name;

                        // Look if Use net values
                        Article firstArticle = (Article)priceList.Artikel[0];
                        // The tax model comes from the first price of the first article only: a
                        // net price above 0 makes the whole list "net", e.g. net 8.40 gives "net"
                        // and net 0 keeps "gross". A list without articles or a first article
                        // without prices throws into the catch.
                        if(((Preis)firstArticle.Preise[0]).VerkaufspreisNetto > 0)
                        {
                            taxModel = "net";
                        }

                        priceListVar.TaxModel = taxModel;
                        // Validity runs from now for 80 years; it is only part of the create
                        // input, the update below sets name and tax model.
                        priceListVar.ValidFrom = DateTime.Now;
                        priceListVar.ValidTo = DateTime.Now.AddYears(80);
                        // Currency comes from the first price, EUR when that entry is null.
                        priceListVar.CurrencyID = firstArticle.Preise[0] != null ? ((Preis)firstArticle.Preise[0]).PreisWaehrung : "EUR";
                        priceListVar.Name = new[] { new PriceListServiceRef.TLocalizedValue { LanguageCode = "de", Value = priceList.Name } };
                        // A create error is taken to mean the list exists: it is then updated at
                        // its shop path and, only if that works, filled with prices; without an
                        // error the new list is filled directly.
                        if (priceListService.create(new[] { priceListVar })[0].Error != null) // Check if the list already exists update		
                        {
                            
                            PriceListServiceRef.TUpdate_Input priceListUpdate = new PriceListServiceRef.TUpdate_Input();
                            if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                            {
                                // Path in the two login forms, with the list name as last segment.
                                priceListUpdate.Path = "/Shops/" + settings.WEBSERVICE_LOGIN + "/PriceLists/" + priceList.Name;
                            }
                            else
                            {
                                string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                priceListUpdate.Path = "/Shops/" + serviceSetting[2] + "/PriceLists/" + priceList.Name;
                            }

                            priceListUpdate.Name = new[] { new PriceListServiceRef.TLocalizedValue { LanguageCode = "de", Value = priceList.Name } };
                            priceListUpdate.TaxModel = taxModel;

                            // One update per list; an error here skips all of the list's articles.
                            PriceListServiceRef.TUpdate_Return[] retvals = priceListService.update(new[] { priceListUpdate });
                            if (retvals[0].Error != null)
                            {
                                worker.setUserStatusMessage(
                                    "Preisliste " + priceList.Name + " wurde nicht aktualisiert. Daten sind Fehlerhaft...",
                                                            -1);
                                // A failed list or article sets the result to -1 but does not stop
                                // the loop. The protocol below then records ROLLBACK with the
                                // count of lists transferred without failure.
                                listResult = result = -1;
                            }
                            else
                            {
                                // Add Productprices
                                foreach (Article article in priceList.Artikel)
                                {
                                    // Each article is attached to the list through its product
                                    // path, built from the article number.
                                    worker.setUserStatusMessage("Artikel: " + article.Artikelnummer + " wird zur Preisliste hinzugefügt...", -1);
                                    PriceListAssignmentServiceRef.TSetScalePrices_Input priceInput = new PriceListAssignmentServiceRef.TSetScalePrices_Input();

                                    if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                    {
                                        priceInput.PriceList = "/Shops/" + settings.WEBSERVICE_LOGIN + "/PriceLists/" + priceList.Name;
                                        priceInput.Product = "/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer;
                                    }
                                    else
                                    {
                                        string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                        priceInput.PriceList = "/Shops/" + serviceSetting[2] + "/PriceLists/" + priceList.Name;
                                        priceInput.Product = "/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer;
                                    }
                                   

                                    // One scale entry per Preis of the article, in the order of
                                    // article.Preise.
                                    PriceListAssignmentServiceRef.TScalePrice[] staffeln = new PriceListAssignmentServiceRef.TScalePrice[article.Preise.Count];
                                    int scaleIndex = 0;
                                    foreach (Preis staffel in article.Preise)
                                    {
                                        PriceListAssignmentServiceRef.TScalePrice scalePrice = new PriceListAssignmentServiceRef.TScalePrice();
                                        // Quantity is the threshold PreisGiltab; the price is
                                        // gross, or net when gross is 0. E.g. Giltab 10, gross 0
                                        // and net 4.20 give 4.20 from 10 units.
                                        scalePrice.Quantity = staffel.PreisGiltab;
                                        // Check if there is no Bruttoprice 
                                        scalePrice.Price = staffel.VerkaufspreisBrutto == 0 ? staffel.VerkaufspreisNetto : staffel.VerkaufspreisBrutto;

                                        staffeln[scaleIndex] = scalePrice;
                                        scaleIndex++;
                                    }

                                    priceInput.ScalePrices = staffeln;
                                    // One setScalePrices call per article; index 0 of the reply is
                                    // its result.
                                    PriceListAssignmentServiceRef.TSetScalePrices_Return[] returnValue = priceListAssignmentService.setScalePrices(new[] { priceInput });

                                    if (returnValue[0].Error == null)
                                    {
                                        worker.setUserStatusMessage("Artikel zur Preisliste hinzugefügt", -1);
                                    }
                                    else
                                    {
                                        // Marks list and run as failed, logs the service message
                                        // and carries on with the next article.
                                        listResult = result = -1;
                                        worker.setUserStatusMessage("Artikel wurde nicht zur Preisliste hinzugefügt. Artikel nicht im Shop Vorhanden", -1);
                                        Logger.LogError(returnValue[0].Error.Message);
                                    }
                                }
                            }
                        }
                        else // List doesnt exist, create a new one.
                        {

                            // Addd Productprices
                            foreach (Article article in priceList.Artikel)
                            {
                                // Newly created list: articles are attached the same way as for an
                                // updated list.
                                worker.setUserStatusMessage("Artikel: " + article.Artikelnummer + " wird zur Preisliste hinzugefügt...", -1);
                                PriceListAssignmentServiceRef.TSetScalePrices_Input priceInput = new PriceListAssignmentServiceRef.TSetScalePrices_Input();


                                if (settings.WEBSERVICE_URL.ToLower().Contains("wiso") && settings.WEBSERVICE_URL.ToLower().Contains("strato"))
                                {
                                    priceInput.PriceList = "/Shops/" + settings.WEBSERVICE_LOGIN + "/PriceLists/" + priceList.Name;
                                    priceInput.Product = "/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" + article.Artikelnummer;
                                }
                                else
                                {
                                    string[] serviceSetting = settings.WEBSERVICE_LOGIN.Split('/');
                                    priceInput.PriceList = "/Shops/" + serviceSetting[2] + "/PriceLists/" + priceList.Name;
                                    priceInput.Product = "/Shops/" + serviceSetting[2] + "/Products/" + article.Artikelnummer;
                                }

                                
                                PriceListAssignmentServiceRef.TScalePrice[] staffeln = new PriceListAssignmentServiceRef.TScalePrice[article.Preise.Count];
                                int scaleIndex = 0;
                                foreach (Preis staffel in article.Preise)
                                {
                                    PriceListAssignmentServiceRef.TScalePrice scalePrice = new PriceListAssignmentServiceRef.TScalePrice();
                                    scalePrice.Quantity = staffel.PreisGiltab;
                                    // Check if there is no Bruttoprice
                                    scalePrice.Price = staffel.VerkaufspreisBrutto == 0 ? staffel.VerkaufspreisNetto : staffel.VerkaufspreisBrutto;

                                    staffeln[scaleIndex] = scalePrice;
                                    scaleIndex++;
                                }

                                priceInput.ScalePrices = staffeln;
                                // Reply index 0 is this article's result.
                                PriceListAssignmentServiceRef.TSetScalePrices_Return[] returnValue = priceListAssignmentService.setScalePrices(new[] { priceInput });

                                if (returnValue[0].Error == null)
                                {
                                    worker.setUserStatusMessage("Artikel zur Preisliste hinzugefügt", -1);
                                }
                                else
                                {
                                    // A failing article marks the list as failed; the loop
                                    // continues.
                                    listResult = result = -1;
                                    worker.setUserStatusMessage("Artikel wurde nicht zur Preisliste hinzugefügt. Artikel nicht im Shop Vorhanden", -1);
                                    Logger.LogError(returnValue[0].Error.Message);
                                }
                            }
                        }
                        // Example: three lists where one article of the second fails give
                        // transferred 2 and result -1, so the protocol reads ROLLBACK with 2 of 3.
                        if (listResult == 1) transferred++;
                        priceListCounter++;
                    }

                    worker.setUserStatusMessage("Aktualisieren der Preislisten abgeschlossen...", -1);

                    // Cleared here and once more in the finally block.
                    priceListAssignmentService = null;
                    priceListService = null;

                    XmlDocument doc = new XmlDocument();
                    doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                    // The protocol goes under the PreislistenExport element of the result file.
                    XmlNode basenode = doc.SelectSingleNode("PreislistenExport");
                    XmlNode node = doc.CreateElement("Exportprotokoll");

                    XmlElement status = doc.CreateElement("Export_Status");
                    // ROLLBACK here means at least one list or article failed; nothing already
                    // sent is undone.
                    status.InnerText = result == 1 ? "SUCCESS" : "ROLLBACK";
                    node.AppendChild(status);

                    XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    total.InnerText = priceLists.Count + "";
                    node.AppendChild(total);

                    XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    succeeded.InnerText = transferred + "";
                    node.AppendChild(succeeded);

                    basenode.AppendChild(node);
                    doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);

                    // Returns 1 or -1 according to the per-list results.
                    return result;
                }
                // With no lists read, empty shared error text gives 0 and any text gives -1.
                if (productError.Equals(""))
                {
                    return 0;
                }
                return -1;
            }
            catch(Exception ex)
            {
                // Failure while processing: ROLLBACK with 0 transferred, then the message and
                // stack trace are logged.
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("PreislistenExport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "ROLLBACK";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                total.InnerText = priceLists.Count + "";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = "0";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.AppendChild(basenode);
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                Logger.LogError(ex.Message + " -> " + ex.StackTrace);
                return -1;
            }
            finally
            {
                // Clears both price list clients on every exit from the try.
                priceListAssignmentService = null;
                priceListService = null;
            }
        }
        #endregion

        #region Updatestock - Methode
        /// <summary>
        /// Methode zum aktualisieren des Lagerstandes
        /// </summary>
        /// <param name="error">String zum prüfen von Fehlern</param>
        /// <returns>Bestimmt welche Aktion im aufrufenden Program ausgelöst wird
        /// -1 = Es ist ein Fehler aufgetreten
        ///  0 = Es wurden keine Daten gefunden
        ///  1 = Artikel konnten erfolgreich aufgerufen werden</returns>
        public static int UpdateStock(string error, formWorker worker)
        {
            Settings settings = new Settings();
            ArrayList lagerbestandList = null;

            try
            {
                worker.setUserStatusMessage("Setze Lagerbestand der Artikel...", -1);
                // Here the error parameter itself is passed by ref, not productError, and a null
                // list returns 0 below whatever that parameter then holds.
                lagerbestandList = XmlFileCaller.ReadXmlStockValues(ref error, ref syncSettings);

                
                if (lagerbestandList != null)
                {
                    // One update input per stock entry; all are sent in one call after the loop.
                    TUpdate_Input[] lagerbestandInput = new TUpdate_Input[lagerbestandList.Count];
                    worker.SetMaxValue(lagerbestandList.Count);

                    int counter = 0;
                    foreach (Lagerbestand lagerbestand in lagerbestandList)
                    {
                        // The progress position is the 1-based entry number.
                        worker.setUserStatusMessage("Exportiere Lagerbestand zu Artikel "+
                                                    lagerbestand.ArtikelnummerWebshop + "...", counter+1);
                        TFind_Input articleFindInput = new TFind_Input();
                        articleFindInput.Alias = lagerbestand.ArtikelnummerWebshop;
                        // A new product client is created for each entry; the one from the last
                        // entry sends the batch.
                        psc = new ProductServiceClient();
                        // Find by the shop article number; a null answer throws and ends in the
                        // catch.
                        string[] foundPaths = psc.Find(articleFindInput, ref productError);
                        TUpdate_Input articleUpdateInput = new TUpdate_Input();
                        // Uses the first returned path when it is non-empty; otherwise the path is
                        // built from the whole login and the shop article number.
                        if (foundPaths.Length > 0 && foundPaths[0].Length>0)
                        {
                            articleUpdateInput.Path = foundPaths[0];
                        }
                        else
                        {
                            articleUpdateInput.Path = "/Shops/" + settings.WEBSERVICE_LOGIN + "/Products/" +
                                                      lagerbestand.ArtikelnummerWebshop;
                        }

                        // Stock is set only when its sync flag is on and the value is not -32758;
                        // otherwise StockLevel stays unspecified and is left out of the request.
                        if (syncSettings.SyncLagerbestand && lagerbestand.LagerBestandAktuell != -32758)
                        {
                            articleUpdateInput.StockLevel = lagerbestand.LagerBestandAktuell == 0
                                                                ? 0
                                                                : lagerbestand.LagerBestandAktuell;
                            articleUpdateInput.StockLevelSpecified = true;
                        }

                        // The minimum stock follows the same rule, plus the zero case below.
                        if (syncSettings.SyncMindestbestand && lagerbestand.LagerMindestBestand != -32758)
                        {
                            articleUpdateInput.StockLevelAlert = lagerbestand.LagerMindestBestand == 0
                                                                     ? 0
                                                                     : lagerbestand.LagerMindestBestand;
                            // Specified is true only for a nonzero minimum, so a minimum of 5 is
                            // sent while a minimum of 0 is dropped.
                            articleUpdateInput.StockLevelAlertSpecified = (lagerbestand.LagerMindestBestand == 0 ? 0 : 1) != 0;
                        }

                        lagerbestandInput[counter] = articleUpdateInput;
                        counter++;
                    }


                    // One UpdateStock call for all entries; its code decides the protocol status
                    // and is returned unchanged.
                    int result = psc.UpdateStock(lagerbestandInput);
                    
                    // Any code other than -1 counts as success, with every entry reported as
                    // transferred.
                    if (result != -1)
                    {

                        XmlDocument doc = new XmlDocument();
                        doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                        XmlNode basenode = doc.SelectSingleNode("LagerbestandExport");
                        XmlNode node = doc.CreateElement("Exportprotokoll");

                        XmlElement status = doc.CreateElement("Export_Status");
                        status.InnerText = "SUCCESS";
                        node.AppendChild(status);

                        XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                        total.InnerText = lagerbestandList.Count + "";
                        node.AppendChild(total);

                        XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                        succeeded.InnerText = lagerbestandList.Count + "";
                        node.AppendChild(succeeded);

                        basenode.AppendChild(node);
                        doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                    }
                    else
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                        XmlNode basenode = doc.SelectSingleNode("LagerbestandExport");
                        XmlNode node = doc.CreateElement("Exportprotokoll");

                        XmlElement status = doc.CreateElement("Export_Status");
                        status.InnerText = "ROLLBACK";
                        node.AppendChild(status);

                        XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                        total.InnerText = lagerbestandList.Count + "";
                        node.AppendChild(total);

                        XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                        succeeded.InnerText = "0";
                        node.AppendChild(succeeded);

                        basenode.AppendChild(node);
                        doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
                    }


                    return result;
                }
                else
                {
                    // No stock list: a message, 0 and no protocol.
                    worker.setUserStatusMessage("Keine Lagerbestände zum Exportieren gefunden...", -1);
                    return 0;
                }

            }catch
            {
                // Any exception: ROLLBACK under LagerbestandExport, the total from the list if it
                // was read, and -1.
                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);
                XmlNode basenode = doc.SelectSingleNode("LagerbestandExport");
                XmlNode node = doc.CreateElement("Exportprotokoll");

                XmlElement status = doc.CreateElement("Export_Status");
                status.InnerText = "ROLLBACK";
                node.AppendChild(status);

                XmlElement total = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                total.InnerText = lagerbestandList != null ? lagerbestandList.Count + "" : "0";
                node.AppendChild(total);

                XmlElement succeeded = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                succeeded.InnerText = "0";
                node.AppendChild(succeeded);

                basenode.AppendChild(node);
                doc.AppendChild(basenode);
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);

                return -1;
            }
        }
        #endregion

        #region helperMethods
        /// <summary>
        /// Methode zum schreiben der Artikelliste aus dem Webshop in eine XML Datei
        /// </summary>
        /// <param name="products">Rückgabeparameter aus GetInfo</param>
        /// <param name="fileRef">Übergebende XML Datei</param>
        private static int writeXmlArticlelist(ArrayList products, string fileRef, formWorker worker)
        {
            // Null until created, so the finally block can tell whether there is a document to
            // close.
            XmlTextWriter textWriter = null;
            
            try
            {
                // Creates or overwrites the file at fileRef in UTF-8.
                textWriter = new XmlTextWriter(fileRef, Encoding.UTF8);
                // The XML declaration is written with standalone="yes".
                textWriter.WriteStartDocument(true);
                // A comment with the current local time marks the transfer.
                textWriter.WriteComment(DateTime.Now + " - Transfer Artikelliste");
                // Root element of the list; each product becomes one row child.
                textWriter.WriteStartElement("ArtikelListeWebshop");
                worker.SetMaxValue(products.Count);
                for (int i = 0; i < products.Count; i++)
                {
                    // Errors per product are logged and that product is left out, so one bad entry
                    // does not stop the list.
                    try
                    {
                        worker.setUserStatusMessage(
                            "Daten für Artikel " + (i + 1) + " von " + products.Count + " werden abgerufen...", i + 1);
                        // The ArrayList holds objects, so each entry is cast back to
                        // TGetInfo_Return.
                        TGetInfo_Return productInfo = (TGetInfo_Return) products[i];
                        TGetInfo_Return superproductInfo = null;
                        string variations = "";

                        // Variants: when a super product is set, its info is fetched with one more
                        // GetInfo call and the variation values are joined, each followed by a
                        // space; e.g. "Rot" and "XL" give "Rot XL ". Name must hold at least one
                        // entry for this check.
                        if (productInfo.Name[0].Value == null && productInfo.SuperProduct != null)
                        {
                            superproductInfo =
                                (TGetInfo_Return)
                                psc.GetInfo(new[] {productInfo.SuperProduct}, ref productError)[0];
                            foreach (TAttribute attribute in productInfo.VariationAttributes)
                            {
                                variations = variations + attribute.Value + " ";
                            }
                        }
                        else if (productInfo.SuperProduct != null)
                        {
                            superproductInfo =
                                (TGetInfo_Return)
                                psc.GetInfo(new[] {productInfo.SuperProduct}, ref productError)[0];
                            foreach (TAttribute attribute in productInfo.VariationAttributes)
                            {
                                variations = variations + attribute.Value + " ";
                            }
                        }

                        textWriter.WriteStartElement("row");
                        // Alias, or empty text when the product has none.
                        textWriter.WriteElementString("ArtikelnummerWebshop", productInfo.Alias == null ? "": productInfo.Alias);
                        // Description: the super product's name, a space and the variation text
                        // when that name exists, e.g. "Shirt Rot XL "; otherwise the product's own
                        // first name value, or "".
                        textWriter.WriteElementString("Artikelbeschreibung",
                                                      (superproductInfo != null && superproductInfo.Name[0].Value != null
                                                           ? superproductInfo.Name[0].Value + " " + variations
                                                           : (productInfo.Name != null
                                                                  ? (productInfo.Name[0].Value != null
                                                                         ? productInfo.Name[0].Value 
                                                                         : "")
                                                                  : "")));
                        textWriter.WriteEndElement();
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e);
                    }
                    
                }

                
               
            }
            catch (Exception e)
            {
                // Errors outside the per-product block, such as failing to create the file, set
                // the resource message and return -1.
                productError = Resources.ARTICLELIST_GETINFO_ERROR;
                Logger.LogError("writeXmlArticlelist Fehler -> " + e.Source + " - " + e.Message);
                return -1;
            }
            finally
            {
                // Runs on success and failure; WriteEndDocument closes any elements still open, so
                // the file is finished either way.
                if (textWriter != null)
                {
                    textWriter.WriteEndDocument();
                    textWriter.Flush();
                    textWriter.Close();
                }
                // Clears the shared clients; a caller that needs psc afterwards must create it
                // again.
                psc = null;
                service = null;
            }


            // 1 is returned even when single products were skipped.
            return 1;
        }

        /// <summary>
        /// Methode zum schreiben der Artikel aus dem Webshop in eine XML Datei
        /// </summary>
        /// <param name="products">Rückgabeparameter aus GetInfo</param>
        /// <param name="fileRef">Übergebende XML Datei</param>
        private static int writeXmlArticles(ArrayList products, string fileRef, formWorker worker)
        {
            // Null until created, so the finally block only closes a writer that exists.
            XmlTextWriter textWriter = null;
            
            try
            {
                Settings settings = new Settings();
                textWriter = new XmlTextWriter(fileRef, Encoding.UTF8);
                textWriter.WriteStartDocument(true);
                textWriter.WriteComment(DateTime.Now + " - Transfer Artikel");
                // Root element of the import file; each product becomes one row.
                textWriter.WriteStartElement("Artikelimport");
                worker.SetMaxValue(products.Count);


                // A shop-specific configuration flag: when true, variant descriptions get the
                // variation text appended.
                bool productNameConfig = ConfigFileReader.GetValueFromShop("strato", "articleimport", "importAttributes");
              
                // One row per product, in the order the entries were collected.
                for (int i = 0; i < products.Count; i++)
                {
                    worker.setUserStatusMessage("Daten für Artikel " + (i + 1) + " von " + products.Count + " werden verarbeitet...", i + 1);
                    TGetInfo_Return productInfo = (TGetInfo_Return) products[i];
                    TGetInfo_Return superproductInfo = null;
                    string variations = "";
                    // The super product lookup may fail; the error is logged and the row is still
                    // written from the product's own data.
                    try
                    {
                        // Variation values are joined with a trailing space each, e.g. "Blau" and
                        // "M" become "Blau M ".
                        if (productInfo.Name[0].Value == null && productInfo.SuperProduct != null)
                        {
                            superproductInfo =
                                (TGetInfo_Return)
                                psc.GetInfo(new[] {productInfo.SuperProduct}, ref productError)[0];
                            foreach (TAttribute attribute in productInfo.VariationAttributes)
                            {
                                variations = variations + attribute.Value + " ";
                            }
                        }
                        else if (productInfo.SuperProduct != null)
                        {
                            superproductInfo =
                                (TGetInfo_Return)
                                psc.GetInfo(new[] {productInfo.SuperProduct}, ref productError)[0];
                            foreach (TAttribute attribute in productInfo.VariationAttributes)
                            {
                                variations = variations + attribute.Value + " ";
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Logger.LogError(ex);
                    }

                    textWriter.WriteStartElement("row");
                    // The local article number is not known on import and is written empty.
                    textWriter.WriteElementString("Artikelnummer", "");
                    textWriter.WriteElementString("ArtikelnummerWebshop", productInfo.Alias == null ? "" : productInfo.Alias);

                    // With the flag on, a variant gets super name, space and variations, e.g.
                    // "Hose" and "Blau M " give "Hose Blau M "; otherwise the super product's name
                    // alone, or the product's own name, or "".
                    if (productNameConfig && superproductInfo != null)
                    {
                        textWriter.WriteElementString("Artikelbeschreibung",
                                                      (superproductInfo != null && superproductInfo.Name[0] != null
                                                           ? (superproductInfo.Name[0].Value + " " + variations)
                                                           : productInfo.Name[0] != null ? productInfo.Name[0].Value : ""));
                    }
                    else
                    {
                        textWriter.WriteElementString("Artikelbeschreibung",
                                                      (superproductInfo != null && superproductInfo.Name[0] != null
                                                           ? superproductInfo.Name[0].Value
                                                           : productInfo.Name[0] != null ? productInfo.Name[0].Value : ""));
                    }
                    // Respect Downloadproduct MwSt.
                    if (productInfo.IsDownloadProduct)
                    {
                        // Download products: a tax class containing "normal" gives "1", "reduced"
                        // gives "2", anything else "0"; the product's own class is used first,
                        // then the super product's, and with neither the code is empty.
                        string mwstCode = "";
                        if (productInfo.TaxClass != null)
                        {
                            mwstCode = productInfo.TaxClass != null
                                           ? (productInfo.TaxClass.ToLower().Contains("normal")
                                                  ? "1"
                                                  : (productInfo.TaxClass.ToLower().Contains("reduced") ? "2" : "0"))
                                           : "0";
                            
                        }
                        else if (superproductInfo != null && superproductInfo.TaxClass!=null)
                        {
                            mwstCode = superproductInfo.TaxClass!=null ? (superproductInfo.TaxClass.ToLower().Contains("normal") ? "1" :(superproductInfo.TaxClass.ToLower().Contains("reduced") ? "2" : "0")): "0";
                            
                        }
                        else
                        {
                            mwstCode = "";
                        }
                        textWriter.WriteElementString("MwStCode", mwstCode);
                    }
                    else if (superproductInfo != null)
                    {
                        // Variants use their own tax class when it is non-empty, else the super
                        // product's; when neither has one, no MwStCode element is written for the
                        // row.
                        if (productInfo.TaxClass != null && !productInfo.TaxClass.Equals(""))
                        {
                            textWriter.WriteElementString("MwStCode",
                                                      productInfo.TaxClass != null
                                                          ? (productInfo.TaxClass.ToLower().Contains("normal")
                                                                 ? "1"
                                                                 : (productInfo.TaxClass.ToLower().Contains("reduced") ? "2" : "0"))
                                                          : "0");
                        }
                        else if( superproductInfo!=null && superproductInfo.TaxClass!=null)
                        {
                            textWriter.WriteElementString("MwStCode",
                                                      (superproductInfo != null
                                                           ? (superproductInfo.TaxClass != null
                                                                  ? (superproductInfo.TaxClass.ToLower().Contains("normal")
                                                                         ? "1"
                                                                         : (superproductInfo.TaxClass.ToLower().Contains("reduced") ? "2" : "0"))
                                                                  : "0")
                                                           : "0"));
                        }
                    }
                    else
                    {
                        // Plain products: their own tax class mapped to 1, 2 or 0, and "0" when
                        // the class is null.
                        textWriter.WriteElementString("MwStCode",
                                                      productInfo.TaxClass != null
                                                          ? (productInfo.TaxClass.ToLower().Contains("normal")
                                                                 ? "1"
                                                                 : (productInfo.TaxClass.ToLower().Contains("reduced") ? "2" : "0"))
                                                          : "0");
                    }
                    // Unit text: download products get "Stk.", a null unit takes the super
                    // product's unit through parseUnit or stays "", an empty unit becomes "Stk.",
                    // and any other path is mapped by parseUnit, e.g. "/Units/gram/kilogram" gives
                    // "kg".
                    string unit = "";

                    if (productInfo.IsDownloadProduct)
                    {
                        unit = "Stk.";
                    }
                    else if (productInfo.OrderUnit == null)
                    {
                        if (superproductInfo != null && superproductInfo.OrderUnit != null)
                        {
                            unit = parseUnit(superproductInfo.OrderUnit);
                        }
                    }
                    else if(!productInfo.OrderUnit.Equals(""))
                    {
                            unit = parseUnit(productInfo.OrderUnit);

                    }
                    else
                        unit = "Stk.";

                    textWriter.WriteElementString("Einheit", unit);


                    // New catalog and assignment clients are built for every product, each with a
                    // five-minute timeout, and they replace the static ones.
                    NetworkCredential netCredential = CredentialBuilder.GetCredential();

                    catalogService = new CatalogServiceRef.CatalogService();
                    catalogService.PreAuthenticate = true;
                    catalogService.Url = settings.WEBSERVICE_URL;
                    catalogService.Timeout = 300000;
                    catalogService.Credentials = netCredential;

                    assignmentService = new AssignmentServiceRef.AssignmentService();

                    assignmentService.PreAuthenticate = true;
                    assignmentService.Url = settings.WEBSERVICE_URL;
                    assignmentService.Timeout = 300000;
                    assignmentService.Credentials = netCredential;

                    try
                    {
                        
                        // Asks which catalogs the product is assigned to and writes the name of
                        // the first catalog found that has a name, then stops; entries without a
                        // usable name each write an empty element, and an empty reply writes none.
                        foreach (AssignmentServiceRef.TGetCatalogsAssignedToProduct_Return catalogsAssignedToProductReturn in
                            assignmentService.getCatalogsAssignedToProduct(new[] {productInfo.Path}))
                        {

                            if (catalogsAssignedToProductReturn.Catalogs != null && catalogsAssignedToProductReturn.Catalogs[0] != null )
                            {
                                // Reads the info of the first assigned catalog only; two empty
                                // arrays fill the remaining getInfo arguments.
                                CatalogServiceRef.TGetInfo_Return[] infos = catalogService.getInfo(new[]{catalogsAssignedToProductReturn.Catalogs[0].Path},new string[0], new string[0]);
                                if(infos!=null)
                                {
                                    if(infos[0].Name!=null)
                                    {
                                        textWriter.WriteElementString("Artikelkategorie", infos[0].Name[0].Value);
                                        break;
                                        
                                    }
                                    else
                                    {
                                        textWriter.WriteElementString("Artikelkategorie", "");
                                    }
                                }else
                                {
                                    textWriter.WriteElementString("Artikelkategorie", "");
                                }
                            }
                            else
                            {
                                textWriter.WriteElementString("Artikelkategorie", "");
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // Any error, for example an empty Catalogs array, is logged and an empty
                        // category is written.
                        Logger.LogError(ex.Message);
                        textWriter.WriteElementString("Artikelkategorie", "");
                    }
                                                                                    
                    // WriteValue writes the number in XML schema format, so the decimal separator
                    // is a point whatever the current culture.
                    textWriter.WriteStartElement("Gewicht");
                    textWriter.WriteValue(productInfo.Weight);
                    textWriter.WriteEndElement();
                    // Volume is not read from the shop and stays empty.
                    textWriter.WriteElementString("Volumen", "");
                    

                    // HTML tags are removed with a lazy pattern that also spans line breaks, e.g.
                    // "<p>Gut</p>" becomes "Gut"; Description must hold at least one entry, or the
                    // outer catch ends the import.
                    string description = productInfo.Description[0].Value != null ? Regex.Replace(productInfo.Description[0].Value, @"<(.|\n)*?>", string.Empty) : "";
                    textWriter.WriteElementString("Anmerkungen", description);
                    
                    //needed for empty values   
                    if (productInfo.ProductPrices!=null && productInfo.ProductPrices.Length!=0)
                    {
                        // The first price's tax model chooses the column and the other column is
                        // written empty, e.g. a "net" price of 9.99 gives ArtikelpreisNetto 9.99
                        // and an empty ArtikelpreisBrutto; a model that is neither writes no price
                        // elements.
                        if (productInfo.ProductPrices[0].TaxModel.ToUpper().Equals("NET"))
                        {
                            textWriter.WriteStartElement("ArtikelpreisNetto");
                            textWriter.WriteValue(productInfo.ProductPrices.Length!=0
                                                      ? productInfo.ProductPrices[0].Price
                                                      : 0);
                            textWriter.WriteEndElement();
                            textWriter.WriteElementString("ArtikelpreisBrutto", "");
                        }
                        else if (productInfo.ProductPrices[0].TaxModel.ToUpper().Equals("GROSS"))
                        {
                            textWriter.WriteElementString("ArtikelpreisNetto", "");
                            textWriter.WriteStartElement("ArtikelpreisBrutto");
                            textWriter.WriteValue(productInfo.ProductPrices.Length!=0
                                                      ? productInfo.ProductPrices[0].Price
                                                      : 0);
                            textWriter.WriteEndElement();
                        }
                    }
                    else
                    {
                        textWriter.WriteElementString("ArtikelpreisNetto", "");
                        textWriter.WriteElementString("ArtikelpreisBrutto", "");
                    }

                        // Fixed empty columns give every row the same layout: the image and twenty
                        // individual fields.
                        textWriter.WriteElementString("Artikelbild", "");
                        textWriter.WriteElementString("IndividuellesFeld1", "");
                        textWriter.WriteElementString("IndividuellesFeld2", "");
                        textWriter.WriteElementString("IndividuellesFeld3", "");
                        textWriter.WriteElementString("IndividuellesFeld4", "");
                        textWriter.WriteElementString("IndividuellesFeld5", "");
                        textWriter.WriteElementString("IndividuellesFeld6", "");
                        textWriter.WriteElementString("IndividuellesFeld7", "");
                        textWriter.WriteElementString("IndividuellesFeld8", "");
                        textWriter.WriteElementString("IndividuellesFeld9", "");
                        textWriter.WriteElementString("IndividuellesFeld10", "");
                        textWriter.WriteElementString("IndividuellesFeld11", "");
                        textWriter.WriteElementString("IndividuellesFeld12", "");
                        textWriter.WriteElementString("IndividuellesFeld13", "");
                        textWriter.WriteElementString("IndividuellesFeld14", "");
                        textWriter.WriteElementString("IndividuellesFeld15", "");
                        textWriter.WriteElementString("IndividuellesFeld16", "");
                        textWriter.WriteElementString("IndividuellesFeld17", "");
                        textWriter.WriteElementString("IndividuellesFeld18", "");
                        textWriter.WriteElementString("IndividuellesFeld19", "");
                        textWriter.WriteElementString("IndividuellesFeld20", "");

                    






                    // Closes the row element.
                    textWriter.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                // Any uncaught error ends the import with the resource message and -1; rows
                // written so far stay in the file after the finally block closes it.
                productError = Resources.ARTICLES_GETINFO_ERROR;
                Logger.LogError("writeXmlArticles Fehler -> " + e.Source + " - " + e.Message);
                return -1;
            }
            finally
            {
                if (textWriter != null)
                {
                    textWriter.WriteEndDocument();
                    textWriter.Flush();
                    textWriter.Close();
                }
                // Clears the shared clients, so GetArticles creates psc anew on its next call.
                psc = null;
                service = null;
            }


            return 1;
        }

        /// <summary>
        /// Maps a German unit text, passed as "/Units/" plus the text, to the shop's unit path:
        /// only the part after the last "/" is trimmed, lowercased and matched, e.g. "/Units/Kg"
        /// gives "/Units/gram/kilogram", and unlisted text gives "/Units/piece".
        /// </summary>
        private static string parseUnitForShop(string unit)
        {
            // A unit text that itself contains "/" is cut to its last part before matching.
            string[] unitSplit = unit.Split('/');

            switch (unitSplit[unitSplit.Length - 1].Trim().ToLower())
            {
                case "byte":
                    return "/Units/byte";
                case "kilobyte":
                    return "/Units/byte/kilobyte";
                case "megabyte":
                    return "/Units/byte/megabyte";
                case "gigabyte":
                    return "/Units/byte/gigabyte";
                case "terabyte":
                    // The path spelling "terrabyte" is the one parseUnit maps back to "Terabyte",
                    // so the pair converts in both directions.
                    return "/Units/byte/terrabyte";
                case "gramm":
                    return "/Units/gram";
                case "stk.":
                    return "/Units/piece";
                case "m":
                    return "/Units/metre";
                case "l":
                    return "/Units/litre";
                case "karton":
                    return "/Units/piece/carton";
                case "mg":
                    return "/Units/gram/milligram";
                case "kg":
                    return "/Units/gram/kilogram";
                case "sek.":
                    return "/Units/second";
                case "min.":
                    return "/Units/second/minute";
                case "std.":
                    return "/Units/second/hour";
                case "tag(e)":
                    return "/Units/second/day";
                case "woche(n)":
                    return "/Units/second/week";
                case "monat(e)":
                    return "/Units/second/month";
                case "jahr(e)":
                    return "/Units/second/year";
                // ToLower leaves "²" unchanged, so "M²" matches this case as well.
                case "m²":
                    return "/Units/squaremetre";
                case "kubikmeter":
                    return "/Units/litre/cubicmetre";
                case "cm²":
                    return "/Units/squaremetre/squarecentimetre";
                case "mm²":
                    return "/Units/squaremetre/squaremillimetre";
                case "kilometer":
                    return "/Units/metre/kilometre";
                case "millimeter":
                    return "/Units/metre/millimetre";
                case "zentimeter":
                    return "/Units/metre/centimetre";
                // "Fuß" lowercases to "fuß", which matches here.
                case "fuß":
                    return "/Units/metre/foot";
                case "packet(e)":
                    return "/Units/piece/packet";
                case "kapsel(n)":
                    return "/Units/piece/capsule";
                case "tonne":
                    return "/Units/gram/tone";
                case "pfund":
                    return "/Units/gram/pound";
                case "zoll":
                    return "/Units/metre/inch";
                case "ticket(s)":
                    return "/Units/piece/ticket";
                case "packung(en)":
                    return "/Units/piece/pack";
                case "kiste(n)":
                    return "/Units/piece/box";
                case "flasche(n)":
                    return "/Units/piece/bottle";
                case "dose(n)":
                    return "/Units/piece/can";
                case "kit(s)":
                    return "/Units/piece/kit";
                case "rolle(n)":
                    return "/Units/piece/roll";
                case "set(s)":
                    return "/Units/piece/set";
                case "blatt":
                    return "/Units/piece/sheet";
                case "vke":
                    return "/Units/piece/unit";
                case "paar":
                    return "/Units/piece/pair";
                case "milliliter":
                    return "/Units/litre/millilitre";
                // Every unlisted text becomes piece, so this method never returns an empty string.
                default:
                    return "/Units/piece";
            }
        }

        /// <summary>
        /// Methode zum umwandeln der Einheiteninformationen in Übersetzenswerte
        /// </summary>
        /// <param name="unit">Übergabe der Einheitinformationen</param>
        /// <returns>Umgewandelter string für XML bereit dieser im JSON verfügbar ist</returns>
        private static string parseUnit(string unit)
        {
            // An empty string maps to "Stk." before any splitting.
            if (unit.Equals(""))
            {
                return "Stk.";
            }
            // Only the last path segment counts: "/Units/second/minute" gives "minute" and then
            // "min.".
            string[] unitSplit = unit.Split('/');

            switch (unitSplit[unitSplit.Length-1].Trim().ToLower())
            {
                case "byte":
                    return "Byte";
                case "kilobyte":
                    return "Kilobyte";
                case "megabyte":
                    return "Megabyte";
                case "gigabyte":
                    return "Gigabyte";
                // Matches the "terrabyte" path that parseUnitForShop produces for Terabyte.
                case "terrabyte":
                    return "Terabyte";
                case "gram":
                    return "Gramm";
                case "piece":
                    return "Stk.";
                case "milligram":
                    return "mg";
                case "metre":
                    return "m";
                case "litre":
                    return "l";
                case "carton":
                    return "Karton";
                case "kilogram":
                    return "kg";
                case "second":
                    return "sek.";
                case "minute":
                    return "min.";
                case "hour":
                    return "Std.";
                case "day":
                    return "Tag(e)";
                case "week":
                    return "Woche(n)";
                case "month":
                    return "Monat(e)";
                case "year":
                    return "Jahr(e)";
                case "squaremetre":
                    return "m²";
                case "squarecentimetre":
                    return "cm²";
                case "squaremillimetre":
                    return "mm²";
                case "cubicmetre":
                    return "Kubikmeter";
                case "kilometre":
                    return "Kilometer";
                case "millimetre":
                    return "Millimeter";
                case "centimetre":
                    return "Zentimeter";
                case "foot":
                    return "Fuß";
                case "packet":
                    return "Packet(e)";
                case "capsule":
                    return "Kapsel(n)";
                case "tone":
                    return "Tonne";
                case "pound":
                    return "Pfund";
                case "inch":
                    return "Zoll";
                case "ticket":
                    return "Ticket(s)";
                case "pack":
                    return "Packung(en)";
                case "box":
                    return "Kiste(n)";
                case "bottle":
                    return "Flasche(n)";
                case "can":
                    return "Dose(n)";
                case "kit":
                    return "Kit(s)";
                case "roll":
                    return "Rolle(n)";
                case "set":
                    return "Set(s)";
                case "sheet":
                    return "Blatt";
                case "unit":
                    return "VKE";
                case "pair":
                    return "Paar";
                case "millilitre":
                    return "Milliliter";
                // Unlisted segments give "", which SetArticles treats as "no unit" and
                // writeXmlArticles writes as an empty Einheit.
                default:
                    return "";
            }
        }
        #endregion

        #region isValidFileName - Methode - Überprüfe Filename
        /// <summary>
        /// Überprüft ob Dateiname und Pfad gültig sind
        /// </summary>
        /// <param name="fileName">Gesamter Dateinamenpath der validiert werden soll</param>
        /// <returns>True wenn der Pfad gültig ist, sonst false</returns>
        private static bool isFileNameValid(string fileName)
        {
            // Only checks that the target directory exists; the file itself may be absent and is
            // created by the writer.
            try
            {
                // FileInfo throws for an empty path or invalid characters; that is logged, stored
                // in productError and answered with false.
                FileInfo file = new FileInfo(fileName);
                // DirectoryName is null for a root path, which is answered with false.
                if (file.DirectoryName != null) return Directory.Exists(file.DirectoryName);
                return false;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                productError = e.Message;
                return false;
            }
        }
        #endregion

        #endregion
    }
}
