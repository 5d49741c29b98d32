/*
 * Defines one set of numeric error codes, and every member carries an explicit integer, so its
 * number does not depend on where it sits in the list. The values fall into bands. Zero stands
 * alone. There are bands starting near 1000, 2000, 3000, 4000 and 5000, then bands at 6000 through
 * 16000, and a final band around 100000 in which the DTA- and DCM-prefixed names are interleaved.
 * Numbers rise within each list but leave gaps. No two members share a number. The type holds no
 * behavior: a member converts to its integer by cast, and an integer cast back yields the member
 * with that value.
 */
namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// The underlying type is the default int. The largest value, 100117, needs it: with a short or
    /// ushort base, constants such as 100000 would fail to compile. No value is negative.
    /// </summary>
    public enum ServiceErrorCode
    {
        /// <summary>
        /// Zero is the default of the enum. default(ServiceErrorCode), an unassigned field of this
        /// type and each element of a new array all read as Service_GeneralError, so an unset code
        /// cannot be told apart from this member by value alone.
        /// </summary>
        Service_GeneralError = 0,

        /// <summary>
        /// In C#, a member written without an initializer takes the previous member's value plus
        /// one. For example, a member added without a value after DTA_CatalogNotFoundForContractor
        /// = 1010 would get 1011, the same number as DTA_OrderNotFound. C# accepts duplicate values
        /// without error, and ToString or Enum.GetName on 1011 could then return either name.
        /// Giving each new member an explicit number that no other member uses keeps the values
        /// unique.
        /// </summary>
        DTA_OtherError = 1000,

        DTA_CatalogInactive = 1001,
        DTA_CatalogNotAssignedToSalesChannel = 1002,
        DTA_CatalogIdMissing = 1003,
        DTA_ClientIsNoCatalog = 1004,
        DTA_ClientIdsMissing = 1005,
        DTA_ContractorNotFound = 1006,
        DTA_ContractorIdMissing = 1007,
        DTA_CatalogNotAssignedToSalesChannelAndContractor = 1008,
        DTA_CatalogNotFound = 1009,
        DTA_CatalogNotFoundForContractor = 1010,

        /// <summary>
        /// DTA_OrderNotFound (1011) and DTA_OrderNotFound2 (1038) are separate values, so a
        /// comparison against one never matches the other.
        /// </summary>
        DTA_OrderNotFound = 1011,
        DTA_OrderItemNotFound = 1012,

        DTA_ContractorSystemInactive = 1013,

        /// <summary>
        /// Three distinct members exist for a missing price category id:
        /// DTA_PriceCategoryIdMissingInvalidID (1014), DTA_PriceCategoryIdMissing (2108) and
        /// DTA_PriceCategoryIdMissingOrder (4006). Code that checks for one of them does not catch
        /// the other two.
        /// </summary>
        DTA_PriceCategoryIdMissingInvalidID = 1014,
        DTA_PriceCategoryNotFound = 1015,

        DTA_ProductNotFound = 1016,
        /// <summary>
        /// DTA_ProductIdMissingInvalidID (1017) and DTA_ProductIdMissing (2110) are likewise two
        /// numbers, one in the 1000 band and one in the 2000 band.
        /// </summary>
        DTA_ProductIdMissingInvalidID = 1017,

        DTA_ContractorNotFoundInvisible = 1018,

        DTA_ContractorNotFoundForCatalog = 1019,

        DTA_ConsumerCategoryNotFound = 1020,

        DTA_PriceCategoryInvalid = 1021,

        DTA_PrintMaskNotFound = 1022,
        DTA_PrintMaskIdMissingInvalidID = 1023,

        DTA_LocationDescriptorIdMissing = 1024,
        DTA_LocationDescriptorNotFound = 1025,

        DTA_AddressIdMissing = 1026,
        DTA_AddressNotFound = 1027,

        DTA_AttributeTypeIdMissingInvalidID = 1028,
        DTA_AttributeTypeNotFound = 1029,

        DTA_ConsumerCategoryIdMissing = 1030,

        DTA_IdentificationIdMissing = 1031,
        DTA_IdentificationWithIdNotFound = 1032,

        /// <summary>
        /// DTA_ChiptypeNotFound and DTA_ChiptypeNotSupported use the spelling "Chiptype", while the
        /// 2000 band uses "ChipType" (2004 to 2006). They are unrelated members with their own
        /// numbers.
        /// </summary>
        DTA_ChiptypeNotFound = 1033,
        DTA_ChiptypeNotSupported = 1034,

        DTA_ContactNotFound = 1035,
        DTA_ContactIdMissing = 1036,

        DTA_B2BContactNotFound = 1037,

        DTA_OrderNotFound2 = 1038,
        DTA_OrderIdMissingInvalidID = 1039,
        DTA_ConfirmationNumberIllegal = 1040,
        DTA_TicketItemNotFound = 1041,

        DTA_PermissionIdNotFound = 1042,
        DTA_PermissionIdMissing = 1043,

        DTA_LuhnNumberIllegal = 1044,
        DTA_TicketProductExpected = 1045,
        DTA_ProductNotFoundAdditionalItems = 1046,
        DTA_ProductNotFoundPackageItems = 1047,
        DTA_DepotTicketProductExpected = 1048,
        DTA_OrderItemConsumerCategoryNotFound = 1049,
        DTA_OrderItemPriceCategoryNotFound = 1050,
        DTA_OrderItemProductNotFound = 1051,
        DTA_SupportedCurrenciesNotDefined = 1052,
        DTA_CurrencyMissing = 1053,
        DTA_QuantityInvalid = 1054,
        DTA_ReservedOrderItemInsert = 1055,
        DTA_IdentificationInvalid = 1056,
        DTA_IdentificationTypeNotFound = 1057,
        /// <summary>
        /// The spelling "Permision" here and "Permission" in DTA_PermissionSerialNumberNotFound
        /// (1130) give two separate members, 1059 and 1130. A text search for one spelling misses
        /// the other.
        /// </summary>
        DTA_PermisionSerialNumberOrIdMissing = 1058,
        DTA_PermisionSerialNumberNotFound = 1059,
        DTA_OposDeviceNotFound = 1060,
        /// <summary>
        /// DTA_OposDeviceInactiveInvalidID is 1061, and DTA_OposDeviceInactive is 3001 in the 3000
        /// band. The similar names refer to different values.
        /// </summary>
        DTA_OposDeviceInactiveInvalidID = 1061,
        DTA_OposDeviceNotAssignedToSalesChannel = 1062,

        DTA_DynamicPricingRuleNotFound = 1063,

        DTA_PermissionIdNotUnique = 1064,

        DTA_ProductMapNotFound = 1065,

        DTA_AttributeNotFound = 1066,

        DTA_ImageNotFound = 1067,
        DTA_BinaryNotFound = 1068,

        DTA_ContractorRoundingNotFound = 1069,

        DTA_ProductCategoryNotFound = 1070,
        DTA_TaxRateNotFound = 1071,
        DTA_TicketMediaNotFound = 1072,
        DTA_TimePeriodNotFound = 1073,
        DTA_ValidityCategoryNotFound = 1074,

        DTA_ProductNotUnique = 1075,
        DTA_PrintMaskNotUnique = 1076,
        DTA_PriceCategoryNotUnique = 1077,
        DTA_ConsumerCategoryNotUnique = 1078,
        DTA_AttributeTypeNotUnique = 1079,
        DTA_AttributeNotUnique = 1080,
        DTA_ValidityCategoryNotUnique = 1081,
        DTA_TimePeriodNotUnique = 1082,
        DTA_TicketMediaNotUnique = 1083,
        DTA_TaxRateNotUnique = 1084,
        DTA_ProductCategoryNotUnique = 1085,

        DTA_PermissionTemplateNotFound = 1086,

        DTA_IdentificationNotAssignedToContact = 1087,

        DTA_DuplicateExternalId = 1088,

        DTA_AttributeMapNotUnique = 1089,

        DTA_CalculationSettingNotUnique = 1090,

        DTA_ReservedTicketItemInsert = 1091,

        DTA_PluginNotFound = 1092,

        DTA_SalesChannelNotFound = 1093,

        DTA_DestinationNotFound = 1094,
        DTA_DestinationCatalogNotFound = 1095,

        DTA_IdentificationIssuerNotFound = 1096,

        DTA_UserNotFound = 1097,
        DTA_ClientNotFound = 1098,
        DTA_TimerNotFound = 1099,
        DTA_OrganizationNotFound = 1100,

        DTA_CatalogAssignmentToSalesChannelNotUnique = 1101,

        DTA_NoActiveCatalogFound = 1102,
	    DTA_CatalogNotOwnedByWorkingClient = 1103,
	    DTA_CatalogNotOwnedByContractor = 1104,

        DTA_B2CContactNotFound = 1105,

        DTA_PointOfSaleNotFound = 1106,
        DTA_ClientGroupTypeNotFound = 1107,
        DTA_NotificationNotFound = 1108,
        DTA_DataCarrierOrIdentificationMissing = 1109,
        DTA_PropertyMissingForPermissionTemplate = 1110,

        /// <summary>
        /// 1111 to 1113 close a contiguous run from 1000. Numbers 1114 through 1128 carry no
        /// member, and the band resumes at 1129.
        /// </summary>
        DTA_PriceListNotFound = 1111,
        DTA_MoreThanOnePriceListFound = 1112,
        DTA_ProductDefinitionNotUnique = 1113,

        /// <summary>
        /// The number is exactly 1000 below DTA_DestinationNotAllowed (2129). The two are still
        /// distinct values, and neither converts to the other.
        /// </summary>
        DTA_DestinationNotAllowedInvalidID = 1129,

        DTA_PermissionSerialNumberNotFound = 1130,
        
        /// <summary>
        /// 1131 to 1133 form a run. The members at 1132 and 1133 differ in name only by a trailing
        /// 2.
        /// </summary>
        DTA_SubCatalogsNotSupported = 1131,
        DTA_OperationDoesNotSupportSubCatalogs = 1132,
        DTA_OperationDoesNotSupportSubCatalogs2 = 1133,

        DTA_IdentificationExternalIdNotUnique = 1134,

        DTA_RuleIdNotFound = 1135,

        DTA_MetricDescriptorNotFound = 1136,

        DTA_PermissionWithoutSerialNumber = 1137,

        DTA_ValidationCodeNotUnique = 1138,

        DTA_DynamicPricingParamNotFound = 1139,

        DTA_ProductGroupNotFound = 1140,
        /// <summary>
        /// DTA_OriginalOrderItemNotFoundForCatalog (1141) sits in the 1000 band, and
        /// DTA_OriginalOrderItemIdMissing (2202) sits in the 2000 band.
        /// </summary>
        DTA_OriginalOrderItemNotFoundForCatalog = 1141,
        DTA_ProductNotFoundProductGroups = 1142,

        DTA_ContractDefinitionNotFound = 1143,
        DTA_ProductIdentifierNotFound = 1144,
        DTA_ContractNotFound = 1145,
        DTA_ContractProductReservationNotFound = 1146,
        DTA_SeasonNotDefined = 1147,
        DTA_ContractIdMissing = 1148,
        DTA_ContractDefinitionInactive = 1149,


        #region ServiceErrorCode for Validation
        /// <summary>
        /// A #region directive only groups lines for the editor. It has no effect on any value or
        /// on the compiled enum, so moving a member into or out of this region changes nothing at
        /// run time. The region spans 2001 to 2205.
        /// </summary>
        DTA_PropertyLengthExceeded = 2001,

        DTA_PropertyNull = 2002,

        /// <summary>
        /// DTA_ContractorIdMissingInvalidID (2003) is separate from DTA_ContractorIdMissing (1007)
        /// in the 1000 band.
        /// </summary>
        DTA_ContractorIdMissingInvalidID = 2003,

        DTA_ChipTypeIdMissing = 2004,
        DTA_ChipTypeInvalid = 2005,
        DTA_ChipTypeNotSupportedByContractor = 2006,

        DTA_LuhnNumberInvalid = 2007,
        DTA_AttributeEnumerationItemIncompatible = 2008,
        DTA_AttributeValueIncompatibel = 2009,

        DTA_OrderIdMissing = 2010,

        DTA_IdentificationAlreadyAssignedToOtherContact = 2011,

        /// <summary>
        /// 2012 and 2013 carry no member. Casting such a number to this type still succeeds.
        /// Enum.IsDefined returns false for it, and ToString yields the digits, for example "2012".
        /// </summary>
        DTA_IdentificationClassNotSupported = 2014,

        DTA_IdentificationMissing = 2015,

        /// <summary>
        /// DTA_IdentificationTypeNotFoundFieldValidation (2016) is separate from
        /// DTA_IdentificationTypeNotFound (1057).
        /// </summary>
        DTA_IdentificationTypeNotFoundFieldValidation = 2016,

        DTA_IdentificationNotFound = 2017,

        DTA_LuhnNumberMissing = 2018,

        /// <summary>
        /// 2019 is skipped, and 2028 is skipped just before 2029.
        /// </summary>
        DTA_IdentificationSerialnumberMissing = 2020,

        DTA_IdentificationStateNotAllowedForCreatePermission = 2021,

        DTA_AttributeValueTypeInvalid = 2022,

        DTA_IdentificationTypeNotSupportedByContractor = 2023,
        DTA_IdentificationBlocked = 2024,
        DTA_IdentificationDeleted = 2025,
        DTA_IdentificationNoLifeCycleInfo = 2026,
        DTA_IdentificationNotBlocked = 2027,

        DTA_IdentificationSetContainsPrimaryIdentification = 2029,

        /// <summary>
        /// 2030 to 2038 are contiguous. 2039 carries no member, and the next run starts at 2040.
        /// </summary>
        DTA_OrderStatusNotAllowedForCancellation = 2030,
        DTA_OrderTypeNotAllowedForCancellation = 2031,
        DTA_OrderStatusNotAllowedForCommit = 2032,
        DTA_OrderTypeNotAllowedForCommit = 2033,
        DTA_OrderExceptionCommitNotAlowedForProducedTicket = 2034,
        DTA_CreatePermissionNotAllowedForNonReservedOrderItem = 2035,
        DTA_CreatePermissionNotAllowedForProducedTickets = 2036,
        DTA_CancelationQuantityMustBeGreaterZero = 2037,
        DTA_CancelationPriceIllegal = 2038,


        DTA_OrderItemValidationMissingQuantity = 2040,
        DTA_OrderItemValidationTicketItemQuantity = 2041,
        DTA_OrderItemValidationMissingPrice = 2042,
        DTA_OrderItemValidationMissingProduct = 2043,
        DTA_OrderItemValidationPriceFormat = 2044,
        DTA_OrderItemValidationCurrency = 2045,
        DTA_OrderItemValidationMissingPriceInPackageSubItem = 2046,
        DTA_OrderItemValidationUnitPriceMissing = 2047,
        DTA_OrderPriceFormat = 2048,
        DTA_OrderPriceMissing = 2049,

        /// <summary>
        /// 2050 and 2051 are not assigned. Numbering resumes at 2052.
        /// </summary>
        DTA_TicketItemListIllegal = 2052,

        DTA_OrderReservationInconsistentState = 2053,

        DTA_OrderDateMissing = 2054,

        /// <summary>
        /// Several numbers in this run are not assigned: 2056, 2058 to 2060, 2062 and 2067. The
        /// listed members keep their explicit values regardless.
        /// </summary>
        DTA_OrderReservationUpdateBillingContactNotAllowed = 2055,
        DTA_OrderReservationUpdateCancelationQuantityNotAllowed = 2057,
        DTA_OrderReservationUpdateConfirmationNumberNotAllowed = 2061,
        DTA_OrderReservationUpdateConsumerCategoryNotAllowed = 2063,
        DTA_OrderReservationUpdateDiscountNotAllowed = 2064,
        DTA_OrderReservationUpdateOrderItemNumberError = 2065,
        DTA_OrderReservationUpdateOrderDateError = 2066,

        DTA_OrderReservationOrderStatusError = 2068,
        DTA_OrderReservationOrderPriceError = 2069,

        /// <summary>
        /// This run holds 2074 to 2077 and then jumps to 2081. 2070 to 2073 and 2078 to 2080 are
        /// not assigned.
        /// </summary>
        DTA_OrderItemReservationUpdateOriginalOrderItemError = 2074,
        DTA_OrderItemReservationUpdatePriceCategoryError = 2075,
        DTA_OrderItemReservationUpdateProductError = 2076,
        DTA_OrderItemReservationUpdateQuantityError = 2077,
        DTA_OrderItemReservationUpdateUnitPriceError = 2081,

        DTA_PermissionTemplateMissingAttribute = 2082,
        DTA_PermissionTemplateMissingAttributeValue = 2083,
        DTA_PermissionTemplateMissingConsumerCategory = 2084,
        DTA_PermissionTemplateMissingPriceCategory = 2085,
        DTA_PermissionTemplateMissingTicketValidFromDate = 2086,

        DTA_AddressMissing = 2087,

        DTA_ReportFormatError = 2088,

        /// <summary>
        /// 2089 is not assigned, between DTA_ReportFormatError (2088) and this member (2090).
        /// </summary>
        DTA_StartEndDateMissing = 2090,

        DTA_OrderItemValidationNotATicketProduct = 2091,

        DTA_ValidityDateMissing = 2092,

        DTA_OrderItemReservationUpdateOrderTypeError = 2093,
        DTA_DataCarrierNumberMissing = 2094,
        DTA_DataCarrierNumberInvalid = 2095,


        /// <summary>
        /// From 2096 the validation band is contiguous through 2177.
        /// </summary>
        DTA_TicketItemIdMissing = 2096,
        DTA_IdentificationValidationError = 2097,

        DTA_OrderAuthenticatedClientMismatch = 2098,

        DTA_OrderCatalogClientMismatch = 2099,
        DTA_OrderValidityDateMismatch = 2100,
        DTA_OrderBWDCMismatch = 2101,
        DTA_OrderDepotFlagMismatch = 2102,

        DTA_TicketItemContactMissing = 2103,

        DTA_PermissionIdInvalidForReservedOrder = 2104,

        /// <summary>
        /// The id-missing members from 2105 to 2115 often have a "not found" or "InvalidID"
        /// counterpart in the 1000 band. For example, DTA_AttributeTypeIdMissing is 2105 while
        /// DTA_AttributeTypeIdMissingInvalidID is 1028.
        /// </summary>
        DTA_AttributeTypeIdMissing = 2105,
        DTA_DateComparisonValidationError = 2106,
        DTA_CurrencyInconsistenceError = 2107,
        DTA_PriceCategoryIdMissing = 2108,
        DTA_PrintMaskIdMissing = 2109,
        DTA_ProductIdMissing = 2110,

        DTA_ProductCategoryIdMissing = 2111,
        DTA_TaxRateIdMissing = 2112,
        DTA_TicketMediaIdMissing = 2113,
        DTA_TimePeriodIdMissing = 2114,
        DTA_ValidityCategoryIdMissing = 2115,

        DTA_ProductTypeNotAllowed = 2116,

        DTA_IdentificationMismatch = 2117,

        DTA_AdditionalProductMapQuantityInvalid = 2118,

        DTA_PackageProductMinItemQuantityInvalid = 2119,

        DTA_PackageItemMinQuantityInvalid = 2120,
        /// <summary>
        /// DTA_PackageItemQuantityInvalid (2121) and DTA_PackageItemQuantityInvalidOrder (4023) are
        /// two values.
        /// </summary>
        DTA_PackageItemQuantityInvalid = 2121,

        /// <summary>
        /// Three near names exist: DTA_AttributeEnumerationItemIncompatible (2008), this member
        /// (2122) and DTA_AttributeTypeEnumerationItemInvalid (2133). Each is its own value.
        /// </summary>
        DTA_AttributeTypeEnumerationItemIncompatible = 2122,

        DTA_ConsumerCategoryMinimumAgeInvalid = 2123,

        DTA_TaxRatePercentageInvalid = 2124,

        DTA_ValidityCategoryTypeDurationChangeNotAllowed = 2125,

        DTA_InactiveReferencesFound = 2126,
        DTA_OrderItemIdMissing = 2127,

        DTA_OrderReservationUpdateTicketItemNumberError = 2128,

        /// <summary>
        /// DTA_DestinationNotAllowed is 2129, exactly 1000 above DTA_DestinationNotAllowedInvalidID
        /// (1129).
        /// </summary>
        DTA_DestinationNotAllowed = 2129,
        DTA_AttributeValueInvalid = 2130,
        DTA_MerchandizeProductVariablePriceInvalid = 2131,
        DTA_MerchandizeProductIssueQuantityInvalid = 2132,
        DTA_AttributeTypeEnumerationItemInvalid = 2133,

        DTA_AttributeIdMissing = 2134,

        DTA_OrderCommitOrderNotAllowedForDeliveredTicket = 2135,
        DTA_AttributeKeyMissing = 2136,
        DTA_CancelationDateMissing = 2137,
        DTA_TimePeriodStartEndDateInvalid = 2138,
        /// <summary>
        /// The FieldValidation members here (2139, 2140) are separate from
        /// DTA_ConsumerCategoryNotDefinedInProduct (4010) and DTA_PriceCategoryNotDefinedInProduct
        /// (4011).
        /// </summary>
        DTA_ConsumerCategoryNotDefinedInProductFieldValidation = 2139,
        DTA_PriceCategoryNotDefinedInProductFieldValidation = 2140,
        DTA_OrderPermissionBlocked = 2141,
        DTA_OrderPermissionTooManyIdentifications = 2142,
        DTA_TicketItemTooManyIdentifications = 2143,

        //Authentication
        DTA_VersionNumberMissing = 2144,
        /// <summary>
        /// The run continues contiguously from 2144 through 2177.
        /// </summary>
        DTA_PasswordError = 2145,
        DTA_InvalidUserRoleForClient = 2146,
        DTA_InvalidTimezoneID = 2147,
        DTA_UniqueFieldValidationError = 2148,
        DTA_CatalogPropertiesMissingCredentials = 2149,
	    DTA_QuantityUnitInvalid = 2150,
	    DTA_PriceListItemTimePeriodIntersect = 2151,
	    DTA_PropertyNotChangeable = 2152,
	    DTA_PropertyInvalidCharacter = 2153,
	    DTA_TicketValidityCategoryChangeNotAllowed = 2154,
	    DTA_AttributeTypeNotAllowedForCatalog = 2155,
        DTA_ContractsMissing = 2156,
        DTA_PointOfSaleNameNotFoundForClient = 2157,
        DTA_ContractorPosMapInvalidForClient = 2158,
        DTA_UserNameNotUniqueForClient = 2159,
        DTA_ImageTypeToFileFormatMismatch = 2160,
        DTA_DestinationCatalogsNotSupported = 2161,
        DTA_CatalogsOfSmallContractorsNotSupported = 2162,
        DTA_ContractorMapNotUnique = 2163,
        DTA_PropertyValueNotPlausible = 2164,
        DTA_RangeExceededForPropertyValue = 2165,
        DTA_PriceListIdInvalid = 2166,
        DTA_InvalidTimePeriodForPriceListItem = 2167,
        DTA_ProductWithAccessPropertiesNotSupported = 2168,
        DTA_NoAccessPropertiesFound = 2169,
        DTA_InvalidTimePeriodForConsumerCategory = 2170,
        DTA_UpdateExternalIdToNullValueNotAllowed = 2171,
        DTA_InvalidValueForAge = 2172,
        DTA_InvalidCombinationOfWeekdays = 2173,
        DTA_ValidationForTariffPriceListFailed = 2174,
        DTA_NoSalesPropertiesFoundForPriceCalculationRule = 2175,
        DTA_InvalidPriceCalculationRuleId = 2176,
        DTA_InvalidDecimalItemValue = 2177,

        /// <summary>
        /// 2178 is not assigned, so this member is the only one between 2177 and 2185.
        /// </summary>
        DTA_OrderRollbackError = 2179,

	    #region potential split for printed id card trigger
        /// <summary>
        /// This nested region holds only 2185 and 2187. 2180 to 2184 and 2186 are not assigned. As
        /// with the outer region, the directive does not affect values.
        /// </summary>
        DTA_TimeBasedContingentNotPossible = 2185,
        DTA_PermissionTemplateNotSupportingDepotCapability = 2187,
        #endregion

        /// <summary>
        /// From 2188 the numbers are contiguous through 2205, the last member of the validation
        /// region.
        /// </summary>
        DTA_PriceCalculationWithValidToDateForValueNotAllowed = 2188,
        DTA_ValidToDateAndValueDurationNotAllowedTogether = 2189,

        DTA_ValidationUnitPriceNotZeroError = 2190,

        DTA_ValidationProductUsedTwice = 2191,

        DTA_AtLeastOneIdentificationRequired = 2192,

        DTA_ValueNotIncludedInAllowedDataSet = 2193,

        DTA_OrderStatusNotAllowedForOperation = 2194,

        DTA_UnsupportedTimerInterval = 2195,

        DTA_ReserveItemNotSupportedForProduct = 2196,

        DTA_DynamicPricingParamNameNotAllowed = 2197,
        DTA_DynamicPricingRuleNameNotAllowed = 2198,

        DTA_DynamicPricingRuleInvalidCondition = 2199,

        DTA_ProductGroupIdMissing = 2200,

        DTA_ValidityCategoryValueUnitNotAllowedForProductGroupType = 2201,
        DTA_OriginalOrderItemIdMissing = 2202,
        DTA_ProductNotDefinedInCatalog = 2203,

        DTA_ContractDefinitionIdMissing = 2204,
        DTA_ContractStartDateMissing = 2205,

        #endregion



        /// <summary>
        /// The 3000 band runs 3001 to 3008 with 3002 not assigned. DTA_OposDeviceInactive here is
        /// not the same value as DTA_OposDeviceInactiveInvalidID (1061).
        /// </summary>
        DTA_OposDeviceInactive = 3001,
        DTA_OposDataCarrierNotFound = 3003,
        DTA_OposNotAssignedToSalesChannel = 3004,
        DTA_OposDeviceNumberMissing = 3005,
        DTA_OposLoginFailed = 3006,
        DTA_UnallowedOperation = 3007,
	    DTA_ClientRoleInvalid = 3008,

#region From old ServiceErrorCodeCheck classes...
        // From OrderValidation
        DTA_OrderItemContainsAdditionalProduct = 4001,

        /// <summary>
        /// The enclosing region covers 4001 through 5040. It changes no value.
        /// </summary>
        DTA_OrderDateOutsideValidityRange = 4002,
        DTA_OrderTotalPriceSumInvalid = 4003,

        DTA_ReservedOrderUpdateNotAllowed = 4004,

        /// <summary>
        /// The underscore in DTA_ConsumerCategoryIdMissing_Order is part of the name as written.
        /// The member differs from DTA_ConsumerCategoryIdMissing (1030), and its neighbor
        /// DTA_PriceCategoryIdMissingOrder has no underscore.
        /// </summary>
        DTA_ConsumerCategoryIdMissing_Order = 4005,
        DTA_PriceCategoryIdMissingOrder = 4006,

        DTA_ConsumerCategoryNotAllowed = 4007,
        DTA_PriceMapNotAllowed = 4008,
        DTA_PriceMapMissing = 4009,

        DTA_ConsumerCategoryNotDefinedInProduct = 4010,
        DTA_PriceCategoryNotDefinedInProduct = 4011,

        // From OrderOpos
        DTA_OposOrderPermissionIdRequired= 4012,

        // From OrderItemValidation
        DTA_DepotTicketNotAllowed = 4013,
        DTA_TicketOrderItemExpected = 4014,
        DTA_PackageOrderItemExpected = 4015,
        DTA_NoAdditionalProductsDefined = 4016,
        DTA_AdditionalProductsNotDefined = 4017,
        DTA_AdditionalProductsQuantityInvalid = 4018,
        DTA_AdditionalProductsMandatoryNotDefined = 4019,
        DTA_PackageProductNotDefined = 4020,
        DTA_PackageProductFixQuantityInvalid = 4021,
        DTA_PackageProductMinQuantityInvalid = 4022,
        DTA_PackageItemQuantityInvalidOrder = 4023,
        DTA_PackageProductExpected = 4024,
        DTA_PackageSubOrderItemNotFound    = 4025,
        DTA_OrderUpdateOrderStatusNotAllowed = 4026,
        DTA_OrderUpdatePermissionStatusNotAllowed = 4027,
	    /// <summary>
	    /// 4028 is not assigned. 4029 follows 4027 directly.
	    /// </summary>
	    DTA_PriceCategoryNotAllowed = 4029,
        DTA_PackageProductQuantityInvalid = 4030,
        DTA_OrderContainsNoRejectedItems = 4031,
        DTA_CreationOfManualCancelationOrderItemNotAllowed = 4032,
        DTA_ValueForPermissionIdCannotBeChanged = 4033,
        DTA_InvalidPendingTicketCreation = 4034,
        DTA_PendingOnlyAllowedForCodingContractor = 4035,
        DTA_UncodedPendingTicket = 4036,
        DTA_TicketAlreadyCoded = 4037,
        DTA_PermissionPluginCreatedNoSerial = 4038,
        DTA_UnreplacedCodedTicket = 4039,
        DTA_PendingReplacementTicketsMustBeCoded = 4040,

        /// <summary>
        /// After 4040 the numbers jump to 4104 and 4105. 4041 to 4103 carry no member.
        /// </summary>
        DTA_OrderReservationPermissionIdNotAllowed = 4104,
        DTA_OrderPermissionSerialNumberNotAllowed = 4105,

        /// <summary>
        /// The 5000 band leaves 5004, 5007, 5011, 5015 and 5018 unassigned. From 5019 it is
        /// contiguous to 5040.
        /// </summary>
        DTA_OrderCancelationNotAllowedForCancelation = 5001,
        DTA_OrderCancelationNotAllowedForCorrection = 5002,

        DTA_OrderCancelationItemAlreadyCanceled = 5003,

        DTA_OrderCancelationContractorNotReachable = 5005,
        DTA_OrderCancelationItemIsSubItem = 5006,
        DTA_OrderCancelationItemAlreadyConsumed = 5008,

        DTA_OrderCancelationCurrencyMismatch = 5009,

        DTA_OrderCancelationQuantity = 5010,

        DTA_OrderCancelationCancelTicketOrderItem = 5012,
        DTA_OrderCancelationTwiceTicketItem = 5013,
        DTA_OrderCancelationOrderItemNotPartOfOrder = 5014,

        DTA_OrderCancelationPackageError = 5016,
        DTA_OrderCancelationTicketItemNotPartOfOrderItem = 5017,

        DTA_OrderCancelationNotAlowedForReservation = 5019,
        DTA_OrderCancelationCancelOrderItemsError = 5020,

	    /// <summary>
	    /// 5021 to 5040 mostly come as cancelation and refund counterparts with different numbers.
	    /// For example, DTA_CancelationOfTicketItemNotAllowedAlreadyRefunded is 5025 while
	    /// DTA_RefundOfTicketItemNotAllowedAlreadyRefunded is 5038.
	    /// </summary>
	    DTA_CancelationOfAlreadyCanceledTicketItemNotAllowed = 5021,
	    DTA_CancelationOfManualCancelelationOrderNotAllowed = 5022,
	    DTA_CancelationOfRefundOrderNotAllowed = 5023,
	    DTA_CancelationOfAnyTicketItemNotAllowedAlreadyRefunded = 5024,
	    DTA_CancelationOfTicketItemNotAllowedAlreadyRefunded = 5025,
	    DTA_RefundOfCancelationOrderNotAllowed = 5026,
	    DTA_RefundOfCorrectionOrderNotAllowed = 5027,
	    DTA_RefundOfAnyTicketItemNotAllowedAlreadyCanceled = 5028,
	    DTA_RefundOfOrderSubItemNotAllowed = 5029,
	    DTA_DifferentRefundCurrencyError = 5030,
	    DTA_OrderItemNotPartOfOrderError = 5031,
	    DTA_NoRefundOrderItemIsPartOfPackage = 5032,
	    DTA_RefundOfReservationOrderNotAllowed = 5033,
	    DTA_RefundOfTicketItemNotAllowedAlreadyCanceled = 5034,
	    DTA_RefundOfManualCancelationOrderNotAllowed = 5035,
	    DTA_RefundOfRefundOrderNotAllowed = 5036,
	    DTA_RefundOfAnyTicketItemNotAllowedAlreadyRefunded = 5037,
	    DTA_RefundOfTicketItemNotAllowedAlreadyRefunded = 5038,
	    /// <summary>
	    /// The last two entries of this run form a pair. The canceled case is 5039 and the refunded
	    /// case is 5040.
	    /// </summary>
	    DTA_OrderItemWithAddOnTicketOrderItemCannotBeCanceled = 5039,
	    DTA_OrderItemWithAddOnTicketOrderItemCannotBeRefunded = 5040,
#endregion

        /// <summary>
        /// The 6000 band is contiguous from 6001 to 6008.
        /// </summary>
        DTA_CommunicationError = 6001,
        DTA_PermissionNotFoundCriteria = 6002,
        DTA_PermissionNotFound = 6003,
        DTA_PermissionPending = 6004,

        DTA_MethodNotSupported = 6005,
        DTA_PermissionIsPendingAndBlocked = 6006,

        DTA_BusinessExceptionOnRemoteAccessSystem = 6007,

        DTA_IdentificationNotFoundOnAccessSystem = 6008,

        /// <summary>
        /// The 7000 band holds three members, 7001 to 7003.
        /// </summary>
        DTA_CatalogContingentExceeded = 7001,
        DTA_ProductContingentExceeded = 7002,
        DTA_ContractProductReservationExceeded = 7003,

        /// <summary>
        /// The 8000 band is contiguous from 8001 to 8009.
        /// </summary>
        DTA_PermissionPluginPoolIdMissing = 8001,
        DTA_PermissionPluginProductForSerialnumberNotFound = 8002,
        DTA_PermissionPluginPoolIdValueError = 8003,
        DTA_PermissionPluginPoolIdMissingValue = 8004,
        DTA_PermissionPluginInternalError = 8005,
        DTA_PermissionPluginMissingPermissionSerialNumber = 8006,
        DTA_PermissionPluginUnsupportedIdentification = 8007,
        DTA_PermissionPluginSystemError = 8008,
        DTA_PluginReferencedByContractorError = 8009,

        /// <summary>
        /// The 9000 band is contiguous from 9001 to 9007.
        /// </summary>
        DTA_PriceCalculationDynamicPricingError = 9001,
        DTA_PriceCalculationMissingPlugin = 9002,
        DTA_PriceCalculationMissingField = 9003,
        DTA_PriceCalculationPluginInternalError = 9004,
        DTA_PriceCalculationGeneralError = 9005,
        DTA_PriceCalculationEntryTimeMissing = 9006,
        DTA_PriceCalculationAlreadyExited = 9007,

        /// <summary>
        /// The 10000 band has two members. 11001 below is the only member of the 11000 band.
        /// </summary>
        DTA_TooManyRowsFound = 10001,
        DTA_TooManyRowsFoundForSearchCriteria = 10002,

        DTA_StaleObjectError = 11001,

        /// <summary>
        /// The 12000 band runs 12001 to 12012. 12008 is not assigned.
        /// </summary>
        DTA_DatabaseConstraintViolationError = 12001,
        DTA_ChildRecordFoundError = 12002,
        DTA_ActiveReferencesFoundError = 12003,
        DTA_CyclicDepencyError = 12004,
        DTA_TypeChangeNotAllowed = 12005,
        DTA_ReadOnlyModificationError = 12006,
        DTA_DefaultLanguageMissing = 12007,
        DTA_InterCatalogReferencesFoundError = 12009,
        DTA_ContactGroupHierarchyCycleError = 12010,
        DTA_UniqueConstraintError = 12011,
        DTA_UniqueClientAssignmentRequired = 12012,

        /// <summary>
        /// This band starts at 13000 rather than at 13001, and the configuration band below starts
        /// at 14000. No member lies in the 15000 band.
        /// </summary>
        DTA_ServerError = 13000,
        DTA_ResourceBusyServerError = 13001,
        DTA_LoginContextError = 13002,
        DTA_IOError = 13003,
        DTA_ServerBusyCatalogUpdate = 13004,
        DTA_ProblemAccessingContactImageStorage = 13005,
        DTA_ContactTemporaryNotAvailable = 13006,

        DTA_ConfigurationError = 14000,

        DTA_SizeExceeded = 16001,

        /// <summary>
        /// From here the DTA members share the range 99999 to 100117 with the DCM members declared
        /// below, and the two lists interleave number by number. Together they fill 100000 to
        /// 100099 except 100067. For example, the DTA list goes from 100029 to 100031 because
        /// 100030 belongs to DCM_IdMissing. A new number in this range must be checked against both
        /// lists.
        /// </summary>
        DTA_PaymentItemsMissing = 100015,
        DTA_PaymentMissing = 100016,
        DTA_PaymentTypeMissing = 100017,
        DTA_PaymentTypeInvalid = 100018,
        DTA_DateMissing = 100019,
        DTA_DateInvalid = 100020,
        DTA_OpeningDateMissing = 100021,
        DTA_ClosingDateMissing = 100022,
        DTA_ValidationDateMissing = 100023,
        DTA_AccountingDateMissing = 100024,
        DTA_ContactMissing = 100025,
        DTA_ShiftStateInvalid = 100027,
        DTA_TransactionNumberMissing = 100028,
        DTA_TransactionNumberFormatError = 100029,
        DTA_OrderIdAlreadyAvailable = 100031,
        DTA_OrdersMissing = 100032,
        DTA_OrderIdsFormat = 100033,
        DTA_ShiftTypeNotValid = 100034,
        DTA_ContractorSystemInvalid = 100036,
        DTA_ShiftTransactionAmountsInconsistent = 100041,
        DTA_OpenShiftAvailable = 100043,
        DTA_CreditNoteTypeMissing = 100044,
        DTA_AmountInvalid = 100051,
        DTA_TicketIdMissing = 100056,
        DTA_FieldIsNotChangeable = 100065,
        DTA_MasterDataNotDeleteable = 100072,
        /// <summary>
        /// DTA_ContractorNotExisting (100073) is separate from DTA_ContractorNotFound (1006).
        /// </summary>
        DTA_ContractorNotExisting = 100073,
        DTA_TransactionNumberHistorization = 100074,
        DTA_TransactionNumberPreset = 100075,
        DTA_PaymentAmountNotZero = 100078,
        DTA_ContractorClientIdAlreadyExisting = 100079,
        DTA_ReceiptErrorNoPreviousReceiptFound = 100083,
        DTA_ReceiptErrorPreviousReceiptFound = 100084,

        /// <summary>
        /// 99999 is declared after 100084, so declaration order here is not numeric order.
        /// Enum.GetValues returns members sorted by value, placing DCM_OtherError before
        /// DTA_PaymentItemsMissing (100015), while Enum.GetNames follows the same value order.
        /// </summary>
        DCM_OtherError = 99999,
        /// <summary>
        /// Three general codes exist with different numbers: Service_GeneralError (0),
        /// DTA_OtherError (1000) and this member (100000). A check against one does not cover the
        /// others.
        /// </summary>
        DCM_GeneralError = 100000,
        DCM_TenantMissing = 100001,
        DCM_ObjectWithGivenIdNotFound = 100002,
        DCM_ExternalIdMissing = 100003,
        DCM_ShortNameMissing = 100004,
        DCM_NameMissing = 100005,
        DCM_UriMissing = 100006,
        DCM_UserNameMissing = 100007,
        DCM_PasswordMissing = 100008,
        DCM_VersionMissing = 100009,
        DCM_LocalizedTextTextMissing = 100010,
        DCM_LocalizedTextLanguageCodeMissing = 100011,
        DCM_MoneyAmountMissing = 100012,
        DCM_MoneyCurrencyMissing = 100013,
        DCM_MoneyCurrencyInvalid = 100014,
        DCM_PointOfSaleMissing = 100026,
        DCM_IdMissing = 100030,
        DCM_UserIdMissing = 100035,
        DCM_JmsError = 100037,
        DCM_IdAndExtIdModificationError = 100038,
        DCM_IdMustNotBeSet = 100039,
        DCM_SalesChannelIdMustBeSet = 100040,
        DCM_LengthInvalid = 100042,
        DCM_ApmTypeMissing = 100045,
        DCM_UuidFormatError = 100046,
        DCM_CurrencyFormatError = 100047,
        DCM_RoundingFormatError = 100048,
        DCM_SearchCriteriaError = 100049,
        DCM_AccessDenied = 100050,
        DCM_MandatoryFieldMissing = 100052,
        DCM_PointOfSaleTypeMissing = 100053,
        DCM_ApmTypeInvalid = 100054,
        DCM_DuplicateObjectAvailable = 100055,
        DCM_PointOfSaleExisting = 100057,
        DCM_TenantAlreadyExisting = 100058,
        DCM_TenantNotFound = 100059,
	    DCM_DenominationNotFound = 100060,
	    DCM_DenominationNotUnique = 100061,
        DCM_ConfigDataLevelMissing = 100062,
        DCM_TenantNotDeleteable = 100063,
        DCM_CashContainerDefaultConfigInvalid = 100064,
        DCM_UserHasNotSufficientRights = 100066,
        DCM_ApmTypeNotUnique = 100068,
        DCM_ObjectIsMandatory = 100069,
        DCM_ApmConfigurationInvalid = 100070,
	    DCM_FieldPositiveInteger = 100071,
        DCM_InvalidGuidFormat = 100076,
        DCM_ApmMissing = 100077,
        DCM_DataNotModifiable = 100080,
        DCM_TraceLevelInvalid = 100081,
        DCM_TraceFileInvalid = 100082,
        DCM_DataInvalid = 100085,
        DCM_ValidationError = 100086,
        DCM_PasswordValidation = 100087,
        DCM_BusinessPackageValidationError = 100088,
        DCM_SalesChannelMissing = 100089,
        DCM_UserInUse = 100090,
        DCM_ManualCashConfigurationInvalid = 100091,
        DCM_TimeoutValueInvalid = 100092,
        DCM_BusinessPackageFailure = 100093,
        DCM_ServerConfigurationInvalid = 100094,
        DCM_KeyDetectorConfigurationInvalid = 100095,
        DCM_PointOfAccessExisting = 100096,
        DCM_DeviceTypeInvalid = 100097,
        DCM_DeviceExisting = 100098,
        DCM_DeviceNameInUse = 100099,
        /// <summary>
        /// 100100 to 100103 are not assigned. DCM numbering resumes here at 100104 and runs
        /// contiguously to the last member.
        /// </summary>
        DCM_DuplicateDate = 100104,
        DCM_InvalidSoftwareConfiguration = 100105,
        DCM_DeviceNotExisting = 100106,
        DCM_DataFormatError = 100107,
        DCM_ProfileMissing = 100108,
        DCM_InvalidProfileAssignment = 100109,
        DCM_UserTypesNotAssignable = 100110,
        DCM_TenantHierarchyUnauthorized = 100111,
        DCM_UserNotFound = 100112,
        DCM_SalesAgentDatePattern = 100113,
        DCM_ProfileTypeAlreadyAssignedToAssignee = 100114,
        DCM_DeviceNotProvisioniedInXmppServer = 100115,
        DCM_DeviceNotProvisioniedInMonitoringServer = 100116,
        /// <summary>
        /// 100117 is the largest value in the enum.
        /// </summary>
        DCM_DataNotOfCorrectTenantLevel = 100117,
    }
}
