/*
 * Drives ContractRestService against the contract service of the shared back office: reading a
 * contract, creating one and finding it with its sellable products, and rejecting a wrong
 * password. Service builds and initializes a fresh client for each test with the given password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.ContractServices;
using TorvoZo.Oss.ContractServices.Proxy;
using TorvoZo.Oss.Contracts;
using Xunit;
using Contract = TorvoZo.Oss.Contracts.Contract;
using ContractSearchCriteria = TorvoZo.Oss.Contracts.ContractSearchCriteria;

namespace TorvoZo.Tests.ContractServices
{
    [Collection("BackOffice")]
    public class ContractRestServiceTests
    {
        private const string SeasonDefinition = "0f1e2d3c-4b5a-4697-8879-6a5b4c3d2e1f";
        private readonly Stubs.BackOffice.ContractService _backOffice;

        public ContractRestServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Contracts;
        }

        private ContractRestService Service(string password)
        {
            // Every test goes through this helper, so Initialize always runs before the first
            // request; only the password differs between tests.
            var service = new ContractRestService(_backOffice.Address, new ContractServiceAuthenticationData("RESORT", "WEB", "POS01", "cashier", password), 20000);
            service.Initialize();
            return service;
        }

        [Fact]
        public void GetContract_ConvertsTheContract()
        {
            Contract contract = Service("secret").GetContract("5c4d3e2f-1a0b-4c9d-8e7f-6a5b4c3d2e1f");

            Assert.Equal(SeasonDefinition, contract.ContractDefinitionId);
            Assert.Equal("8d1e2f3a-4b5c-4d6e-9f70-8a9b0c1d2e3f", contract.ContactId);
            Assert.Equal(new DateTime(2027, 4, 30), contract.EndDate);
        }

        [Fact]
        public void CreateContract_IsFoundForItsContactWithTheSellableProducts()
        {
            ContractRestService service = Service("secret");

            Contract created = service.CreateContract(new CreateContractData("a1b2c3d4-e5f6-4a7b-8c9d-0e1f2a3b4c5d", SeasonDefinition, new DateTime(2026, 12, 1)));
            var criteria = new ContractSearchCriteria();
            criteria.ContactIds.Add("a1b2c3d4-e5f6-4a7b-8c9d-0e1f2a3b4c5d");
            // The search is by contact only, so it finds exactly one contract only while no other
            // test gives that contact a contract in the shared back office.
            List<Contract> found = service.FindContracts(criteria);
            List<ContractSellableProduct> products = service.GetSellableProductsOfContract(created.Id);

            Assert.Equal(created.Id, Assert.Single(found).Id);
            // Single throws if no product or more than one has the category, so each lookup also
            // checks that the category appears once; ADULT has a daily limit and is invoiced,
            // CHILD has no limit at all.
            ContractSellableProduct adult = products.Single(p => p.ProductIdentifier.ConsumerCategoryId == "ADULT");
            Assert.Equal(ContractQuotaPeriod.Day, adult.MaxQuantity.Period);
            Assert.True(adult.Invoiced);
            Assert.Null(products.Single(p => p.ProductIdentifier.ConsumerCategoryId == "CHILD").MaxQuantity);
        }

        [Fact]
        public void WrongPassword_IsRejected()
        {
            var exception = Assert.Throws<ApiException>(() => Service("wrong").GetContract("5c4d3e2f-1a0b-4c9d-8e7f-6a5b4c3d2e1f"));

            Assert.Equal(401, exception.StatusCode);
        }
    }
}
