// Written new: the constructor of the payment configuration service's AuthenticationHeader and the
// conversions of its PaymentType, BankCardIssuer and Rounding to the domain types, which the facade
// PaymentConfigurationService and ExchangeRate.Convert call (same pattern as ExchangeRate.Convert).
namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System;
    using System.Collections.Generic;

    public partial class AuthenticationHeader
    {
        /// <summary>
        /// A parameterless constructor must be declared here, because adding one with arguments
        /// removes the implicit one, and XML serialization needs a parameterless constructor to
        /// create the header.
        /// </summary>
        public AuthenticationHeader()
        {
        }

        /// <summary>
        /// Copies the five values into the serialized properties unchanged, with no checks, so null
        /// values are stored as given.
        /// </summary>
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string correlationId)
        {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
            this.CorrelationId = correlationId;
        }
    }

    public partial class PaymentType
    {
        /// <summary>
        /// Builds the domain payment type: the proxy enum goes through
        /// PaymentTypeEnumHelper.Convert, names and flags go straight to the constructor, and Id
        /// and SortOrder are set afterwards.
        /// </summary>
        internal TorvoZo.Oss.PaymentConfiguration.PaymentType Convert()
        {
            var paymentType = new TorvoZo.Oss.PaymentConfiguration.PaymentType(
                PaymentTypeEnumHelper.Convert(this.Type),
                this.ShortName,
                this.LongName,
                this.DocumentCountRequired,
                this.Default,
                this.Active);
            // new Guid(string) throws when Id is null or not valid GUID text, so the whole
            // conversion fails rather than returning a partial object.
            paymentType.Id = new Guid(this.Id);
            paymentType.SortOrder = this.SortOrder;
            return paymentType;
        }
    }

    public partial class BankCardIssuer
    {
        internal TorvoZo.Oss.PaymentConfiguration.BankCardIssuer Convert()
        {
            var bankCardIssuer = new TorvoZo.Oss.PaymentConfiguration.BankCardIssuer(this.ShortName, this.LongName, this.Active);
            bankCardIssuer.Id = new Guid(this.Id);
            // When the optional synonym array is absent, the domain object's SynonymsForEpi keeps
            // its default. Otherwise it gets a copied list, so later edits don't touch the proxy
            // array.
            if (this.SynonymsForEpi != null)
            {
                bankCardIssuer.SynonymsForEpi = new List<string>(this.SynonymsForEpi);
            }
            bankCardIssuer.SortOrder = this.SortOrder;
            return bankCardIssuer;
        }
    }

    public partial class Rounding
    {
        internal TorvoZo.Oss.PaymentConfiguration.Rounding Convert()
        {
            // RoundingUnit passes through unchanged, and only the rule enum needs
            // RoundingRuleConverter.
            return new TorvoZo.Oss.PaymentConfiguration.Rounding(this.RoundingUnit, RoundingRuleConverter.Convert(this.RoundingRule));
        }
    }
}
