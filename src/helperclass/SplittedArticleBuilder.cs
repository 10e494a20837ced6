using System.Collections.Generic;
using System.Xml;


namespace de.welrotix.ShopConnector.helperclass
{
    public class SplittedArticleBuilder
    {
        /// <summary>
        /// Splittet den übergebenen Dokument in einzelne Pfade mit x Anzahl Artikle
        /// </summary>
        /// <param name="file">Die Datei welche gesplittet werden soll</param>
        public List<XmlDocument> SplitArticleExport(string file)
        {
            // The root name of each new document matches the root element in the XPath, so the
            // packages keep the source layout.
            return split( file, "//Artikelexport/row", "Artikelexport");
        }

		/// <summary>
		/// Splittet den übergebenen Dokument in einzelne Pfade mit x Anzahl Artikle
		/// </summary>
		/// <param name="file">Die Datei welche gesplittet werden soll</param>
		public List<XmlDocument> SplitArticlePriceExport(string file)
		{
			return split( file, "//Artikelpreisexport/row", "Artikelpreisexport");
		}

		/// <summary>
		/// Splittet den übergebenen Dokument in einzelne Pfade mit x Anzahl Artikle
		/// </summary>
		/// <param name="file">Die Datei welche gesplittet werden soll</param>
		public List<XmlDocument> SplitStockExport(string file)
		{
			return split( file, "//LagerbestandExport/Artikel", "LagerbestandExport");
		}


		/// <summary>
		/// Splittet den übergebenen Dokument in einzelne Pfade mit x Anzahl Artikle
		/// </summary>
		/// <param name="file">Das Datei welche gesplittet werden soll</param>
		/// <param name="createNode">Name des Root-Knotens der neuen Dokumente</param>
		/// <param name="selectNodes">XPath der zu verteilenden Knoten</param>
		private List<XmlDocument> split(string file,string selectNodes,string createNode)
        {
			// Deklariert für alle Nodes
			var document = new XmlDocument();
			// The whole export file is loaded into memory before any package is built.
			document.Load(file);

			// Deklariert eine Liste mit Xml-Dokumenten
			var xmlResponses = new List<XmlDocument>();

            // Rausholen alle Artikel aus der Datei
            var rows = document.SelectNodes( selectNodes);

            // Prüfen ob rows NULL ist
            if (rows != null)
            {
                // Rausholen wie viele Art.
                var artikelCount = rows.Count;

				//Position
				var position = 0;

				// Max. Artikel in einer Datei
				var maxArtikelInDatei = ConfigFileReader.getValueFromGenerellConfig_Int("PackageSplittingAmount");

				// While Schleife solange Position kleiner als Artikelanzahl
				while (position < artikelCount)
                {
					// Erzeugt eine Document
					var newXmlDocument = new XmlDocument();

					// Erzeugt Root-Knoten
					var newXmlElement  = newXmlDocument.CreateElement(createNode);

					// Fügt dem Document den Root-Knoten hinzu
					newXmlDocument.AppendChild( newXmlElement);

					// rausholen alle Artikel mit x Anzahl von artikel zwischen position und position plus maximale Artikelinstanz in die Datei
					var xmlNodeListparsed = document.SelectNodes(string.Format("{0}[position() > {1} and position() <= {2}]", selectNodes, position, position + maxArtikelInDatei));

					// Plus der Position die Anzahl an Knoten in die Datei
					position = position + maxArtikelInDatei;
					// XPath position() counts from 1, so the window (position, position + max]
					// takes rows 1-100, 101-200 and 201-250 for 250 rows and a package size of
					// 100, giving three documents.
					if (xmlNodeListparsed != null) // Prüfen ob kein NULL
						foreach (XmlNode xmlNode in xmlNodeListparsed){                //Kopiere die Knoten in neues Dokument
							// A node from the source document cannot be appended to another
							// document directly, so it is imported first; deep import brings along
							// all child elements and attributes.
							var copy = newXmlDocument.ImportNode(xmlNode, true);
							newXmlElement.AppendChild(copy);
						}
					// Every pass adds one document, so the number of documents is the row count
					// divided by the package size, rounded up.
					xmlResponses.Add(newXmlDocument);
                }   
            }
            // If no node matches the XPath, the list is returned empty rather than null.
            return xmlResponses;
        } 
    }
}
