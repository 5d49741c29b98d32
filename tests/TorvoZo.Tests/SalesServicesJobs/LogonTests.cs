/*
 * Logs on with the fixture's cashier credentials and with a wrong password, checking the result
 * and CurrentUser. Each fixture is built with its last argument false, and Logon is then called in
 * the test. The failed case shows that CurrentUser stays null, so no earlier logon happened.
 */
using System;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public class LogonTests
    {
        private readonly BackOfficeFixture _backOffice;

        public LogonTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void Logon_TheCashierOfTheBackOffice_IsTheCurrentUser()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice, SalesServiceManagerFixture.User, SalesServiceManagerFixture.Password, false))
            {
                LogonResult result = ssm.Manager.Logon(false);

                Assert.True(result.Successful);
                Assert.Equal("cashier", ssm.Manager.CurrentUser.Name);
                // The user id must match the back office's cashier record.
                Assert.Equal(new Guid("d1000000-0000-4000-8000-000000000001"), ssm.Manager.CurrentUser.Id);
            }
        }

        [Fact]
        public void Logon_WrongPassword_IsRefusedWithThePasswordError()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice, SalesServiceManagerFixture.User, "wrong", false))
            {
                LogonResult result = ssm.Manager.Logon(false);

                Assert.False(result.Successful);
                // A failed logon doesn't throw: the error is carried in result.Exception, a
                // SalesServiceManagerException with DTA_PasswordError as its code.
                Assert.Equal(SalesServiceErrorCode.DTA_PasswordError, Assert.IsType<SalesServiceManagerException>(result.Exception).ErrorCode);
                Assert.Null(ssm.Manager.CurrentUser);
            }
        }
    }
}
