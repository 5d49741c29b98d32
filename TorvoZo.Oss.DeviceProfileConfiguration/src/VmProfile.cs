/*
 * Vending machine profile holding the sales channel, display and selection switches, enabled sales
 * functions, receipt options, and nested one-touch, multi-step, locker, keycard refund and parking
 * settings. Many switches have private setters and can only be supplied by the long constructor.
 * The short constructor leaves them false but creates empty nested settings. Catalogs are returned
 * sorted by SortOrder on every read, and HasMultipleCatalogsToBeShown counts the catalogs that are
 * not pickup-only.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class VmProfile : SalesDeviceProfile
    {
        /// <summary>
        /// Assigned only in the constructors.
        /// </summary>
        public Guid SalesChannelId
        {
            get;
            private set;
        }

        /// <summary>
        /// This flag and the other private-set flags below stay false unless the long constructor
        /// supplies them.
        /// </summary>
        public bool ShowCatalogNames
        {
            get;
            private set;
        }

        public bool ShowMultipleCatalogs
        {
            get;
            private set;
        }

        public bool ShowAllCatalogsInOneList
        {
            get;
            private set;
        }

        public bool ShowPriceCategories
        {
            get;
            private set;
        }

        public bool AllowPredating
        {
            get;
            private set;
        }

        public Time AutomaticPredatingStartTime
        {
            get;
            set;
        }

        public Time SellingForTodayEndTime
        {
            get;
            set;
        }

        public bool EnableTicketVending
        {
            get;
            set;
        }

        public bool EnableReload
        {
            get;
            set;
        }

        public bool EnablePickup
        {
            get;
            set;
        }

        public bool EnableKeycardRefund
        {
            get;
            set;
        }

        public bool EnableParking
        {
            get;
            set;
        }

        /// <summary>
        /// Property initializers like this false value and the receipt and reload-card defaults
        /// below run before either constructor body, so every profile starts with them.
        /// </summary>
        public bool? OpticalReWrite { get; set; } = false;

        public bool EnablePreCheckReload
        {
            get;
            set;
        }

        public bool ShowTermsAndConditions
        {
            get;
            private set;
        }

        public bool MandatoryAgreementTermsAndConditions
        {
            get;
            set;
        }

        public bool ShowPriceInfo
        {
            get;
            private set;
        }

        public bool PrintReceiptInTwoLanguages
        {
            get;
            set;
        }

        public bool SupportOfflineMode
        {
            get;
            set;
        }

        public LanguageCode? PrintReceiptSecondLanguage
        {
            get;
            set;
        }

        /// <summary>
        /// All five receipt settings default to UserCanSelectReceipt and can later be set to other
        /// values or to null.
        /// </summary>
        public ApmReceiptType? ReceiptTicketVending { get; set; } = ApmReceiptType.UserCanSelectReceipt;

        public ApmReceiptType? ReceiptReload { get; set; } = ApmReceiptType.UserCanSelectReceipt;

        public ApmReceiptType? ReceiptPickup { get; set; } = ApmReceiptType.UserCanSelectReceipt;

        public ApmReceiptType? ReceiptKeycardRefund { get; set; } = ApmReceiptType.UserCanSelectReceipt;

        public ApmReceiptType? ReceiptParking { get; set; } = ApmReceiptType.UserCanSelectReceipt;

        public OneTouchSettings OneTouchSettings
        {
            get;
            set;
        }

        public MultiStepSettings MultiStepSettings
        {
            get;
            set;
        }

        public LockerSettings LockerSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty KeycardRefundSettings, and the setter replaces null with a new empty
        /// instance, so the property never returns null. Such a default has an empty CatalogId.
        /// </summary>
        private KeycardRefundSettings _keycardRefundSettings = new KeycardRefundSettings();
        public KeycardRefundSettings KeycardRefundSettings
        {
            get
            {
                return this._keycardRefundSettings;
            }

            set
            {
                if (value != null)
                    this._keycardRefundSettings = value;
                else
                    this._keycardRefundSettings = new KeycardRefundSettings();
            }
        }

        /// <summary>
        /// Backing list of catalogs. HasMultipleCatalogsToBeShown reads it unsorted, and the
        /// Catalogs getter sorts it in place.
        /// </summary>
        private List<CatalogAlias> _catalogs = new List<CatalogAlias>();

        /// <summary>
        /// Every read sorts the stored list in place with SortCatalogs and returns that same list
        /// in ascending SortOrder, so items added through it are put in order on the next read.
        /// List.Sort is not stable, so catalogs with equal SortOrder have no fixed relative order.
        /// </summary>
        public List<CatalogAlias> Catalogs
        {
            get
            {
                this._catalogs.Sort(SortCatalogs);
                return this._catalogs;
            }
        }

        public bool ShortReceipt
        {
            get;
            private set;
        }

        public bool StartWithCatalogSelection
        {
            get;
            private set;
        }

        public bool FullScreenProductSelection
        {
            get;
            private set;
        }

        public bool NoEmptySpacesInProductSelection
        {
            get;
            private set;
        }

        public bool ShowDialogForAddOnProducts
        {
            get;
            private set;
        }

        public bool ShowOneTouchProductSelection
        {
            get;
            private set;
        }

        public bool ShowMultiStepProductSelection
        {
            get;
            private set;
        }

        public bool ShowOfflinePricePreviews
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to ReloadViaRfidPoint through the initializer, whichever constructor runs.
        /// </summary>
        public ApmReloadCardsType? ReloadCardsType
        {
            get;
            set;
        } = ApmReloadCardsType.ReloadViaRfidPoint;

        /// <summary>
        /// Both ticket box allowances start at zero and change only through their setters.
        /// </summary>
        public uint AllowedTicketsLeftBoxAfterShortage
        {
            get;
            set;
        }

        public uint AllowedTicketsRightBoxAfterShortage { get; set; }

        public ParkingSettings ParkingSettings { get; set; }

        public bool Safe2SkiCheckIn { get; set; }

        public bool AllowChildTicketCheck { get; set; }

        /// <summary>
        /// Creates empty one-touch, multi-step, locker and parking settings, so none of those four
        /// starts out null. All private-set flags stay false.
        /// </summary>
        public VmProfile(string name, Guid salesChannelId)
            : base(name)
        {
            this.SalesChannelId = salesChannelId;
            this.OneTouchSettings = new OneTouchSettings();
            this.MultiStepSettings = new MultiStepSettings();
            this.LockerSettings = new LockerSettings();
            this.ParkingSettings = new ParkingSettings();
        }

        /// <summary>
        /// Sets the sales channel and every display and sales flag, and takes OneTouchSettings as
        /// given, including null. It creates no multi-step, locker or parking settings, so those
        /// three stay null until they are assigned.
        /// </summary>
        public VmProfile(string name, Guid salesChannelId,
                          bool showCatalogNames,
                          bool showMultipleCatalogs,
                          bool showAllCatalogsInOneList,
                          bool showPriceCategories,
                          bool allowPredating,
                          bool enableTicketVending,
                          bool enableReload,
                          bool enablePickup,
                          bool enableKeycardRefund,
                          bool showTermsAndConditions,
                          bool showPriceInfo,
                          bool shortReceipt,
                          bool startWithCatalogSelection,
                          bool fullScreenProductSelection,
                          bool noEmptySpacesInProductSelection,
                          bool showDialogForAddOnProducts,
                          bool showOneTouchProductSelection,
                          bool showMultiStepProductSelection,
                          OneTouchSettings oneTouchSettings)
            : base(name)
        {
            this.SalesChannelId = salesChannelId;
            this.ShowCatalogNames = showCatalogNames;
            this.ShowMultipleCatalogs = showMultipleCatalogs;
            this.ShowAllCatalogsInOneList = showAllCatalogsInOneList;
            this.ShowPriceCategories = showPriceCategories;
            this.AllowPredating = allowPredating;
            this.EnableTicketVending = enableTicketVending;
            this.EnableReload = enableReload;
            this.EnablePickup = enablePickup;
            this.EnableKeycardRefund = enableKeycardRefund;
            this.ShowTermsAndConditions = showTermsAndConditions;
            this.ShowPriceInfo = showPriceInfo;
            this.ShortReceipt = shortReceipt;
            this.StartWithCatalogSelection = startWithCatalogSelection;
            this.FullScreenProductSelection = fullScreenProductSelection;
            this.NoEmptySpacesInProductSelection = noEmptySpacesInProductSelection;
            this.ShowDialogForAddOnProducts = showDialogForAddOnProducts;
            // Stores the caller's object itself, so later changes to it appear in this profile.
            this.OneTouchSettings = oneTouchSettings;
            this.ShowOneTouchProductSelection = showOneTouchProductSelection;
            this.ShowMultiStepProductSelection = showMultiStepProductSelection;
        }

        /// <summary>
        /// Counts catalogs whose PickupOnly is false. With three catalogs of which two are
        /// pickup-only, the count is 1 and the result is false; an empty list also gives false.
        /// </summary>
        public bool HasMultipleCatalogsToBeShown()
        {
            int cnt = 0;
            foreach (var catalog in _catalogs)
            {
                if (!catalog.PickupOnly)
                    cnt++;
            }
            return cnt > 1;
        }

        /// <summary>
        /// Orders in ascending SortOrder and returns 0 for equal values. Comparing SortOrder 5 with
        /// 2 returns 1, so the catalog with 2 comes first. Neither argument may be null, since both
        /// are dereferenced.
        /// </summary>
        private static int SortCatalogs(CatalogAlias catalogAlias, CatalogAlias catalogAlias2)
        {
            int returnValue = 0;

            if (catalogAlias.SortOrder < catalogAlias2.SortOrder)
                returnValue = -1;
            else
                if (catalogAlias.SortOrder > catalogAlias2.SortOrder)
                    returnValue = 1;

            return returnValue;
        }
    }
}
