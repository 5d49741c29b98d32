using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.UserRoleRights;
using Xunit;

namespace TorvoZo.Tests.UserRoleRights
{
    public class UserRolesTests
    {
        [Fact]
        public void RightsOfAUsersRoles()
        {
            var cashier = new Role("Cashier", new List<Right> { new Right("Sell", "POS_SELL", true), new Right("Refund", "POS_REFUND", false) });
            var supervisor = new Role("Supervisor", new List<Right> { new Right("Close shift", "POS_CLOSE_SHIFT", true) });
            var user = new UserRoles(Guid.NewGuid(), new List<Role> { cashier, supervisor }, true);

            var activeKeys = user.Roles.SelectMany(r => r.Rights).Where(r => r.Active).Select(r => r.Key).ToList();

            Assert.Equal(new[] { "POS_SELL", "POS_CLOSE_SHIFT" }, activeKeys);
        }
    }
}
