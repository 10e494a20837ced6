using System;
using System.Collections;
using de.welrotix.ShopConnector;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.ProductServiceRef;
using de.welrotix.ShopConnector.Properties;
using System.Text;

namespace de.welrotix.ShopConnector.model.shops.ePages.service.product
{
    /// <summary>
    /// Wraps the product web service, authenticating with the shared credential and sending UTF-8
    /// requests.
    /// </summary>
    public class ProductServiceClient
    {
        private readonly Settings settings;
        private readonly ProductService stub;

        public ProductServiceClient()
        {
            settings = new Settings();
            stub = new ProductService();
            var networkCredential = CredentialBuilder.GetCredential();
            stub.Credentials = networkCredential;
            stub.RequestEncoding = Encoding.UTF8;
            // Timeout is in milliseconds: 1500000 ms is 25 minutes, for large batches.
            stub.Timeout = 1500000;
            // PreAuthenticate sends credentials with each request instead of waiting for a
            // challenge.
            stub.PreAuthenticate = true;
            stub.Url = settings.WEBSERVICE_URL;
        }

        /// <summary>
        /// Diese Funktion ist fuer die Erstellung neuer Produkte (Artikel).
        /// </summary>
        /// <param name="products"> 
        /// Paket von Produktdaten fuer deren Erstellung.
        /// </param>
        /// <returns>
        /// ArrayList rueckgabe 
        ///     = Liste der verwalteten Produkte,
        ///     = NULL, falls Exception im Verlauf.
        /// </returns>
        public ArrayList Create(TCreate_Input[] products)
        {
            // One batch call; a transport fault is not caught here and propagates to the caller.
            TCreate_Return[] createdProducts = stub.create(products);

            //rueckgabeobjekt
            var returnvalues = new ArrayList();

            for (int i = 0; i < createdProducts.Length; i++) {
                var product = createdProducts[i];
                //falls keine Error geworden ist
                if (product.Error == null) {
                    Logger.LogInfo("Erstellung des Produkts erfolreich: " + product.Path);
                    returnvalues.Add(product);
                } else {
                    // A tax class error naming TaxMatrixGermany is retried once with the tax class
                    // prefixed by "/Shops/<login>".
                    if ((product.Error.Message.Contains("TaxMatrixGermany"))) {
                        products[i].TaxClass = "/Shops/" + settings.WEBSERVICE_LOGIN + products[i].TaxClass;
                        TCreate_Return[] newProducts = stub.create(new TCreate_Input[] { products[i] });
                        if (newProducts[0].Error != null) {
                            if ((newProducts[0].Error.Message.Contains("TaxMatrixGermany")))
                            {//strato
                                // Second fallback: removes "Germany" and keeps only the last two
                                // path segments, e.g. "/Shops/x/TaxMatrix/normal" becomes
                                // "/TaxMatrix/normal".
                                products[i].TaxClass = products[i].TaxClass.Replace("Germany","");
                                string[] Mwstclasses = products[i].TaxClass.Split('/');
                                products[i].TaxClass = "/" + Mwstclasses[Mwstclasses.Length - 2] + "/" + Mwstclasses[Mwstclasses.Length - 1];
                                newProducts = stub.create(new TCreate_Input[] { products[i] });
                                
                                if (newProducts[0].Error == null)
                                {
                                    returnvalues.Add(newProducts[0]);
                                }
                                else
                                {
                                    // Any failure outside the tax fallback aborts the whole batch
                                    // with null, dropping products already collected.
                                    return null;
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else {
                            returnvalues.Add(newProducts[0]);
                        }
                        
                    } else {
                        return null;
                    }
                }
            }
            return returnvalues;
        }


        /// <summary>
        /// Diese Funktion ist fuer das Aktualisieren uebergebener Lagebestaende bestimmter
        /// produkte (Artikel) im Shop.
        /// </summary>
        /// <param name="updateStocks">Paket beinhaltet zu aktualisierende Lagebestaende fuer ebenso
        /// uebergebene Produkte (Artikel).</param>
        /// <returns>
        /// int success: 1 = success; -1 = fehlgeschlagen;
        /// </returns>
        public int UpdateStock(TUpdate_Input[] updateStocks)
        {
            try
            {
                TUpdate_Return[] updateStockResult = stub.update(updateStocks);
                TUpdate_Return failedStock = Array.Find(updateStockResult, stock => stock.Error != null);
                if (failedStock != null)
                {
                    Logger.LogError("Beim aktualisieren des Lagebestandes ist ein Fehler aufgetreten: " + failedStock.Error.Message);
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Beim aktualisieren des Lagebestandes ist ein Fehler aufgetreten: " + e.Message);
                return -1;
            }
        }


        /// <summary>
        /// Diese Funktion ist fuer das Aktualisieren uebergebener Produkte.
        /// </summary>
        /// <param name="products">
        /// Paket der zu aktualisierenden Produktdaten.
        /// </param>
        /// <returns>
        /// ArrayList rueckgabe 
        ///     = Liste der verwalteten Produkte,
        ///     = NULL, falls Exception im Verlauf.
        /// </returns>
        public ArrayList Update(TUpdate_Input[] products)
        {
            // Input and result arrays are matched by index, so the service must return results in
            // input order.
            TUpdate_Return[] updatedProducts = stub.update(products);
            ArrayList updatedProductsList = new ArrayList();
            for (int i = 0; i < updatedProducts.Length; i++) {
                TUpdate_Return product = updatedProducts[i];
                if (product.Error == null) {
                    Logger.LogInfo("Update des Produkts erfolreich: " + product.Path);
                    updatedProductsList.Add(product);
                } else {
                    if (product.Error.Message.Contains("TaxMatrixGermany")) {
                        // A successful retry is listed like any updated product; a failed one
                        // logs the retry's error below and the product is not added to the list.
                        products[i].TaxClass = "/Shops/" + settings.WEBSERVICE_LOGIN + products[i].TaxClass;
                        TUpdate_Return[] newproducts = stub.update(new TUpdate_Input[] { products[i] });
                        product = newproducts[0];
                        if (product.Error == null) {
                            Logger.LogInfo("Update des Produkts erfolreich: " + product.Path);
                            updatedProductsList.Add(product);
                            continue;
                        }
                    } else {
                        return null;
                    }
                    Logger.LogError("Produkt-Update fehlerhaft: (Epages Fehler) " + product.Error.Message); 
                }
            }
            return updatedProductsList;
        }


        /// <summary>
        /// Diese Funktion ist fuer das Auslesen der Produktinformationen fuer die uebergebenen
        /// ProduktPfade (Artikelpfade).
        /// </summary>
        /// <param name="ProductPaths"> (Artikelpfade) </param>
        /// <param name="productError"> Epages-Error </param>
        /// <returns>
        ///   ArrayList rueckgabe 
        ///     = Liste der verwalteten Produkte,
        ///     = NULL, falls Exception im Verlauf.
        /// </returns>
        public ArrayList GetInfo(string[] ProductPaths, ref string productError)
        {
            // Empty attribute and language arrays are passed instead of null.
            return GetInfo(ProductPaths, new string[0], ref productError);
        }

        /// <summary>
        /// Diese Funktion ist fuer das Auslesen der Produktinformationen fuer die uebergebenen
        /// ProduktPfade (Artikelpfade) unter Angbe der gewuenschten Attributen fuer die Rueckgabe..
        /// </summary>
        /// <param name="ProductPaths"> (Artikelpfade) </param>
        /// <param name="attributes"> gewuenschten Attribute fuer die Rueckgabe </param>
        /// <param name="productError"> Epages-Error </param>
        /// <returns>
        ///   ArrayList rueckgabe 
        ///     = Liste der verwalteten Produkte,
        ///     = NULL, falls Exception im Verlauf.
        /// </returns>
        public ArrayList GetInfo(string[] ProductPaths, string[] attributes, ref string productError)
        {
            return GetInfo(ProductPaths, attributes, new string[0], ref productError);
        }

        /// <summary>
        /// Diese Funktion ist fuer das Auslesen der Produktinformationen fuer die uebergebenen
        /// ProduktPfade (Artikelpfade) unter Angbe der gewuenschten Attributen fuer die Rueckgabe..
        /// sowie Sprache der Rueckgabe-Elemente.
        /// </summary>
        /// <param name="ProductPaths"> (Artikelpfade) </param>
        /// <param name="attributes"> gewuenschten Attribute fuer die Rueckgabe </param>
        /// <param name="languages"> Sprache der Rueckgabe-Elemente. (Rest wird "bereinigt") </param>
        /// <returns>
        /// ArrayList rueckgabe 
        ///     = Liste der verwalteten Produkte,
        ///     = NULL, falls Exception im Verlauf.
        /// </returns>
        public ArrayList GetInfo(string[] ProductPaths, string[] attributes, string[] languages, ref string productError)
        {
            try
            {
                // Throws on null paths, which the catch turns into null.
                if (ProductPaths.Length <= 0)
                {
                    return new ArrayList();
                }

                //Artikelpacketierung
                int pathCounter = 0;
                // Paths are requested in batches of at most 500; e.g. 1200 paths go out as 500,
                // 500 and 200.
                int PathSpliter = ProductPaths.Length;
                var Paths = new string[0];

                if (PathSpliter < 500)
                {
                    Paths = new string[PathSpliter];
                }
                else
                {
                    PathSpliter = 500;
                    Paths = new string[500];
                }

                //Rueckgabewert
                var returnValues = new TGetInfo_Return[ProductPaths.Length];
                
                //Schleife solange noch nicht alle Artikel mit der Anfrage abgearbeitet sind
                int i = ProductPaths.Length;
                while (i > 0)
                {
                    if (i < PathSpliter)
                        {
                            PathSpliter = i;
                            Paths = new string[PathSpliter];
                        }
                    //Paket schnuerren (0 <500 Paketgroesse)
                    for (int j = 0; j < PathSpliter; j++)
                    {
                        // Batches are filled from the end of the input, so results come back in
                        // reverse order relative to ProductPaths.
                        Paths[j] = ProductPaths[i-1];
                        if (i == 0)
                        {
                            break;
                        }
                        i--;
                    }
                    //Anfrage fuer Paket
                    TGetInfo_Return[] productReturnValues = stub.getInfo(Paths, attributes, languages);

                    //Ein Artikeleinzeln verarbeiten (falls schon alle drinnen, zaehlt der counter weiter)
                    foreach (TGetInfo_Return productReturnValue in productReturnValues)
                    {
                        // Writing past ProductPaths.Length throws if the service returns more
                        // entries than requested, which the catch turns into null.
                        returnValues[pathCounter] = productReturnValue;
                        pathCounter++;
                    }
                }

                //Fehlerbehandlung
                var rueckgabe = new ArrayList();
                foreach (TGetInfo_Return tGetInfoReturn in returnValues) 
                {
                    // Errored entries are logged and dropped, and productError is set, but the
                    // remaining products are still returned.
                    if (tGetInfoReturn.Error == null) 
                    { 
                        rueckgabe.Add(tGetInfoReturn);
                    }
                    else
                    {
                        productError = Resources.ARTICLES_GETINFO_ERROR;
                        Logger.LogError("Produktinformationsabruf fehlerhaft (Epages Fehler) " + tGetInfoReturn.Error.Message); 
                    }
                }

                return rueckgabe;
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message + " -> " + e.Source);
                return null;
            }
        }


        /// <summary>
        /// Diese Funktion ist fuer das Auslesen der Artikelanzahl, laut Seriendatum und anderen
        /// uebergebenen Parametern.
        /// </summary>
        /// <param name="parameters"> dessen Seriendatum und zu findenen Parameter </param>
        /// <param name="productError"> Epages-Error </param>
        /// <returns>Liste an zutreffenden Artikelpaketen</returns>
        public string[] Find(TFind_Input parameters, ref string productError)
        {
            try
            {
                string[] found = stub.find(parameters);

                //Filtern von Fixleistungen
                var filteredFoundList = new ArrayList();
                foreach (string s in found)
                {
                    // Paths containing "Appointments" are removed from the result.
                    if (!s.Contains("Appointments"))
                    {
                        filteredFoundList.Add(s);
                    }
                }

                return filteredFoundList.ToArray(typeof(string)) as string[];
            }
            catch (Exception e)
            {
                productError = Resources.ARTICLES_GETINFO_ERROR;
                Logger.LogError(e.Message);
                // On failure an empty array is returned, so callers must check productError to
                // tell it from an empty find.
                return new string[0];
            }
        }
    }
}
