/*
 * Maps payment types between the PaymentConfiguration enum and the service contract's
 * PaymentTypeEnum, in both directions, by member name rather than by numeric value. Each direction
 * is a switch over the same five cases: Cash, Electronic, Invoice, CreditNote and Custom. For
 * those five, a round trip returns the starting value. Any other value, such as an integer cast to
 * either enum, throws ArgumentOutOfRangeException instead of being passed through.
 */
using TorvoZo.Oss.PaymentConfiguration;


namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System;

    /// <summary>
    /// Helper class for converting between PaymentType in common and PaymentType in 
    /// service contracts
    /// </summary>
    internal sealed class PaymentTypeEnumHelper
    {

        /// <summary>
        /// Domain-to-contract direction. If either enum gains a member, this switch needs a new
        /// case, or that member will throw.
        /// </summary>
        internal static PaymentTypeEnum Convert(TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum type)
        {
            // Custom is never returned as a fallback, because every path either assigns a value in
            // a case or throws.
            PaymentTypeEnum notificationTypeEnum = PaymentTypeEnum.Custom;
            switch (type)
            {
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Cash:
                    {
                        notificationTypeEnum = PaymentTypeEnum.Cash;
                        break;
                    }
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Electronic:
                    {
                        notificationTypeEnum = PaymentTypeEnum.Electronic;
                        break;
                    }
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Invoice:
                    {
                        notificationTypeEnum = PaymentTypeEnum.Invoice;
                        break;
                    }
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.CreditNote:
                    {
                        notificationTypeEnum = PaymentTypeEnum.CreditNote;
                        break;
                    }
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Custom:
                    {
                        notificationTypeEnum = PaymentTypeEnum.Custom;
                        break;
                    }
                // Any value not listed above, for example an integer cast to the enum that matches
                // no case, throws here rather than defaulting to Custom.
                default:
                    {
                        throw new ArgumentOutOfRangeException(nameof(type));
                    }
            }
            return notificationTypeEnum;
        }

        /// <summary>
        /// Mirrors the method above, mapping contract values back to the domain enum with the same
        /// five cases.
        /// </summary>
        internal static TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum Convert(PaymentTypeEnum type)
        {
            TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Custom;
            switch (type)
            {
                case PaymentTypeEnum.Cash:
                    {
                        notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Cash;
                        break;
                    }
                case PaymentTypeEnum.Electronic:
                    {
                        notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Electronic;
                        break;
                    }
                case PaymentTypeEnum.Invoice:
                    {
                        notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Invoice;
                        break;
                    }
                case PaymentTypeEnum.CreditNote:
                    {
                        notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.CreditNote;
                        break;
                    }
                case PaymentTypeEnum.Custom:
                    {
                        notificationType = TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Custom;
                        break;
                    }
                // An undefined contract value also throws rather than being mapped to Custom.
                default:
                    {
                        throw new ArgumentOutOfRangeException(nameof(type));
                    }
            }
            return notificationType;
        }
    }
}
