using System;


namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Values are numbered 0 to 37 without gaps, and a serialized value holds the number, so
    /// renumbering changes what stored data means. The three contact groups follow the same field
    /// order, so matching fields are 8 apart: OrderContactCity is 5, OrderItemContactCity is 13 and
    /// TicketItemContactCity is 21.
    /// </summary>
    [Serializable]
    public enum ETicketDefinitionFieldType
    {
        /// <summary>
        /// Order creation date.
        /// </summary>
        OrderDate = 0,

        /// <summary>
        /// Order Number
        /// </summary>
        OrderVoucherNumber = 1,

        /// <summary>
        /// Order (main) contact salutation.
        /// </summary>
        OrderContactSalutation = 2,

        /// <summary>
        /// Order (main) contact first name.
        /// </summary>
        OrderContactFirstName = 3,

        /// <summary>
        /// Order (main) contact family name.
        /// </summary>
        OrderContactLastName = 4,

        /// <summary>
        /// Order (main) contact city.
        /// </summary>
        OrderContactCity = 5,

        /// <summary>
        /// Order (main) contact date of birth.
        /// </summary>
        OrderContactDateOfBirth = 6,

        /// <summary>
        /// Order (main) contact gender.
        /// </summary>
        OrderContactGender = 7,

        /// <summary>
        /// Order (main) contact nationality.
        /// </summary>
        OrderContactNationality = 8,

        /// <summary>
        /// Order (main) contact zip code.
        /// </summary>
        OrderContactZipCode = 9,

        /// <summary>
        /// Order item contact salutation.
        /// </summary>
        OrderItemContactSalutation = 10,

        /// <summary>
        /// Order item contact first name.
        /// </summary>
        OrderItemContactFirstName = 11,

        /// <summary>
        /// Order item contact last name.
        /// </summary>
        OrderItemContactLastName = 12,

        /// <summary>
        /// Order item contact city.
        /// </summary>
        OrderItemContactCity = 13,

        /// <summary>
        /// Order item contact date of birth.
        /// </summary>
        OrderItemContactDateOfBirth = 14,

        /// <summary>
        /// Order item contact gender.
        /// </summary>
        OrderItemContactGender = 15,

        /// <summary>
        /// Order item contact nationality.
        /// </summary>
        OrderItemContactNationality = 16,

        /// <summary>
        /// Order item contact zip code.
        /// </summary>
        OrderItemContactZipCode = 17,

        /// <summary>
        /// Ticket item contact salutation. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactSalutation = 18,

        /// <summary>
        /// Ticket item contact first name. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactFirstName = 19,

        /// <summary>
        /// Ticket item contact last name. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactLastName = 20,

        /// <summary>
        /// Ticket intem contact city. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactCity = 21,

        /// <summary>
        /// Ticket item contact date of birth. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactDateOfBirth = 22,

        /// <summary>
        /// Ticket item contact gender. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactGender = 23,

        /// <summary>
        /// Ticket item contact nationality. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactNationality = 24,

        /// <summary>
        /// Ticket item contact zip code. The ticket item contact is the contact with which the ticket was bought.
        /// </summary>
        TicketItemContactZipCode = 25,

        /// <summary>
        /// Validity end date. Only available for validity tickets.
        /// </summary>
        TicketItemValidityEndDate = 26,

        /// <summary>
        /// Order item consumer category name.
        /// </summary>
        OrderItemConsumerCategoryName = 27,

        /// <summary>
        /// Order item consumer category external id.
        /// </summary>
        OrderItemConsumerCategoryExternalId = 28,

        /// <summary>
        /// Order item price category name.
        /// </summary>
        OrderItemPriceCategoryName = 29,

        /// <summary>
        /// Order item price category external id.
        /// </summary>
        OrderItemPriceCategoryExternalId = 30,

        /// <summary>
        /// Validity start date. Only available for validity tickets.
        /// </summary>
        OrderItemValidityStartDate = 31,

        /// <summary>
        /// Order item quantity. MUST only be added for multi-quantity purchases! Must NOT be added for single orders!
        /// </summary>
        OrderItemQuantity = 32,

        /// <summary>
        /// Order Item Identification Type.  This may be set if and only if 'IdentificationType' is set on the orderItem.
        /// Otherwise it will not be present in the request.
        /// </summary>
        OrderItemIdentificationType = 33,

        /// <summary>
        /// Permission serial number. Only available for permission tickets.
        /// </summary>
        PermissionSerialNumber = 34,

        /// <summary>
        /// Facility number (optional). Facility products may issue tickets with a concrete facility number.
        /// </summary>
        FacilityNumber = 35,

        /// <summary>
        /// Product name.
        /// </summary>
        ProductName = 36,

        /// <summary>
        /// Product external id.
        /// </summary>
        ProductExternalId = 37,

        // Per-item name and address fields the cash desk (029) checks.
        ItemFirstname = 38,
        ItemLastname = 39,
        ItemAddressCity = 40,
        ItemAddressCountry = 41,
        ItemAddressCountryOfResidence = 42,
        ItemAddressLine1 = 43,
        ItemAddressPostalCode = 44,
        ItemAddressState = 45,

        // The contact fields an e-ticket definition asks for (016's contact forms), for the order
        // contact, the order item's (_2) and the ticket item's (_3); those with a field above are
        // that field.
        AddressZip = OrderContactZipCode,
        AddressZip_2 = OrderItemContactZipCode,
        AddressZip_3 = TicketItemContactZipCode,
        B2CBirthdate = OrderContactDateOfBirth,
        B2CBirthdate_2 = OrderItemContactDateOfBirth,
        B2CBirthdate_3 = TicketItemContactDateOfBirth,
        B2CSalutation = OrderContactSalutation,
        B2CSalutation_2 = OrderItemContactSalutation,
        B2CSalutation_3 = TicketItemContactSalutation,
        AddressCountry = 46,
        AddressFirstLine = 47,
        AddressSecondLine = 48,
        B2CEmail = 49,
        B2CPhone1 = 50,
        AddressCountry_2 = 51,
        AddressFirstLine_2 = 52,
        AddressSecondLine_2 = 53,
        B2CEmail_2 = 54,
        B2CPhone1_2 = 55,
        AddressCountry_3 = 56,
        AddressFirstLine_3 = 57,
        AddressSecondLine_3 = 58,
        B2CEmail_3 = 59,
        B2CPhone1_3 = 60,

    }
    /// <summary>
    /// Different type of E-Ticket delivery.
    /// </summary>
    [Serializable]
    public enum ETicketDeliveryType
    {
        /// <summary>
        /// The campaign mail template is used.
        /// </summary>
        Email,

        /// <summary>
        /// A weblink is sent.
        /// </summary>
        Weblink,

        /// <summary>
        /// Nothing is sent.
        /// </summary>
        None,

    }
    /// <summary>
    /// Represents the status of the eTicket.
    /// </summary>
    [Serializable]
    public enum ETicketStatus
    {
        /// <summary>
        /// These members have no explicit values, so Pending is 0, Successful 1, Failed 2 and Retry
        /// 3. Pending is what a result from the parameterless constructor holds, and inserting a
        /// member shifts every later number.
        /// </summary>
        Pending,
        Successful,
        Failed,
        Retry
    }
}
