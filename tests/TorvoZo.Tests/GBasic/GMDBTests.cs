/*
 * ToDialect turns a bracketed name into a double-quoted lower-case name, [Order] to "order", but
 * leaves the same text inside a quoted literal alone.
 */
using GBasic;
using Xunit;

namespace TorvoZo.Tests.GBasic
{
    public class GMDBTests
    {
        [Fact]
        public void BracketNamesBecomePostgreSqlNamesOutsideLiterals()
        {
            GMDB db = new GMDB("test");
            Assert.Equal("SELECT InternalRef FROM \"order\" WHERE AKey = '[Order]'", db.ToDialect("SELECT InternalRef FROM [Order] WHERE AKey = '[Order]'"));
        }
    }
}
