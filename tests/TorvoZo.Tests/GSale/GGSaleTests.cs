/*
 * Writes one GReaderLog through GGSale after GD and GGSale are initialised and connected. It then
 * reads the row back over a separate raw connection to check how each field was stored.
 */
using System;
using GBasic;
using GData;
using GSale;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GSale
{
    [Collection("G7")]
    public class GGSaleTests
    {
        private readonly G7Install _g7;

        public GGSaleTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void AReaderLogIsWrittenToTheSharedDatabase()
        {
            GMDB db = _g7.Connect("gsale");
            // A row from an earlier run is removed so the query below finds only this one.
            db.Execute("DELETE FROM ReaderLog WHERE CardNumber = @p0", "T19-KC-1");

            Assert.True(new GDGlobal().GD.Init(), new GBGlobal().GB.Error.ToString());
            GGSale gsl = new GSLGlobal().GSL;
            Assert.True(gsl.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(gsl.ConnectDB(), new GBGlobal().GB.Error.ToString());
            Assert.True(gsl.IsConnected);

            GReaderLog log = new GReaderLog();
            log.Reservation = true;
            log.CompanyCode = "T19";
            log.CashDeskCode = "999";
            log.ReadDate = new DateTime(2026, 12, 19, 9, 30, 0);
            log.CardNumber = "T19-KC-1";
            log.Depot = true;
            log.StartValidityDate.Value = new DateTime(2026, 12, 19);
            // A null end date is stored as GBDate.ZeroDate, as the last check shows.
            log.EndValidityDate.SetDateNull();
            Assert.True(log.AddNew(true), new GBGlobal().GB.Error.ToString());

            GMDBResultSet rs = db.Query("SELECT * FROM ReaderLog WHERE CardNumber = @p0", "T19-KC-1");
            Assert.False(rs.EOF);
            // Reservation true comes back as 1. Convert.ToInt32 accepts either a numeric or a
            // boolean column value.
            Assert.Equal(1, Convert.ToInt32(rs.get_rdoColumns("Reservation").Value));
            Assert.Equal(new DateTime(2026, 12, 19, 9, 30, 0), rs.get_rdoColumns("ReadDate").Value);
            Assert.Equal(GBDate.ZeroDate, rs.get_rdoColumns("EndValidityDate").Value);
            db.Disconnect();
        }
    }
}
