/*
 * Drives the GDta layer against a live database. A raw connection clears and seeds one order with
 * a waiting-queue attribute and two items, then closes. GD and GGDta are then initialised, and the
 * queue query finds the order. GOrder loads the order and its items, and setting its accounting
 * date takes it out of the queue.
 */
using System;
using GBasic;
using GData;
using GDta;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GDta
{
    [Collection("G7")]
    public class GGDtaTests
    {
        private readonly G7Install _g7;

        public GGDtaTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void ConnectsRunsTheQueueQueryAndMapsAnOrder()
        {
            GMDB db = _g7.Connect("gdta");
            // Child rows are removed before the order row, so a rerun starts from the same state
            // whatever the last run left behind.
            db.Execute("DELETE FROM OrderItem WHERE Order_InternalRef = @p0", "T19-1");
            db.Execute("DELETE FROM OrderAttribute WHERE Order_InternalRef = @p0", "T19-1");
            db.Execute("DELETE FROM \"order\" WHERE InternalRef = @p0", "T19-1");
            // @p1 fills both Partner_CompanyCode and Contract_CompanyCode, and WaitingOrders
            // filters on the latter. AccountingDate is left out, so it reads back as a null date.
            db.Execute("INSERT INTO \"order\" (InternalRef, Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code, ConfirmationNumber, OrderDate) VALUES (@p0, @p1, @p2, @p1, @p3, @p4, @p5)",
                "T19-1", "T19", "WEB", "C1", "CONF-1", new DateTime(2026, 12, 1));
            db.Execute("INSERT INTO OrderAttribute (Order_InternalRef, AKey) VALUES (@p0, 'WAITING_QUEUE')", "T19-1");
            db.Execute("INSERT INTO OrderItem (Order_InternalRef, OrderItemID, ProductID, TicketPrice, Quantity, IsDepotTicket) VALUES (@p0, '45', 'DAY', 52.5, 3, 1)", "T19-1");
            // Item 46 points at item 45 through MainOrderItemID. Item 45 sets none, and GOrder
            // maps that to "0" below.
            db.Execute("INSERT INTO OrderItem (Order_InternalRef, OrderItemID, MainOrderItemID, ProductID, Quantity) VALUES (@p0, '46', '45', 'INS', 1)", "T19-1");
            db.Disconnect();

            // GD must be initialised before GGDta. On failure, the GB error text becomes the
            // assertion message.
            Assert.True(new GDGlobal().GD.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(GGDta.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(GGDta.IsConnected);

            // The task's own query of the orders waiting in the queue (010 DTA2Gescom).
            Assert.Equal(new[] { "T19-1" }, WaitingOrders());

            GOrder order = new GOrder();
            Assert.True(order.Find(new GBString("T19-1")));
            Assert.Equal("CONF-1", order.ConfirmationNumber.Value);
            Assert.Equal(new DateTime(2026, 12, 1), order.OrderDate.Value);
            Assert.True(order.AccountingDate.DateIsNull());

            GCollectionGOrderItem items = null;
            // The collection is indexed from 1, so items[1] and items[2] are the two inserted
            // rows.
            Assert.True(order.GetAllOrderItems(ref items));
            Assert.Equal(2, items.Count);
            Assert.Equal("45", items[1].OrderItemID.Value);
            Assert.Equal("0", items[1].MainOrderItemID.Value);
            Assert.Equal(3, items[1].Quantity);
            Assert.Equal(52.5, items[1].TicketPrice.Value);
            Assert.True(items[1].IsDepotTicket.Value);
            Assert.Equal("45", items[2].MainOrderItemID.Value);

            // Once taken into the accounts the order leaves the queue.
            order.AccountingDate.Value = DateTime.Today;
            // The queue query matches only a null accounting date, so once Update stores today's
            // date the order drops out.
            Assert.True(order.Update(false));
            Assert.Empty(WaitingOrders());
        }

        private static string[] WaitingOrders()
        {
            GBString company = new GBString("T19");
            GBDate zeroDateNull = new GBDate();
            zeroDateNull.SetDateNull();
            // VBtoSQLEgal must supply the comparison as well as the value, since only the column
            // name precedes it. The null date is rendered for GGDta.BaseType so the equality
            // matches how that database stores it.
            string szQuery = "SELECT InternalRef FROM [Order], OrderAttribute ";
            szQuery += " WHERE OrderAttribute.Order_InternalRef = [Order].InternalRef AND OrderAttribute.AKey = 'WAITING_QUEUE'";
            szQuery += " AND AccountingDate=" + zeroDateNull.DateVBtoSQL(GGDta.BaseType);
            szQuery += " AND Contract_CompanyCode" + company.VBtoSQLEgal();
            szQuery += " ORDER BY Partner_CompanyCode,Partner_Code,Contract_Code,InsertDate";
            GMDBResultSet rs = null;
            Assert.True(GGDta.ExecuteQueryWithResultNoNbr(ref szQuery, ref rs), new GBGlobal().GB.Error.ToString());
            System.Collections.Generic.List<string> refs = new System.Collections.Generic.List<string>();
            // InternalRef is collected from each row until EOF, so an empty queue gives an empty
            // array.
            while (!rs.EOF)
            {
                refs.Add(GBString.ConvertFromSQL(rs.get_rdoColumns("InternalRef").Value));
                rs.MoveNext();
            }
            return refs.ToArray();
        }
    }
}
