/*
 * Builds receipt XML from a minimal order and runs it through the Receipt.xsl template found next
 * to the test assembly. The test then checks that the HTML contains the order's confirmation
 * number.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Orders;
using Xunit;

namespace TorvoZo.Tests.OposCashDesk
{
    public class ReceiptTests
    {
        [Fact]
        public void ReceiptOfAnOrderIsPrintedThroughTheTemplate()
        {
            Order order = new Order(new DateTime(2026, 12, 14, 9, 30, 0), null, "PTC-1", null, "CONF-4711", Guid.Empty) { Id = Guid.NewGuid() };
            OposClientSettings settings = new OposClientSettings();

            XPathDocument source = new XPathDocument(ReceiptProduction.CreateReceiptXML(order, null, null, settings, null));
            XslCompiledTransform xslt = new XslCompiledTransform();
            // CodeBase is a URI, turned into a local path to find the folder holding the template.
            string template = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ReceiptTests).Assembly.CodeBase).LocalPath), "Receipt", "Receipt.xsl");
            xslt.Load(new XPathDocument(template, XmlSpace.Default));
            MemoryStream target = new MemoryStream();
            // The template also takes the argument list from ReceiptProduction.
            xslt.Transform(source, ReceiptProduction.CreateArgumentList(), target);

            string html = new StreamReader(new MemoryStream(target.ToArray())).ReadToEnd();
            Assert.Contains("CONF-4711", html);
            Assert.Contains("<html>", html);
        }
    }
}
