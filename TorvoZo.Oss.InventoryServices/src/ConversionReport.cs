/*
 * Collects the ConversionItem of every converted source record, keyed by item id, and turns them
 * into counts, filtered lists and a report document. A report can also carry critical error
 * details for a conversion that failed as a whole, and those count as one extra error. ToXml
 * writes the whole report as XML into a stream and rewinds it. ToHtml calls ToXml into memory and
 * renders the result through an XSLT stylesheet kept in the resources, after copying the images
 * and CSS the page needs into a folder next to the output file.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using TorvoZo.Oss.InventoryServices.Proxy;
using System.Xml;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace TorvoZo.Oss.InventoryServices
{
    /// <summary>
    /// As a KeyedCollection, adding a second item whose Id is already present throws
    /// ArgumentException, and this[id] finds an item by its id.
    /// </summary>
    public class ConversionReport:KeyedCollection<string,ConversionItem>
    {
        private Uri uri;
        private string client;
        private string user;
        /// <summary>
        /// Taken when the report is constructed and written to the summary as its start time.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        public string ConversionErrorDetails { get; }
        /// <summary>
        /// Name-value pairs echoed into the Parameters section of the XML. The list is empty unless
        /// the four-argument constructor supplies pairs.
        /// </summary>
        private Dictionary<string, string> parameters = new Dictionary<string, string>();
        public ConversionReport()
        {

        }

        /// <summary>
        /// Used when the catalog came from a web service. A non-null uri adds the Webservice block,
        /// with client and user, to the summary.
        /// </summary>
        public ConversionReport(Dictionary<string, string> parameters, Uri uri, string client, string user)
        {
            this.parameters = parameters;
            this.uri = uri;
            this.client = client;
            this.user = user;
        }

        /// <summary>
        /// Builds a report for a conversion that failed as a whole. It starts with no items, but
        /// CountErrors counts the details as one error and the summary reads "Conversion failed".
        /// </summary>
        public ConversionReport(string conversionErrorDetails)
        {
            if(conversionErrorDetails == null)
            {
                throw new ArgumentNullException(nameof(conversionErrorDetails));
            }

            ConversionErrorDetails = conversionErrorDetails;
        }

        /// <summary>
        /// Items are keyed by their Id, so the id must be set before an item is added.
        /// </summary>
        protected override string GetKeyForItem(ConversionItem item)
        {
            return item.Id;
        }

        /// <summary>
        /// Counts the items that carry an error, plus one for critical error details. For three
        /// failed items and a critical failure the result is 4.
        /// </summary>
        public int CountErrors
        {
            get
            {
                int result = 0;
                foreach (ConversionItem item in this)
                {
                    if (item.Error != null)
                    {
                        result++;
                    }
                }
                if (ConversionErrorDetails != null)
                {
                    result++;
                }
                return result;
            }
        }

        /// <summary>
        /// Sums warnings over all items rather than counting items, so one item with two warnings
        /// and another with one give 3.
        /// </summary>
        public int CountWarnings
        {
            get
            {
                int result = 0;
                foreach (ConversionItem item in this)
                {
                    if (item.Warnings.Count > 0)
                    {
                        result += item.Warnings.Count;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Builds a new list on each call, holding each item's error. Critical error details are
        /// not part of it, so its Count can be one less than CountErrors.
        /// </summary>
        public IList<ConversionErrorIssue> Errors
        {
            get
            {
                List<ConversionErrorIssue> result = new List<ConversionErrorIssue>();
                foreach (ConversionItem item in this)
                {
                    if (item.Error != null)
                    {
                        result.Add(item.Error);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Matches with IsAssignableFrom, so asking for a base type also returns items whose source
        /// is a subclass of it.
        /// </summary>
        public IList<ConversionItem> GetItems(Type sourceType)
        {
            List<ConversionItem> result = new List<ConversionItem>();
            foreach (ConversionItem item in this)
            {
                if (sourceType.IsAssignableFrom(item.SourceType))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same type rule as GetItems, restricted to items that hold an error.
        /// </summary>
        public IList<ConversionItem> GetFailedItems(Type sourceType)
        {
            List<ConversionItem> result = new List<ConversionItem>();
            foreach (ConversionItem item in this)
            {
                if (item.Error != null && sourceType.IsAssignableFrom(item.SourceType))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public IList<ConversionItem> GetFailedProducts()
        {
            return GetFailedItems(typeof(Product));
        }

        /// <summary>
        /// The support files go in a ConversionReport_Files folder beside the file the stream
        /// writes to. Each one is written only when it is missing, so files already there are kept
        /// even if the resources differ.
        /// </summary>
        public void ToHtml(FileStream stream)
        {
            if (stream == null)
            { throw new ArgumentNullException("stream"); }

            DirectoryInfo directory 
                = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(stream.Name), "ConversionReport_Files"));

            if (!directory.Exists)
            {
                directory.Create();
            }
            if(!new FileInfo(Path.Combine(directory.FullName, "ConversionReport_Minus.gif")).Exists)
            {
                Properties.Resources.ConversionReport_Minus.Save(Path.Combine(directory.FullName, "ConversionReport_Minus.gif"));
            }
            if (!new FileInfo(Path.Combine(directory.FullName, "ConversionReport_Plus.gif")).Exists)
            {
                Properties.Resources.ConversionReport_Plus.Save(Path.Combine(directory.FullName, "ConversionReport_Plus.gif"));
            }
            FileInfo fileInfo = new FileInfo(Path.Combine(directory.FullName, "ConversionReport.css"));
            if(!fileInfo.Exists)
            {
                String s = Properties.Resources.ConversionReport; 
                StreamWriter writer = fileInfo.CreateText();
                writer.Write(s);              
                writer.Flush();
            }

            // The XML is first written into a memory stream, which ToXml rewinds. The
            // XPathDocument therefore reads it from the start, and the transform output goes
            // straight to the given stream.
            XslCompiledTransform xslTransform=new XslCompiledTransform();
            using (StringReader sr = new StringReader(Properties.Resources.ReportOutput))
            {
                xslTransform.Load(new XmlTextReader(sr));
                using (MemoryStream outputStream = new MemoryStream())
                {
                    ToXml(outputStream);
                    XmlWriter writer = new XmlTextWriter(stream, null);
                    xslTransform.Transform(new XPathDocument(outputStream), null, writer);
                }
            }
        }



        /// <summary>
        /// The stream must be seekable, because its position is set back to zero at the end so the
        /// caller can read the document at once.
        /// </summary>
        public void ToXml(Stream stream)
        {
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.Indent = true;
			settings.IndentChars = "\t";

			using (XmlWriter writer = XmlWriter.Create(stream))
			{
				writer.WriteStartDocument();
				// Points a browser at ReportOutput.xslt inside ConversionReport_Files, relative to
				// wherever the XML file is opened.
				writer.WriteProcessingInstruction(
					"xml-stylesheet",
					"type='text/xsl' href='ConversionReport_Files\\ReportOutput.xslt'");
				writer.WriteStartElement("Report");
                writer.WriteElementString("RunBy", Environment.UserDomainName + " " + Environment.UserName);
                writer.WriteElementString("Title", "Catalog Conversion Report");
                writer.WriteStartElement("Parameters");
                foreach (KeyValuePair<string,string> item in parameters)
                {
                    writer.WriteStartElement("Parameter");
                    writer.WriteAttributeString("Key", item.Key);
                    writer.WriteAttributeString("Value", item.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                // Only items with an error or at least one warning appear here; clean items show
                // up only in the counts.
                writer.WriteStartElement("Issues");
				foreach (ConversionItem item in this)
				{
					if (item.Error != null || item.Warnings.Count > 0)
					{
						WriteIssue(writer, item);
					}
				}
				writer.WriteEndElement();

				writer.WriteStartElement("Summary");
                writer.WriteElementString("StartTime", XmlConvert.ToString(startTime, XmlDateTimeSerializationMode.RoundtripKind));
                // The status depends only on critical error details; per-item errors still give
                // "Conversion completed".
                writer.WriteElementString("Status", ConversionErrorDetails != null ? "Conversion failed" : "Conversion completed");
                if (ConversionErrorDetails != null)
                {
                    writer.WriteElementString("ErrorDetails", ConversionErrorDetails);
                }
				if (uri != null)
				{
					writer.WriteStartElement("Webservice");
					writer.WriteElementString("Name", "TorvoZo.InventoryService");
					writer.WriteElementString("Url", uri.ToString());
					writer.WriteElementString("Client", client);
					writer.WriteElementString("User", user);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();

				writer.WriteStartElement("Statistics");
				// HasCriticalError, like the status, reflects only the critical error details,
				// while NumberOfErrors includes them plus every failed item.
				writer.WriteElementString("HasCriticalError", XmlConvert.ToString(ConversionErrorDetails != null));

				writer.WriteElementString("NumberOfErrors", XmlConvert.ToString(CountErrors));
				writer.WriteElementString("NumberOfWarnings", XmlConvert.ToString(CountWarnings));
				// Count is the number of items in the collection, failed or not.
				writer.WriteElementString("NumberOfItems", XmlConvert.ToString(Count));

				// One entry per source type, each counted with GetItems, so an item whose source
				// is a subclass also counts under its base type.
				writer.WriteStartElement("StatisticsDetails");

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "AttributeTypes");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(AttributeType)).Count));
				writer.WriteEndElement();

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "Taxes");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(Tax)).Count));
				writer.WriteEndElement();

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "TicketMedias");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(TicketMedia)).Count));
				writer.WriteEndElement();

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "PrintMasks");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(PrintMask)).Count));
				writer.WriteEndElement();

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "TimePeriods");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(TimePeriod)).Count));
				writer.WriteEndElement();

				writer.WriteStartElement("Item");
				writer.WriteAttributeString("Type", "Products");
				writer.WriteAttributeString("Number",
					XmlConvert.ToString(GetItems(typeof(Product)).Count));
				writer.WriteEndElement();

				writer.WriteEndElement();
				writer.WriteEndElement();

				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Flush();
				// Set after the flush, so the rewound stream already holds the complete document.
				stream.Position = 0;
			}
		}

        /// <summary>
        /// Writes the item's error first, if it has one, as an Issue element, then one more Issue
        /// per warning. ToXml calls this only for items that have at least one of these.
        /// </summary>
        private void WriteIssue(XmlWriter writer,ConversionItem item)
        {
            if (item.Error != null)
            {
                writer.WriteStartElement("Issue");
                writer.WriteAttributeString("ItemID", item.Id);
                writer.WriteAttributeString("IssueID", item.Error.Kind.ToString());
                writer.WriteAttributeString("Level", "Error");
                writer.WriteElementString("Item", item.DisplayName);
                switch (item.Error.Kind)
                {
					// ReferencedItemId has any trailing "TM" removed, so both the message and
					// ReferenceTo show the shortened id.
					case ConversionIssueKind.UnresolvedReference:
					{
						writer.WriteElementString("Message",
							item.Error.ReferencedType.Name + ": " + item.Error.ReferencedItemId);
						writer.WriteElementString("ReferenceTo", item.Error.ReferencedItemId);
						break;
					}
						
					// The referenced id is looked up in this report to print that item's display
					// name. An item under that id must be present, or the indexer throws
					// KeyNotFoundException.
					case ConversionIssueKind.ReferenceToFailed:
                        writer.WriteElementString("Message",this[item.Error.ReferencedItemId].DisplayName);
                        writer.WriteElementString("ReferenceTo", item.Error.ReferencedItemId);
                        break;
                    // Same lookup and output as for a failed reference.
                    case ConversionIssueKind.CircularReferences:
                        writer.WriteElementString("Message", this[item.Error.ReferencedItemId].DisplayName);
                        writer.WriteElementString("ReferenceTo", item.Error.ReferencedItemId);
                        break;
                    // Only the exception message is written; its type and stack trace are left
                    // out.
                    case ConversionIssueKind.Failed:
                        writer.WriteElementString("Message",item.Error.Exception.Message );
                        break;
                }

                writer.WriteEndElement();
            }
            // Each warning is written with the substituted language and text as the message, for
            // example "en: Bread", and the missing language in its own element.
            foreach (ConversionWarningIssue warning in item.Warnings)
            {
                writer.WriteStartElement("Issue");
                writer.WriteAttributeString("ItemID", item.Id);
                writer.WriteAttributeString("IssueID", "Localization");
                writer.WriteAttributeString("Level", "Warning");
                writer.WriteElementString("Item", item.DisplayName);
                writer.WriteElementString("Message",warning.SubstitutionLanguageCode +": "+ warning.SubstitutionText);
                writer.WriteElementString("MissingLanguage", warning.MissingLanguageCode);
                writer.WriteEndElement();
            }
        }
    }
}
