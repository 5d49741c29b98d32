using System;
using System.IO;
using TorvoZo.TicketingApplication;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>An order file of each interface produced through the pipe.</summary>
    public partial class TicketingPipeTests
    {
        [Fact]
        public void TextInterface_OrderFile_ProducesTicketsAndWritesResult()
        {
            string number = WriteProductList();

            string input = Path.Combine(_dir, "order.txt");
            string renamed = Path.Combine(_dir, "order.done");
            string result = Path.Combine(_dir, "result.txt");
            File.WriteAllText(input, "1\tT-17\t1\t" + number + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t1\t\t\t1\n");
            Assert.Equal((int)TextInterfaceReturnCode.OK, RunMain(new[] { "-i", input, "-o", result, "-r", renamed, "-pb", "0" }));

            Assert.Contains("T-17", File.ReadAllText(result));
            Assert.True(File.Exists(renamed));
        }

        [Fact]
        public void XmlInterface_OrderFile_ProducesTicketsAndWritesResultAndHistory()
        {
            string uid = WritePriceList();

            string input = Path.Combine(_dir, "order.xml");
            string output = Path.Combine(_dir, "result.xml");
            string history = Path.Combine(_dir, "history.xml");
            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"X-17\"/></ProductionOrder>");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-input", input, "-output", output, "-history", history }));

            Assert.Contains("X-17", File.ReadAllText(output));
            Assert.Contains("X-17", File.ReadAllText(history));
        }

        /// <summary>A product sold against a contingent system's places: booked at the back office (no error at the desk), the result says so.</summary>
        [Fact]
        public void XmlInterface_ContingentProductOrder_IsBookedAndReportedProduced()
        {
            string uid = WritePriceList("Ski school morning");

            string input = Path.Combine(_dir, "order.xml");
            string output = Path.Combine(_dir, "result.xml");
            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"X-18\"/></ProductionOrder>");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-input", input, "-output", output }));

            Assert.Contains("Successful=\"True\"", File.ReadAllText(output));
        }
    }
}
