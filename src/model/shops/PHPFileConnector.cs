/*
 * Exchanges orders, articles, prices and stock values between a local result file and PHP scripts
 * on a web server. Each static method builds its own HttpWebRequest against WEBSERVICE_URL, picks
 * the script family from the ERP_SYSTEM setting and passes WEBSERVICE_SHOP as shp_system. The file
 * at WEBSERVICE_RESULT_FILEPATH is the shared state. The order, article and article-list downloads
 * write the server's answer there, SEND_ORDER_STATUS reads the orders from it, and the article,
 * price and stock uploads send it and then append an export protocol to it through writeResult.
 * Methods report integer codes where 1 means success and negative values mean failure. On a
 * WebException the body of a 500 answer is still read and evaluated, and a 501 answer can trigger
 * a single retry with the UTF-8 flag cleared.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Data;
using System.Xml;
using de.welrotix.ShopConnector.model.shops;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.view;
using System.Xml.Linq;
using de.welrotix.ShopConnector.helperclass;
using System.Collections.Generic;
using System.Xml.XPath;

namespace de.welrotix.ShopConnector.model.shops
{
    /// <summary>
    /// Has no fields. The only state shared between calls is the result file and the settings,
    /// which each method reads through a new Settings object.
    /// </summary>
    public class PHPFileConnector
    {
        /// <summary>
        /// Tests the connection by calling the validation script's daten_holen function with
        /// CallName check_function. Returns 1 for an answer that contains no HTML tag marker and -1
        /// when the answer, or the body of a 500 answer, looks like an HTML page. On other request
        /// failures it returns -2 and sets Fehlermeldung to the exception message. Example: an
        /// answer of "1" gives 1, while an error page containing "&lt;html" gives -1.
        /// </summary>
        public static int Check_Con(ref String Fehlermeldung)
        {
            Settings mainSetting = new Settings();
            HttpWebResponse response = null;

            try
            {
                HttpWebRequest webRequest;
                // Unlike the other methods, only the first ERP_SYSTEM value is tested here, so
                // every other value selects the second script.
                if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_val.php?function_name=daten_holen&CallName=check_function&shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }
                else
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_val.php?function_name=daten_holen&CallName=check_function&shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }

                // Every request in this class carries the WEBSERVICE_LOGIN setting as its
                // User-Agent header.
                webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);
                response = (HttpWebResponse)webRequest.GetResponse();

                System.IO.Stream Answer = response.GetResponseStream();
                // The reader decodes as UTF-8 unless the body starts with a byte order mark for
                // another encoding.
                StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                String myResult = _Answer.ReadToEnd();

                _Answer.Close();
                Answer.Close();
                
                // An HTML page instead of script output, such as a web server's error page, is
                // treated as a failed check. Any other text counts as a working connection.
                if (myResult.Contains("<html") || myResult.Contains("html>")) 
                {
                    return -1;
                }
                else
                {
                    return 1;
                }

            }
            catch (WebException webExcp)
            {
                try
                {
                    // For a 500 answer the body is read and checked for HTML markers the same way
                    // as a normal answer.
                    response = (HttpWebResponse)webExcp.Response;
                    StreamReader _Answer = null;
                    System.IO.Stream Answer = null;
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }

                    String myResult = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();
                    if (myResult.Contains("<html") || myResult.Contains("html>")) //standart httperror
                    {
                        return -1;
                    }

                }
                catch
                {
                    // A failure while evaluating the error answer is logged and reported as -2,
                    // with the original exception message.
                    Logger.LogError(webExcp);
                    Fehlermeldung = webExcp.Message;
                    return -2;
                }
                finally
                {
                    // Closing the error response releases its connection whichever branch returned
                    // or threw.
                    webExcp.Response?.Close();
                }
                // Reached when a 500 body contains no HTML marker: the server answered, but this
                // still counts as -2.
                Fehlermeldung = webExcp.Message;
                return -2;
            }
        }

        /// <summary>
        /// Asks the server whether it supports the given function by POSTing an empty body to the
        /// validation script. Returns 1 when the answer contains the character 1 anywhere and -1
        /// otherwise. It returns -2 for the not_implemented marker or when the request and its
        /// error handling fail. GET_PAGING_INFOS calls it before fetching paging data.
        /// </summary>
        public static int Check_Function(String function, ref String fehlermeldung, bool isUtf8 = true)
        {
            HttpWebResponse response;
            String result;
            try
            {
                Settings mainSetting = new Settings();
                // The marker is compared case-insensitively, and no request is sent for it.
                if(function.ToLower().Equals("not_implemented"))
                {
                    fehlermeldung = "Der von Ihnen gewählte Webshop unterstützt diese Funktion nicht.";
                    return -2;
                }

                HttpWebRequest webRequest = null;
                // Only the two ERP_SYSTEM values tested here produce a request URL.
                if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_val.php?function_name=" + function + "&CallName=check_function&shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }
                else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_val.php?function_name=" + function + "&CallName=check_function&shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }

                // Both timeouts are in milliseconds. 5,000,000 ms is about 83 minutes, so long
                // server runs are waited for.
                webRequest.ReadWriteTimeout = 5000000;
                webRequest.Timeout = 5000000;
                if (isUtf8)
                {
                    // The Content-Encoding header is added only when isUtf8 is true. The 501
                    // handler below retries with false to leave it out.
                    webRequest.Headers.Add(HttpRequestHeader.ContentEncoding, "UTF-8");
                }
                webRequest.Method = "POST";
                // A POST with ContentLength 0 sends no body, so the function name travels only in
                // the query string.
                webRequest.ContentLength = 0;
                webRequest.ContentType = "text/xml";
                webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);

                response = (HttpWebResponse)webRequest.GetResponse();
                System.IO.Stream Answer = response.GetResponseStream();
                // The default reader decodes UTF-8 and detects byte order marks, like the explicit
                // readers elsewhere.
                StreamReader _Answer = new StreamReader(Answer);

                result = _Answer.ReadToEnd();

                _Answer.Close();
                Answer.Close();

                // Contains is a substring test: answers of "1" and "10" both give 1, while "0" or
                // an empty answer give -1.
                if (result.Contains("1"))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (WebException webExcp)
            {
                try
                {
                    // For a 500 answer the body is read and judged by the same "1" rule as a
                    // normal answer.
                    response = (HttpWebResponse)webExcp.Response;
                    StreamReader _Answer = null;
                    System.IO.Stream Answer = null;
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }
                    else if(response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // A 501 answer is retried once without the Content-Encoding header.
                        // Passing false stops further recursion, and a successful retry returns 1
                        // at once.
                        if (isUtf8 && Check_Function(function,ref fehlermeldung,false) > 0)
                        {
                            return 1;
                        }
                        
                    }

                    result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("1"))
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch
                {
                    // Failures while handling the error answer log the original exception and give
                    // -2 with its message.
                    Logger.LogError(webExcp);
                    fehlermeldung = webExcp.Message;
                    return -2;
                }
                finally
                {
                    webExcp.Response?.Close();
                }
                
            }
            
        }

        /// <summary>
        /// Downloads pending orders from the order script and stores the raw answer in the result
        /// file, where SEND_ORDER_STATUS later reads it. Returns 1 when the answer contains order
        /// elements (Bestellvorgang) or is not an order notification at all. Returns 0 for an order
        /// notification without any order, and -1 when the request and its error handling fail.
        /// Each evaluated answer replaces the previous file content.
        /// </summary>
        public static int GET_ORDERS_FROM_PHP_FILE(ref String Fehlermeldung)
        {
            HttpWebResponse response;

            HttpWebRequest webRequest = null;
            try
            {
                Settings mainSetting = new Settings();
                if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc.php?shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }
                else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc.php?shp_system=" + mainSetting.WEBSERVICE_SHOP);
                }

                webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);
                webRequest.ReadWriteTimeout = 5000000;
                // Timeouts are in milliseconds, about 83 minutes each.
                webRequest.Timeout = 5000000;

                // A non-success HTTP status throws WebException, so 500 and other errors arrive in
                // the handler below.
                response = (HttpWebResponse)webRequest.GetResponse();

                System.IO.Stream Answer = response.GetResponseStream();
                StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                String result = _Answer.ReadToEnd();
                _Answer.Close();
                Answer.Close();
       
                // Example: an answer with OrderNotification but no Bestellvorgang element is
                // written and returns 0. Text without OrderNotification, such as a script message,
                // is also written but returns 1.
                if (result.Contains("OrderNotification"))
                {
                    if (result.Contains("Bestellvorgang"))
                    {
                        // A StreamWriter opened with only a path overwrites the file and writes
                        // UTF-8.
                        StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                        writer.WriteLine(result);
                        writer.Close();
                        return 1;
                    }
                    else
                    {
                        StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                        writer.WriteLine(result);
                        writer.Close();
                        return 0;
                    }
                }
                else
                {
                    StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                    writer.WriteLine(result);
                    writer.Close();
                    return 1;
                }
            }
            catch (WebException webExcp)
            {
                try
                {
                    response = (HttpWebResponse)webExcp.Response;
                    StreamReader _Answer = null;
                    System.IO.Stream Answer = null;
                    // Settings is created again because the instance from the try block is out of
                    // scope here.
                    Settings mainSetting = new Settings();
                    // A 500 body is evaluated exactly like a normal answer below, including being
                    // written to the result file.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("OrderNotification"))
                    {
                        if (result.Contains("Bestellvorgang"))
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 1;
                        }
                        else
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 0;
                        }
                    }
                    else
                    {
                        StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                        writer.WriteLine(result);
                        writer.Close();
                        return 1;
                    }
                }
                catch (Exception e)
                {
                    // Fehlermeldung is cleared rather than filled, so the details end up only in
                    // the log.
                    Logger.LogError(e);
                    Fehlermeldung = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }
            }
        }

        /// <summary>
        /// Downloads the shop's articles into the result file, either with one request or in pages
        /// of PackageSplittingAmount articles that are merged afterwards. Paging applies when
        /// PackageSplitting is on and the shop reports an article count. Returns 1 on success, 0
        /// for an article import without rows in single-request mode, and -1 on failures. Passing
        /// paging true skips the count lookup, so only one page, at offset 0, is fetched and
        /// merged.
        /// </summary>
        public static int GET_ARTICLES_FROM_PHP_FILE(ref String Fehlermeldung, bool isUTF8 = true, bool paging = false)
        {
            HttpWebResponse response;

            Settings mainSetting = new Settings();

            // Collects each page's raw answer in request order for the merge.
            List<string> fileArticleData = new List<string>();

            try
            {
                // Asked before the mode is chosen, so each call first queries the shop for paging
                // support and the article count.
                String pagingInfos = GET_PAGING_INFOS(ref Fehlermeldung);

                // PackageSplittingAmount sets the page size used both for the page count and for
                // each request's limit.
                int packageSplitSize = ConfigFileReader.getValueFromGenerellConfig_Int("PackageSplittingAmount");
                int articleCount = 10;
                int fileCount = 1;
                int parsedArticleCount;
                try
                {
                    // Paging is switched on only when the caller did not request it,
                    // PackageSplitting is enabled, the paging answer is non-empty and
                    // /PagingInformations/ArticleCount parses as an integer. Any failed condition
                    // keeps the single request.
                    if (!paging && ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting") && !string.IsNullOrEmpty(pagingInfos) && int.TryParse(XDocument.Parse(pagingInfos).XPathSelectElement("/PagingInformations/ArticleCount")?.Value, out parsedArticleCount)) 
                    {
                        // splitting durchführen falls möglich
                        paging = true;
                        articleCount = parsedArticleCount;
                        // fileCount is the ceiling of articleCount / packageSplitSize. Example:
                        // 2500 articles with a size of 1000 give 2500 % 1000 = 500, so 2 + 1 = 3
                        // pages, while 2000 articles give exactly 2. A reported count of 0 gives 0
                        // pages, so no request is sent and an empty list is merged.
                        fileCount = (articleCount % packageSplitSize) == 0 ? (articleCount / packageSplitSize) : (articleCount/ packageSplitSize) + 1;
                    }
                }
                catch (XmlException)
                {
                    // The paging answer is no XML (e.g. an error text): the single request is sent.
                }

                for (int j = 0; j < fileCount; j++)
                {
                    // request zusammenbauen
                    HttpWebRequest webRequest;
                    if (!paging)
                    {
                        // An empty body makes buildWebRequest set ContentLength 0.
                        buildWebRequest("shop_to_omx", out webRequest, "", isUTF8);
                    }
                    else
                    {
                        // Page j asks for offset packageSplitSize * j and limit packageSplitSize.
                        // With a size of 1000 the third page sends offset=2000&limit=1000 as part
                        // of the sync value.
                        buildWebRequest("shop_to_omx&offset=" + (packageSplitSize * j) + "&limit=" + packageSplitSize, out webRequest, "", isUTF8);
                    }
                    
                    // anfrage wird gesendet
                    response = (HttpWebResponse)webRequest.GetResponse();

                    System.IO.Stream Answer = response.GetResponseStream();
                    StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                    String result = _Answer.ReadToEnd();
                    _Answer.Close();
                    Answer.Close();

                    // In single-request mode fileCount is 1 and the method returns inside the
                    // first iteration.
                    if (!paging)
                    {   
                        // Example: an Artikelimport answer with row elements returns 1 and one
                        // without rows returns 0. Any other text is still written and returns 1.
                        if (result.Contains("Artikelimport"))
                        {
                            if (result.Contains("row"))
                            {
                                StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                                writer.WriteLine(result);
                                writer.Close();
                                return 1;
                            }
                            else
                            {
                                StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                                writer.WriteLine(result);
                                writer.Close();
                                return 0;
                            }
                        }
                        else
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 1;
                        }
                    }
                    else
                    {
                        // In paged mode no page is written on its own; the pages are only kept for
                        // the merge below.
                        fileArticleData.Add(result);
                    }
                }

                // dateien zusammen fügen
                int errCount = 0;
                // The merged result is written by SaveAsMergedXml. errCount counts the packages
                // that could not be read and a failed save; then the import is not complete.
                AnyShopConnector.SaveAsMergedXml(fileArticleData, ref errCount);
                
                return errCount == 0 ? 1 : -1;
            }
            catch (WebException webExcp)
            {
                try
                {
                    response = (HttpWebResponse)webExcp.Response;
                    StreamReader _Answer = null;
                    System.IO.Stream Answer = null;
                    mainSetting = new Settings();
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }
                    else if(response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // The retry passes paging false, so it fetches the paging information
                        // again and may switch to paged mode itself.
                        if (isUTF8 && !paging)
                        {
                            if (GET_ARTICLES_FROM_PHP_FILE(ref Fehlermeldung, false,false) > 0)
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            // In paged mode, or on the second attempt without UTF-8, a 501 means
                            // the articles could not be fetched.
                            return -1;
                        }
                    }

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();
                    
                    // In single-request mode a 500 body is written and evaluated like a normal
                    // answer.
                    if (!paging)
                    {
                        if (result.Contains("Artikelimport"))
                        {
                            if (result.Contains("row"))
                            {
                                StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                                writer.WriteLine(result);
                                writer.Close();
                                return 1;
                            }
                            else
                            {
                                StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                                writer.WriteLine(result);
                                writer.Close();
                                return 0;
                            }
                        }
                        else
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 1;
                        }
                    }
                    else
                    {
                        // A failed package leaves the download incomplete; nothing is merged.
                        return -1;
                    }
                    
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    Fehlermeldung = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }
            }
        }

        /// <summary>
        /// Reports each order found in the result file back to the shop through the deletion
        /// script, one GET per order with its BestellnummerShop value as id. It needs the file
        /// written by GET_ORDERS_FROM_PHP_FILE, and orders without BestellnummerShop are skipped.
        /// Returns 1 when the loop finishes, including when the file holds no order, and -1 for
        /// failures other than a 500 answer.
        /// </summary>
        public static int SEND_ORDER_STATUS(ref string Fehlermeldung)
        {
            Settings mainSetting = new Settings();
            HttpWebResponse response;

            try
            {
                XmlDocument doc = new XmlDocument();
                // Without a resolver, loading does not fetch external resources referenced by the
                // file.
                doc.XmlResolver = null;
                doc.Load(mainSetting.WEBSERVICE_RESULT_FILEPATH);

                // GetElementsByTagName finds Bestellvorgang elements at any depth of the document.
                foreach (XmlElement mainElement in doc.GetElementsByTagName("Bestellvorgang"))
                {
                    // Only the first BestellnummerShop inside each order is used. Indexing an
                    // empty node list returns null, which is what this test relies on.
                    if (mainElement.GetElementsByTagName("BestellnummerShop")[0] != null)
                    {
                        string orderID = mainElement.GetElementsByTagName("BestellnummerShop")[0].InnerText;

                        HttpWebRequest webRequest = null;
                        if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                        {
                            webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_del.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&id=" + orderID);
                        }
                        else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
                        {
                            webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_del.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&id=" + orderID);
                        }

                        // This request uses the default GET method, unlike the POST requests built
                        // by buildWebRequest.
                        webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);
                        try
                        {
                            response = (HttpWebResponse)webRequest.GetResponse();
                        }
                        catch (WebException webExcp) when ((webExcp.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            // A 500 answer counts as reported, as below, and the next orders follow.
                            response = (HttpWebResponse)webExcp.Response;
                        }

                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer);

                        // The answer body is read and discarded. Only the absence of an exception
                        // (or a 500 answer) is taken as success.
                        _Answer.ReadToEnd();

                        _Answer.Close();
                        Answer.Close();
                    }
                }
                // Reached after all orders are reported, and also when the file has no
                // Bestellvorgang element.
                return 1;
            }
            catch (WebException webExcp)
            {
                try
                {
                    response = (HttpWebResponse)webExcp.Response;
                    // A 500 answer is still counted as success with 1. Other errors stop the loop
                    // at the first WebException, so later orders are not reported.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                        _Answer.ReadToEnd();
                        _Answer.Close();
                        Answer.Close();
                        return 1;
                    }

                    return -1;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    Fehlermeldung = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }

        /// <summary>
        /// Sendet die Artikel in Abhängigkeit des Konfigurationsfeldes PackageSplitting an den Shop
        /// </summary>
        /// <param name="error">Fehlermeldung, die bei einem Fehler übergeben wird</param>
        /// <param name="isUTF8">bestimmt die Codierung</param>
        /// <returns>Statuscode 1: OK; 0: Übertragen, keine aktualisierung; -1 Fehler</returns>
        public static int SEND_ARTICLES_TO_PHP_FILE(ref String error, formWorker worker, bool isUTF8 = true)
        {
            Settings mainSetting = new Settings();
            HttpWebResponse response;

            try
            {
                // escape wenn Splitting aktiviert
                if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
                {
                    // The package list is built from the result file before any upload, so the
                    // Exportprotokoll entries that writeResult appends during the loop do not end
                    // up in later packages.
                    List<XmlDocument> documents = new SplittedArticleBuilder().SplitArticleExport(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                    int successCount = 0;
                    int actualIndex = 1;
                    if(worker != null)
                    {
                        // The progress maximum is one more than the package count, and the loop
                        // reports packages 1 to n as progress values.
                        worker.SetMaxValue(documents.Count + 1);
                    }
                    foreach (XmlDocument packageDoc in documents)
                    {
                        if (worker != null)
                        {
                            worker.setUserStatusMessage(string.Format("Artikelexport - Upload von Paket: {0} von {1}", actualIndex, documents.Count), actualIndex);
                        }

                        HttpWebRequest webRequest;
                        // buildWebRequest sets ContentLength to the UTF-8 byte count of this same
                        // OuterXml string. The bytes written below must come from that exact
                        // string in UTF-8, or they will not match the announced length.
                        buildWebRequest("omx_to_shop", out webRequest, packageDoc.OuterXml, isUTF8);

                        // The stream is opened after buildWebRequest has set every header, because
                        // HttpWebRequest no longer accepts header changes once the request stream
                        // is open.
                        Stream writeOut = webRequest.GetRequestStream();
                        UTF8Encoding encoding = new UTF8Encoding();
                        byte[] fileBytes = encoding.GetBytes(packageDoc.OuterXml);
                        writeOut.Write(fileBytes, 0, fileBytes.Length);
                        writeOut.Close();

                        // A WebException on any package leaves the loop. The handler then judges
                        // the outcome from that package's error answer alone, without the counts
                        // of earlier packages.
                        response = (HttpWebResponse)webRequest.GetResponse();

                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer);
                        String result = _Answer.ReadToEnd();
                        _Answer.Close();
                        Answer.Close();

                        if (result.Contains("SUCCESS"))
                        {
                            writeResult(result, "Artikelexport");
                            // This counter counts successful packages. SUCCESS
                            // adds 1, ROLLBACK subtracts 1, and any other answer leaves it
                            // unchanged.
                            successCount += 1;
                        }
                        else if (result.Contains("ROLLBACK"))
                        {

                            writeResult(result, "Artikelexport");
                            successCount += -1;
                        }
                        actualIndex++;
                    }

                    // Example with 3 packages: three SUCCESS answers give 3 and return 1. SUCCESS,
                    // SUCCESS, ROLLBACK give 2 - 1 = 1 and return -1. A package answered with
                    // neither word leaves 2, which also returns -1. An empty package list gives 0
                    // >= 0 and returns 1.
                    if(successCount >= documents.Count)
                    {
                        return 1;
                    }
                    else if(successCount < documents.Count)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                // normaler datenaustausch
                string data = System.IO.File.ReadAllText(mainSetting.WEBSERVICE_RESULT_FILEPATH);

                {
                    // erstelle aufruf
                    HttpWebRequest webRequest;
                    // The whole result file is sent as one body, announced by buildWebRequest with
                    // its UTF-8 byte length.
                    buildWebRequest("omx_to_shop", out webRequest, data, isUTF8);

                    //sende anfrage
                    Stream writeOut = webRequest.GetRequestStream();
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] fileBytes = encoding.GetBytes(data);
                    writeOut.Write(fileBytes, 0, fileBytes.Length);
                    writeOut.Close();

                    response = (HttpWebResponse)webRequest.GetResponse();

                    // warte auf antwort
                    System.IO.Stream Answer = response.GetResponseStream();
                    StreamReader _Answer = new StreamReader(Answer);

                    String result = _Answer.ReadToEnd();
                    _Answer.Close();
                    Answer.Close();

                    // behandle antwort
                    if (result.Contains("SUCCESS"))
                    {
                        // writeResult appends the server's export protocol to the result file that
                        // was just uploaded.
                        writeResult(result, "Artikelexport");
                        return 1;
                    }
                    else if (result.Contains("ROLLBACK"))
                    {

                        writeResult(result, "Artikelexport");
                        return -1;
                    }
                    // An answer with neither SUCCESS nor ROLLBACK is reported as 0 and leaves the
                    // result file unchanged.
                    return 0;
                }
            }
            catch (WebException webExcp)
            {
                StreamReader _Answer = null;
                System.IO.Stream Answer = null;
                try
                {
                    response = (HttpWebResponse)webExcp.Response;

                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                        
                    }
                    else if(response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // The retry without the Content-Encoding header repeats the whole upload,
                        // in split mode all packages again, and its success returns 1.
                        if(isUTF8 && SEND_ARTICLES_TO_PHP_FILE(ref error, worker, false) > 0)    
                        {
                            return 1;
                        }
                        
                    }

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    // A 500 body is judged like a normal answer, so a 500 answer whose body
                    // contains SUCCESS still returns 1.
                    if (result.Contains("SUCCESS"))
                    {
                        writeResult(result, "Artikelexport");
                        return 1;
                    }
                    else if (result.Contains("ROLLBACK"))
                    {
                        writeResult(result, "Artikelexport");
                        return -1;
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    // error is cleared, and the exception is recorded only in the log.
                    error = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }

        /// <summary>
        /// Uploads article prices to the pricelist_to_shop sync function the way
        /// SEND_ARTICLES_TO_PHP_FILE uploads articles. Packages come from SplitArticlePriceExport
        /// when PackageSplitting is enabled, and the protocol is recorded under the
        /// Artikelpreisexport root. Return codes follow the same rules: 1 for success, -1 for
        /// ROLLBACK or incomplete packages, and 0 for an unrecognised single answer.
        /// </summary>
        public static int SEND_ARTICLEPRICES_TO_SHOP(ref String error, formWorker worker, bool isUTF8 = true)
        {
            HttpWebResponse response;

            try
            {
                Settings mainSetting = new Settings();

                // wenn aktiviert splitte das Dokument und sende es in Paketen
                if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
                {
                    // As in the article export, all packages are built from the file before
                    // writeResult starts appending to it.
                    List<XmlDocument> documents = new SplittedArticleBuilder().SplitArticlePriceExport(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                    int successCount = 0;
                    int actualIndex = 1;
                    if (worker != null)
                    {
                        worker.SetMaxValue(documents.Count + 1);
                    }

                    // übertrage alle Dokumente einzeln
                    foreach (XmlDocument packageDoc in documents)
                    {
                        if (worker != null)
                        {
                            worker.setUserStatusMessage(string.Format("Artikelpreisexport - Upload von Paket: {0} von {1}", actualIndex, documents.Count), actualIndex);
                        }

                        HttpWebRequest webRequest;
                        // The body length announced here must equal the UTF-8 bytes written to the
                        // request stream next.
                        buildWebRequest("pricelist_to_shop", out webRequest, packageDoc.OuterXml, isUTF8);

                        Stream writeOut = webRequest.GetRequestStream();
                        UTF8Encoding encoding = new UTF8Encoding();
                        byte[] fileBytes = encoding.GetBytes(packageDoc.OuterXml);
                        writeOut.Write(fileBytes, 0, fileBytes.Length);
                        writeOut.Close();

                        response = (HttpWebResponse)webRequest.GetResponse();

                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                        String result = _Answer.ReadToEnd();
                        _Answer.Close();
                        Answer.Close();

                        if (result.Contains("SUCCESS"))
                        {
                            writeResult(result, "Artikelpreisexport");
                            successCount += 1;
                        }
                        else if (result.Contains("ROLLBACK"))
                        {
                            writeResult(result, "Artikelpreisexport");
                            successCount += -1;
                        }
                        actualIndex++;
                    }

                    // Example: 4 packages with one ROLLBACK give 3 - 1 = 2, which is below 4, so
                    // the method returns -1.
                    if (successCount >= documents.Count)
                    {
                        return 1;
                    }
                    else if (successCount < documents.Count)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    // Lade dateiinformation in den Datenstream
                    string data = System.IO.File.ReadAllText(mainSetting.WEBSERVICE_RESULT_FILEPATH);

                    HttpWebRequest webRequest;
                    // Without splitting, the whole file is the body, and its UTF-8 length becomes
                    // ContentLength.
                    buildWebRequest("pricelist_to_shop", out webRequest, data, isUTF8);

                    //Schreibe Datenstream in den WebRequest Container
                    Stream writeOut = webRequest.GetRequestStream();
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] fileBytes = encoding.GetBytes(data);
                    writeOut.Write(fileBytes, 0, fileBytes.Length);
                    writeOut.Close();

                    //Sende den WebRequest
                    response = (HttpWebResponse)webRequest.GetResponse();

                    //Warte auf Antwort
                    System.IO.Stream Answer = response.GetResponseStream();
                    StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("SUCCESS"))
                    {
                        writeResult(result, "Artikelpreisexport");
                        return 1;
                    }
                    else if (result.Contains("ROLLBACK"))
                    {

                        writeResult(result, "Artikelpreisexport");
                        return -1;
                    }
                    return 0;
                }
                

            }
            catch (WebException webExcp)
            {
                StreamReader _Answer = null;
                System.IO.Stream Answer = null;
                try
                {
                    response = (HttpWebResponse)webExcp.Response;
                    
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }
                    else if (response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // A 501 answer repeats the whole price upload once without the
                        // Content-Encoding header. The false flag prevents a further retry.
                        if (isUTF8 && SEND_ARTICLEPRICES_TO_SHOP(ref error, worker, false) > 0)
                        {
                            return 1;
                        }
                        
                    }

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("SUCCESS"))
                    {
                        writeResult(result, "Artikelpreisexport");
                        return 1;
                    }
                    else if (result.Contains("ROLLBACK"))
                    {
                        writeResult(result, "Artikelpreisexport");
                        return -1;
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    error = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }

        /// <summary>
        /// Uploads the stock values in the result file to stockvalue_to_shop in a single request,
        /// without package splitting. The protocol goes under the LagerbestandExport root. Unlike
        /// the other uploads, a failure while handling the error answer puts the exception message
        /// into error.
        /// </summary>
        public static int SEND_STOCKVALUES_TO_SHOP(ref String error, bool isUTF8 = true)
        {
            HttpWebResponse response;

            try
            {
                Settings mainSetting = new Settings();


                // Lade dateiinformation in den Datenstream
                string data = System.IO.File.ReadAllText(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                
                HttpWebRequest webRequest;
                // The body length announced by buildWebRequest must match the UTF-8 bytes written
                // next.
                buildWebRequest("stockvalue_to_shop", out webRequest, data, isUTF8);

                //Schreibe Datenstream in den WebRequest Container
                Stream writeOut = webRequest.GetRequestStream();
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] fileBytes = encoding.GetBytes(data);
                writeOut.Write(fileBytes, 0, fileBytes.Length);
                writeOut.Close();

                //Sende den WebRequest
                response = (HttpWebResponse)webRequest.GetResponse();

                //Warte auf Antwort
                System.IO.Stream Answer = response.GetResponseStream();
                StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                String result = _Answer.ReadToEnd();

                _Answer.Close();
                Answer.Close();

                if (result.Contains("SUCCESS"))
                {
                    writeResult(result, "LagerbestandExport");
                    return 1;
                }
                else if (result.Contains("ROLLBACK"))
                {

                    writeResult(result, "LagerbestandExport");
                    return -1;
                }
                return 0;
            }
            catch (WebException webExcp)
            {
                System.IO.Stream Answer = null;
                StreamReader _Answer= null;
                try
                {
                    response = (HttpWebResponse)webExcp.Response;

                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }
                    else if (response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // A 501 answer is retried once without the Content-Encoding header, and a
                        // successful retry returns 1.
                        if (isUTF8 && SEND_STOCKVALUES_TO_SHOP(ref error, false) > 0)
                        {
                            return 1;
                        }
                        
                    }

                    String result = _Answer.ReadToEnd();

                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("SUCCESS"))
                    {
                        writeResult(result, "LagerbestandExport");
                        return 1;
                    }
                    else if (result.Contains("ROLLBACK"))
                    {
                        writeResult(result, "LagerbestandExport");
                        return -1;
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    error = webExcp.Message;
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }
        
        /// <summary>
        /// Fetches the list of articles in the shop into the result file. Returns 1 for an
        /// ArtikelListeWebshop answer with row elements, 0 for one without rows, and -1 for any
        /// other answer. Unlike in the order and article downloads, such other answers are not
        /// written to the file. The method takes no error-message parameter.
        /// </summary>
        public static int GET_ARTICLELIST_FROM_SHOP(bool isUTF8 = true)
        {
            HttpWebResponse response;

            Settings mainSetting = new Settings();
            try
            {
                HttpWebRequest webRequest;
                // An empty body is POSTed, and the sync query value selects the function.
                buildWebRequest("articlelist_from_shop", out webRequest, "", isUTF8);

                response = (HttpWebResponse)webRequest.GetResponse();

                System.IO.Stream Answer = response.GetResponseStream();
                StreamReader _Answer = new StreamReader(Answer);

                String result = _Answer.ReadToEnd();
                _Answer.Close();
                Answer.Close();

                if (result.Contains("ArtikelListeWebshop"))
                {
                    if (result.Contains("row"))
                    {
                        StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                        writer.WriteLine(result);
                        writer.Close();
                        return 1;
                    }
                    else
                    {
                        StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                        writer.WriteLine(result);
                        writer.Close();
                        return 0;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (WebException webException)
            {
                System.IO.Stream Answer = null;
                StreamReader _Answer= null;

                try
                {
                    response = (HttpWebResponse)webException.Response; 
                    
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        Answer = response.GetResponseStream();
                        _Answer = new StreamReader(Answer, Encoding.UTF8, true);
                    }
                    else if (response.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        // A 501 answer is retried once without the Content-Encoding header, and a
                        // successful retry returns 1.
                        if (isUTF8 && GET_ARTICLELIST_FROM_SHOP(false) > 0)
                        {
                            return 1;
                        }
                        
                    }

                    String result = _Answer.ReadToEnd();
                    _Answer.Close();
                    Answer.Close();

                    if (result.Contains("ArtikelListeWebshop"))
                    {
                        if (result.Contains("row"))
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 1;
                        }
                        else
                        {
                            StreamWriter writer = new StreamWriter(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                            writer.WriteLine(result);
                            writer.Close();
                            return 0;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch
                {
                    // Any failure while handling the error answer gives -1, without logging.
                    return -1;
                }
                finally
                {
                    webException.Response?.Close();
                }
               
            }
        }

        /// <summary>
        /// Returns the number of open orders reported by the shop, and -1 if the answer is not an
        /// integer or on errors other than 500.
        /// </summary>
        public static int CHECK_AMOUNT_OPEN_ORDERS(ref String error)
        {
            HttpWebResponse response;

            try
            {
                Settings mainSetting = new Settings();
                HttpWebRequest webRequest = null;
                if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                {
                    // The open-order check goes to the sync script with sync=check_open_orders as
                    // a GET request, not through buildWebRequest.
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=check_open_orders");
                }
                else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=check_open_orders");
                }

                
                webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);
                webRequest.ReadWriteTimeout = 5000000;
                webRequest.Timeout = 5000000;

                response = (HttpWebResponse)webRequest.GetResponse();
                System.IO.Stream Answer = response.GetResponseStream();
                StreamReader _Answer = new StreamReader(Answer);

                // Convert.ToInt32 tolerates surrounding whitespace, so "5" followed by a line
                // break returns 5. A negative answer such as "-3" is returned unchanged.
                String result = _Answer.ReadToEnd();

                _Answer.Close();
                Answer.Close();

                try
                {
                    // Non-numeric text, including an empty answer, is no count and becomes -1
                    // via the catch below.
                    return Convert.ToInt32(result);
                }
                catch
                {
                    return -1;
                }
            }
            catch (WebException webExcp)
            {
                try
                {
                    response = (HttpWebResponse)webExcp.Response;

                    // Only a 500 body can still yield a count. Other HTTP status codes give -1
                    // without logging.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                        String result = _Answer.ReadToEnd();

                        _Answer.Close();
                        Answer.Close();

                        try
                        {
                            return Convert.ToInt32(result);
                        }
                        catch
                        {
                            return -1;
                        }
                    }

                    return -1;

                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    error = "";
                    return -1;
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }

        /// <summary>
        /// Returns the shop's raw paging answer, or an empty string when the shop does not confirm
        /// the paging_informationen function or the request fails. GET_ARTICLES_FROM_PHP_FILE reads
        /// /PagingInformations/ArticleCount from it. The text is returned unparsed, so it may be
        /// any answer text, including an error message.
        /// </summary>
        public static String GET_PAGING_INFOS(ref String error)
        {
            // Check_Function must return exactly 1. Both -1 (answer without 1) and -2 (request
            // failed) skip the second request, and error may already have been set by that check.
            if(Check_Function("paging_informationen", ref error, true) != 1)
            {
                return "";
            }

            HttpWebResponse response;

            try
            {
                Settings mainSetting = new Settings();
                HttpWebRequest webRequest = null;
                if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=paging_informationen");
                }
                else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
                {
                    webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=paging_informationen");
                }


                webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);
                webRequest.ReadWriteTimeout = 5000000;
                webRequest.Timeout = 5000000;

                // This is a GET to the sync script, separate from the POST requests built by
                // buildWebRequest.
                response = (HttpWebResponse)webRequest.GetResponse();
                System.IO.Stream Answer = response.GetResponseStream();
                StreamReader _Answer = new StreamReader(Answer);

                String result = _Answer.ReadToEnd();

                _Answer.Close();
                Answer.Close();

                try
                {
                    return result;
                }
                catch
                {
                    return "";
                }
            }
            catch (WebException webExcp)
            {
                try
                {
                    response = (HttpWebResponse)webExcp.Response;

                    // A 500 body is returned as paging text as well, and the caller's XML parsing
                    // decides whether it is usable.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        System.IO.Stream Answer = response.GetResponseStream();
                        StreamReader _Answer = new StreamReader(Answer, Encoding.UTF8, true);

                        String result = _Answer.ReadToEnd();

                        _Answer.Close();
                        Answer.Close();

                        try
                        {
                            return result;
                        }
                        catch
                        {
                            return "";
                        }
                    }

                    return "";

                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    error = "";
                    return "";
                }
                finally
                {
                    webExcp.Response?.Close();
                }

            }
        }

        /// <summary>
        /// Appends an Exportprotokoll element with the server's status and record counts to the
        /// result file, under the root element named by typ. The answer res must be XML with an
        /// Exportprotokoll root holding Export_Status, Anzahl_Datensaetze_Gesamt and
        /// Anzahl_Datensaetze_Erfolgreich_Uebergeben; otherwise the defaults are written. Every
        /// failure is logged and not passed on, so callers cannot tell whether the file was
        /// updated.
        /// </summary>
        private static void writeResult(String res, String typ )
        {
            Settings mainSetting = new Settings();

            try
            {
                // These defaults stand when parsing fails part way, while values read before the
                // failure are kept. Example: with Anzahl_Datensaetze_Gesamt missing, the parsed
                // status is kept but both counts stay 0.
                string status = "ROLLBACK";
                string anzahlAlle = "0";
                string anzahlUebergeben = "0";

                try
                {
                    XmlDocument ResponseDoc = new XmlDocument();
                    ResponseDoc.XmlResolver = null;
                    ResponseDoc.LoadXml(res);
                    // SelectSingleNode on the document matches only a root element with this name.
                    XmlNode ResponseNode = ResponseDoc.SelectSingleNode("Exportprotokoll");

                    status = ResponseNode.SelectSingleNode("Export_Status").InnerText;
                    anzahlAlle = ResponseNode.SelectSingleNode("Anzahl_Datensaetze_Gesamt").InnerText;
                    anzahlUebergeben = ResponseNode.SelectSingleNode("Anzahl_Datensaetze_Erfolgreich_Uebergeben").InnerText;
                }
                catch (Exception lex)
                {
                    Logger.LogError(lex);
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(mainSetting.WEBSERVICE_RESULT_FILEPATH);
                // typ has to equal the name of the file's root element. Otherwise mainNode is
                // null, the exception is logged and the file stays as it was.
                XmlNode mainNode = doc.SelectSingleNode(typ);

                XmlNode exportNode = doc.CreateElement("Exportprotokoll");

                XmlElement statusNode = doc.CreateElement("Export_Status");
                statusNode.InnerText = status;
                exportNode.AppendChild(statusNode);
                XmlElement anzahlAlleNode = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                anzahlAlleNode.InnerText = anzahlAlle;
                exportNode.AppendChild(anzahlAlleNode);
                XmlElement anzahlUebergebenNode = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                anzahlUebergebenNode.InnerText = anzahlUebergeben;
                exportNode.AppendChild(anzahlUebergebenNode);

                mainNode.AppendChild(exportNode);
                doc.AppendChild(mainNode);

                // Saving rewrites the whole result file, so any later upload of the same file
                // includes the appended protocol.
                doc.Save(mainSetting.WEBSERVICE_RESULT_FILEPATH);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }


        /// <summary>
        /// Creates a POST request to the sync script for the configured ERP_SYSTEM, with sync in
        /// the query string. Callers also put extra parameters into sync, as in
        /// shop_to_omx&amp;offset=0&amp;limit=1000. The file text is used only to compute
        /// ContentLength; the caller writes the same bytes itself after this method returns.
        /// </summary>
        private static void buildWebRequest(String sync, out HttpWebRequest webRequest, String file = "",bool isUTF8 = true)
        {
            webRequest = null;
            Settings mainSetting = new Settings();
            if (mainSetting.ERP_SYSTEM.ToLower().Equals("orgamax"))
            {
                webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/orgamax_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=" + sync);
            }
            else if (mainSetting.ERP_SYSTEM.ToLower().Equals("mb"))
            {
                webRequest = (HttpWebRequest)WebRequest.Create(mainSetting.WEBSERVICE_URL + "/mb_osc_sync.php?shp_system=" + mainSetting.WEBSERVICE_SHOP + "&sync=" + sync);
            }
            // Timeouts are in milliseconds, about 83 minutes each.
            webRequest.ReadWriteTimeout = 5000000;
            webRequest.Timeout = 5000000;
            
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml";
            webRequest.UserAgent = (mainSetting.WEBSERVICE_LOGIN);

            // Example: an empty file gives ContentLength 0, while "ä" gives 2, because the length
            // counts UTF-8 bytes, not characters.
            if (file.Equals(""))
            {
                webRequest.ContentLength = 0;
            }
            else
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] fileBytes = encoding.GetBytes(file);
                webRequest.ContentLength = fileBytes.Length;
            }

            // The header is left out when isUTF8 is false, which is how the callers' 501 handlers
            // make their retry.
            if (isUTF8)
            {
                webRequest.Headers.Add(HttpRequestHeader.ContentEncoding, "UTF-8");
            }

        }
    }
}
