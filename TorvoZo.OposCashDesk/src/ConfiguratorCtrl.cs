/*
 * Drives a tabbed settings control for the cash desk client: Initialize copies an
 * OposClientSettings object, service URLs and device parameters from AvailableConfigParams into
 * the controls, and WriteValuesToConfig copies the edited values back. Each difference found while
 * writing back is OR-ed into a ChangesInfo value, and some differences set Restart, telling the
 * caller what reload the new settings need. The printer tab is rebuilt by a chain of Map methods
 * whenever the printer type selection changes. Key logon clients and tray configurations reach the
 * settings at once, while Windows printer options and receipt templates wait for
 * WriteValuesToConfig, which must also run before IsValid.
 */
using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.PaymentShiftGui;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.OposCashDesk.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    public partial class ConfiguratorCtrl : UserControl
    {
        #region definitions

        /// <summary>
        /// Each member is its own bit, so the write methods and click handlers combine them with
        /// |=: a changed printer port together with a changed tax number gives PrinterOnly |
        /// FiscalDeviceOnly, value 3. None (0) means no change was flagged. The value is read back
        /// through ChangesInfoX, and nothing in this class clears bits except an assignment through
        /// that property.
        /// </summary>
        [Flags]
        public enum ChangesInfo
        {
            None = 0,
            PrinterOnly = 1,
            FiscalDeviceOnly = 2,
            ConfigChangedRebootOfBusinessLogic = 4,
            AllowReceiptPrintingFromRecentTransactionList = 8,
        }

        /// <summary>
        /// Immutable row for comboBoxTracelevel: Tracelevel is the numeric level the engine
        /// reports, Text is the shown name and Description is carried along. Initialize binds the
        /// combo box with DisplayMember "Text" and ValueMember "Tracelevel", naming these
        /// properties by string, so renaming either one breaks the binding without a compile error.
        /// </summary>
        public class TracelevelInfo
        {
            private readonly int _tracelevel;
            private readonly string _text;
            private readonly string _description;

            public int Tracelevel
            {
                get { return _tracelevel; }
            }

            public string Text
            {
                get { return _text; }
            }

            public string Description
            {
                get { return _description; }
            }

            public TracelevelInfo(int tracelevel, string text, string description)
            {
                _tracelevel = tracelevel;
                _text = text;
                _description = description;
            }
        }

        #endregion

        #region fields

        /// <summary>
        /// Set to true by SetDefaultLangauge and back to false when a language is picked in the
        /// drop-down; when it is still true at save time, WriteValuesToConfig writes an empty
        /// culture and requests a restart, taking precedence over any picked language.
        /// </summary>
        private bool _resetCultureInfo;
        /// <summary>
        /// Accumulated change flags; bits are only ever added, by WriteValuesToConfig,
        /// WriteFiscalDeviceValuesToConfig, WriteWindowsPrinterSettingsToConfig and
        /// btnTrayConfig_Click, and only the ChangesInfoX setter can clear them.
        /// </summary>
        private ConfiguratorCtrl.ChangesInfo _changesInfo;

        /// <summary>
        /// Becomes true when multiple key logon, web service tracing or the culture changes in
        /// WriteValuesToConfig; this class never sets it back to false, so once set it stays true
        /// for the life of the control.
        /// </summary>
        private bool _restart;

        private bool _uriError;

        /// <summary>
        /// Set by WriteValuesToConfig when the user name parses as a data carrier number; IsValid
        /// shows the matching warning once and clears it.
        /// </summary>
        private bool _dcError;

        /// <summary>
        /// Trace level as loaded in Initialize, or -1 when the stored level is -1 or not one of the
        /// four offered levels; compared with _tracelevelUIControl at save so the level is written
        /// only when the selection moved away from what was loaded.
        /// </summary>
        private int _tracelevelConfiguration;
        /// <summary>
        /// Level of the current combo box selection, kept up to date by
        /// comboBoxTracelevel_SelectedIndexChanged; starts at -1 like _tracelevelConfiguration.
        /// </summary>
        private int _tracelevelUIControl;
        private OposClientSettings _clientSettings;
        private SalesServiceManager _salesServiceManager;
        /// <summary>
        /// Status icons for the web service check, loaded in Initialize: unknown before any check,
        /// working while a check runs, then OK or error per service.
        /// </summary>
        private Image checkWebserviceUnknown;
        private Image checkWebserviceWorking;
        private Image checkWebserviceOK;
        private Image checkWebserviceError;
        /// <summary>
        /// UI culture of the thread that ran Initialize; WriteValuesToConfig compares a newly
        /// picked culture against it, and the maintenance worker thread adopts it so the external
        /// program gets the same culture name.
        /// </summary>
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Culture chosen in the language drop-down, null until the user picks one.
        /// </summary>
        private CultureInfo _newCultureInfo;
        /// <summary>
        /// Runs the external maintenance program; a new worker is created for each click of the
        /// maintenance button.
        /// </summary>
        private BackgroundWorker _deviceMaintenanceAppWorker;
        private readonly ToolTip _tooltipCheckWebservice = new ToolTip();
        private readonly List<ShiftStatusInfo> _shiftStatusInfoList = new List<ShiftStatusInfo>();
        /// <summary>
        /// Internal printer type names read by DetectPrinterTypes, sorted; always listed when the
        /// printer type drop-down opens.
        /// </summary>
        private readonly List<string> _availablePrinters = new List<string>();
        /// <summary>
        /// Internal names that IsCoderSimulator accepts, sorted; added to the drop-down only when
        /// the current type is one of them or Shift was pressed on the combo box.
        /// </summary>
        private readonly List<string> _availableSimulators = new List<string>();
        /// <summary>
        /// Set by a Shift key press on cmbPrinterType and cleared when its drop-down closes, so the
        /// simulator entries appear only for that one opening.
        /// </summary>
        private bool _isShiftKeyDown;
        /// <summary>
        /// Windows printer options staged from WindowsPrinterSettingsForm; they start as copies of
        /// the stored settings in MapConfigParams and reach _clientSettings only in
        /// WriteWindowsPrinterSettingsToConfig, where each difference also flags PrinterOnly.
        /// </summary>
        private bool _newWindwsPrinterPrintDialogSetting;
        private bool _newWindowsPrinterPrintPreviewSetting;
        private bool _newWindowsPrinterTicketBorderSetting;
        private string _newWindowsPrinterUsePrintmaskSetting;
        private string _newWindowsPrinterPrinterNameSetting;

        #endregion

        #region properties

        /// <summary>
        /// Exposes the accumulated change flags; assigning ChangesInfo.None here is the only way to
        /// reset them before another round of edits.
        /// </summary>
        public ConfiguratorCtrl.ChangesInfo ChangesInfoX
        {
            get { return _changesInfo; }
            set { _changesInfo = value; }
        }

        /// <summary>
        /// True once any edit written by WriteValuesToConfig needs a restart rather than a device
        /// or fiscal reload.
        /// </summary>
        public bool Restart
        {
            get
            {
                return _restart;
            }
        }

        /// <summary>
        /// Reports at most one pending error per call, the URI error first, then the data carrier
        /// error, each as a warning box. The reported flag is cleared before returning false, so a
        /// repeated call without a new WriteValuesToConfig reports the next pending error or
        /// returns true.
        /// </summary>
        public bool IsValid()
        {
            if (_uriError)
            {
                StandardMessageBox.Show(
                        Resources.WebServiceUriError,
                        Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        string.Empty
                    );

                _uriError = false;
                return false;
            }

            if (_dcError)
            {
                StandardMessageBox.Show(
                        Resources.ConfigurationDcError,
                        Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        string.Empty
                    );

                _dcError = false;
                return false;
            }

            return true;
        }


        #endregion

        #region constructor

        /// <summary>
        /// InitializeComponent builds the controls and wires their events; the handlers read
        /// _clientSettings, so Initialize has to be called before the control is used.
        /// </summary>
        public ConfiguratorCtrl()
        {
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads every tab from the given settings and sales service manager. Both arguments are
        /// required; null throws ArgumentNullException before any field is touched. The steps run
        /// in order: payment shift tab, service check icons, MapConfigParams (which also fills the
        /// printer tab through the type selection event), ticket chip list, receipt copy range,
        /// trace level, web service trace flag, language bar and receipt templates.
        /// </summary>
        public void Initialize(OposClientSettings clientSettings, SalesServiceManager salesServiceManager)
        {
            if (clientSettings == null)
            {
                throw new ArgumentNullException("clientSettings");
            }

            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }

            _clientSettings = clientSettings;
            _salesServiceManager = salesServiceManager;

            // Captured before any language is picked, so WriteValuesToConfig can tell whether the
            // user chose a different culture.
            _cultureInfo = Thread.CurrentThread.CurrentUICulture;

            if (Settings.Default.UsePaymentAndShift)
            {
                DateTime now = DateTime.Now;
                // MaxDate is set before the values so neither picker can move past the current
                // time; both start at now, which already meets the From ≤ To rule kept by the
                // ValueChanged handlers.
                dateTimePickerShiftTo.MaxDate = now;
                dateTimePickerShiftFrom.Value = now;
                dateTimePickerShiftTo.Value = now;

                // The "*" entry carries a null status and is selected by default;
                // buttonShiftReport_Click adds no status filter when the selected entry's status
                // has no value.
                _shiftStatusInfoList.Add(new ShiftStatusInfo("*", null));
                _shiftStatusInfoList.Add(new ShiftStatusInfo("Closed", ShiftStatusEnum.Closed));
                _shiftStatusInfoList.Add(new ShiftStatusInfo("Open", ShiftStatusEnum.Open));
                _shiftStatusInfoList.Add(new ShiftStatusInfo("Paused", ShiftStatusEnum.Paused));
                _shiftStatusInfoList.Add(new ShiftStatusInfo("Validated", ShiftStatusEnum.Validated));

                // DisplayMember and ValueMember name the ShiftStatusInfo properties by string, so
                // they must match those property names.
                comboBoxShiftStatus.DataSource = _shiftStatusInfoList;
                comboBoxShiftStatus.DisplayMember = "Text";
                comboBoxShiftStatus.ValueMember = "ShiftStatusEnum";
                comboBoxShiftStatus.SelectedIndex = 0;

                checkBoxPaymentRandom.Checked = _clientSettings.PaymentRandom;

                if (_salesServiceManager != null)
                {
                    tbxUrlPaymentShiftService.Text = _salesServiceManager.Config.PaymentShiftServiceDescriptor.Url.ToString();
                }
            }

            // Without payment and shift support the whole tab is removed rather than disabled, so
            // its controls are never shown.
            if (!Settings.Default.UsePaymentAndShift)
            {
                ctrlConfiguration.TabPages.Remove(tabPagePaymentShift);
            }

            // The progress bar stays hidden until buttonCheckServices_Click shows it for a check
            // and hides it again at the end.
            progressBarCheckServices.Hide();

            checkWebserviceUnknown = Resources.servicecheck;
            checkWebserviceWorking = Resources.servicecheck_scanning;
            checkWebserviceOK = Resources.servicecheck_ok;
            checkWebserviceError = Resources.servicecheck_error;

            pictureBoxPermissionService.Image = checkWebserviceUnknown;
            pictureBoxContactService.Image = checkWebserviceUnknown;
            pictureBoxConfigurationService.Image = checkWebserviceUnknown;
            pictureBoxInventoryService.Image = checkWebserviceUnknown;
            pictureBoxSalesService.Image = checkWebserviceUnknown;

            _tooltipCheckWebservice.SetToolTip(buttonCheckServices, Resources.CheckWebservice);

            // Selecting the stored printer type inside MapConfigParams raises
            // printerType_SelectedIndexChanged, so ports, intensity ranges and printer buttons are
            // filled here as well.
            MapConfigParams();

            lsvTickets.Items.Clear();

            // When the chip ID list built from the contractors is complete, one explanatory row
            // replaces the individual entries; otherwise each chip ID gets its own row with the
            // ChipId in its Tag.
            var chipIds = SalesServiceManagerController.CreateChipIdsFromContractors();
            if (SalesServiceManagerController.ChipIdCollectionIsCompleteList(chipIds))
            {
                lsvTickets.Items.Add(new ListViewItem(Resources.ConfigurationForm_AllChipIDsEnabled));
            }
            else
            {
                foreach (ChipId chipId in chipIds)
                {
                    lsvTickets.Items.Add(CreateChipIdListViewItem(chipId));
                }
            }

            // The allowed range of receipt copies is taken from the engine.
            numericUpDownNumberOfReceipts.Minimum = CashDeskEngine.Instance.NumberOfReceiptCopiesMinimum;
            numericUpDownNumberOfReceipts.Maximum = CashDeskEngine.Instance.NumberOfReceiptCopiesMaximum;

            // Defaults for a trace level the UI cannot edit: combo box disabled and both tracking
            // fields at -1, so WriteValuesToConfig leaves TraceLevel unchanged unless a selection
            // later moves the UI field.
            comboBoxTracelevel.Enabled = false;
            _tracelevelConfiguration = -1;
            _tracelevelUIControl = -1;

            int tracelevelCurrent = clientSettings.TraceLevel;

            // A stored level of -1 leaves the combo box empty and disabled; any other value fills
            // it with the four engine levels.
            if (tracelevelCurrent != -1)
            {
                List<TracelevelInfo> tracelevelInfoList = new List<TracelevelInfo>();

                tracelevelInfoList.Add(new TracelevelInfo(CashDeskEngine.Instance.TraceLevelError, Resources.TracelevelError, Resources.TracelevelErrorDescription));
                tracelevelInfoList.Add(new TracelevelInfo(CashDeskEngine.Instance.TraceLevelWarning, Resources.TracelevelWarning, Resources.TracelevelWarningDescription));
                tracelevelInfoList.Add(new TracelevelInfo(CashDeskEngine.Instance.TraceLevelInfo, Resources.TracelevelInfo, Resources.TracelevelInfoDescription));
                tracelevelInfoList.Add(new TracelevelInfo(CashDeskEngine.Instance.TraceLevelVerbose, Resources.TracelevelVerbose, Resources.TracelevelVerboseDescription));

                // When the stored level is one of the four entries, that entry is selected; for
                // example, a stored level equal to TraceLevelInfo selects index 2.
                if (tracelevelInfoList.FindIndex(tracelevelInfo => tracelevelInfo.Tracelevel == tracelevelCurrent) != -1)
                {
                    // Einstellung ist über die UI anpassbar.
                    comboBoxTracelevel.DataSource = tracelevelInfoList;
                    comboBoxTracelevel.DisplayMember = "Text";
                    comboBoxTracelevel.ValueMember = "Tracelevel";
                    comboBoxTracelevel.SelectedIndex = tracelevelInfoList.FindIndex(tracelevelInfo => tracelevelInfo.Tracelevel == tracelevelCurrent);
                    // Setting SelectedIndex raises comboBoxTracelevel_SelectedIndexChanged, which
                    // overwrites _tracelevelUIControl; both fields are set to the stored level
                    // afterwards so that loading alone never counts as a change.
                    _tracelevelConfiguration = tracelevelCurrent;
                    _tracelevelUIControl = tracelevelCurrent;
                    comboBoxTracelevel.Enabled = true;
                }
                else
                {
                    // A stored level outside the four entries shows the first entry while
                    // _tracelevelConfiguration stays -1, so any level the selection event puts
                    // into _tracelevelUIControl differs from -1 and is written on save.
                    comboBoxTracelevel.DataSource = tracelevelInfoList;
                    comboBoxTracelevel.DisplayMember = "Text";
                    comboBoxTracelevel.ValueMember = "Tracelevel";
                    comboBoxTracelevel.SelectedIndex = 0;
                    comboBoxTracelevel.Enabled = true;
                }
            }

            checkBoxIsWSTrace.Checked =  clientSettings.WsTrace;

            InitLanguageToolStrip();

            InitReceiptTemplateComboBox(clientSettings);
        }

        /// <summary>
        /// Builds the language drop-down from a fixed list of cultures, with en-US given as the
        /// fallback entry, and places it in front of the reset button.
        /// </summary>
        private void InitLanguageToolStrip()
        {
            LanguageToolStripDropDownButton defaultButton =
                new LanguageToolStripDropDownButton(
                    new List<LanguageToolStripDropDownButton.LanguageInfo>
                    {
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("de-AT"), Resources.de_AT ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("de-DE"), Resources.de_DE ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("de-CH"), Resources.de_CH ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("fr-FR"), Resources.fr_FR ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("it-IT"), Resources.it_IT ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("pl-PL"), Resources.pl_PL ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("en-US"), Resources.en_US ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("en-GB"), Resources.en_GB ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("ru-RU"), Resources.ru_RU ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("ja-JP"), Resources.ja_JP ),
                                new LanguageToolStripDropDownButton.LanguageInfo (new CultureInfo("cs-CZ"), Resources.cs_CZ )
                    },
                    new LanguageToolStripDropDownButton.LanguageInfo(new CultureInfo("en-US"), Resources.en_US)
                )
                {
                    BackColor = System.Drawing.Color.DarkGray
                };

            // Inserted at index 0; SetDefaultLangauge looks for the drop-down at exactly that
            // index.
            toolStripLanguage.Items.Insert(0, defaultButton);

            toolStripLanguage.ImageScalingSize = new Size(24, 24);

            // Culture picks are only recorded in _newCultureInfo; the settings change only in
            // WriteValuesToConfig.
            defaultButton.CultureChanged += new LanguageToolStripDropDownButton.CultureChangedEventHandler(languageInfo_CultureChanged);
        }

        /// <summary>
        /// Rebuilds the receipt template list from the '|' separated ReceiptStylesheetUri. Known
        /// file names get a localized display name and keep the token as stored; other tokens go
        /// through the one-argument ReceiptTemplateIdentifier constructor. A null setting adds
        /// nothing, and the remove button starts disabled until
        /// listBoxReceiptTemplates_SelectedIndexChanged sees a selection.
        /// </summary>
        private void InitReceiptTemplateComboBox(OposClientSettings clientSettings)
        {
            buttonReceiptTemplateRemove.Enabled = false;
            if (clientSettings.ReceiptStylesheetUri != null)
            {
                // Example: "Receipt.xsl|ReceiptSmall.xsl" gives two tokens, listed as the default
                // and the small template; an empty string gives one empty token.
                string[] receiptTemplateFileList = clientSettings.ReceiptStylesheetUri.Split('|');

                foreach (string receiptTemplateFile in receiptTemplateFileList)
                {
                    // Only an empty setting reaches this branch, since it splits into a single
                    // empty token; it is listed as the default template with URI "Receipt.xsl",
                    // and WriteReceiptTemplateToConfig turns a lone default back into an empty
                    // string, so the value survives a load and save.
                    if (string.IsNullOrEmpty(clientSettings.ReceiptStylesheetUri) && receiptTemplateFileList.Length < 2)
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateDefault,
                                "Receipt.xsl"
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "Receipt.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateDefault,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "ReceiptWithoutTax.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateWithoutTax,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "ReceiptSmall.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateSmall,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "ReceiptWithoutPrices.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateWithoutPrices,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "ReceiptContractor.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateContractor,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "ReceiptContractorWithoutTaxes.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateContractorWithoutTaxes,
                                receiptTemplateFile
                                )
                            );
                    }
                    else if (Path.GetFileName(receiptTemplateFile) == "BookingInfoWithoutTaxes.xsl")
                    {
                        this.listBoxReceiptTemplates.Items.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateBookingInfoWithoutTaxes,
                                receiptTemplateFile
                                )
                            );
                    }
                    else
                    {
                        // Any other file name goes through the one-argument constructor; if that
                        // throws, the token is left out of the list without notice.
                        try
                        {
                            this.listBoxReceiptTemplates.Items.Add(
                                new ReceiptTemplateIdentifier(
                                    receiptTemplateFile)
                                );
                        }
                        catch
                        {
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Records the culture chosen in the language drop-down and cancels a pending reset to the
        /// default language, so whichever of the two actions came last wins.
        /// </summary>
        void languageInfo_CultureChanged(object sender, EventArgs eventArgs)
        {
            _newCultureInfo = ((LanguageToolStripDropDownButton.LanguageEventArgs)eventArgs).CultureInfo;
            _resetCultureInfo = false;
        }

        /// <summary>
        /// Keeps _tracelevelUIControl in step with the selection; WriteValuesToConfig compares it
        /// with the level loaded in Initialize.
        /// </summary>
        private void comboBoxTracelevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            _tracelevelUIControl = ((TracelevelInfo)comboBoxTracelevel.SelectedItem).Tracelevel;
        }

        /// <summary>
        /// Builds a ticket row whose Tag keeps the ChipId itself. If the converter throws, the row
        /// shows the localized chip ID label followed by the ChipId's own string.
        /// </summary>
        private ListViewItem CreateChipIdListViewItem(ChipId chipId)
        {
            ListViewItem item = new ListViewItem
            {
                Tag = chipId
            };
            try
            {
                item.Text = ChipIdEnumConverter.Instance.ConvertToString(chipId);
            }
            catch
            {
                item.Text = Resources.ChipID + " " + chipId.ToString();
            }

            return item;
        }

        /// <summary>
        /// Reads the offered printer models from AvailableConfigParams under the keys
        /// PrinterModel0, PrinterModel1 and so on, splits them into real printers and simulators,
        /// and sorts both lists. The combo box then receives only the currently configured type;
        /// cmbPrinterType_DropDown fills the full list when the user opens it.
        /// </summary>
        private void DetectPrinterTypes()
        {
            string s = "PrinterModel";
            string availPrinter = "notAvailable";
            int numberOfPrinters = 0;
            // The scan stops at the first index whose value is "notAvailable", so models must be
            // numbered without gaps: with PrinterModel0 and PrinterModel2 present but
            // PrinterModel1 missing, only the first is found.
            while (!(AvailableConfigParams.Get(s + numberOfPrinters.ToString())).Equals(availPrinter))
            {
                string printerType = AvailableConfigParams.Get(s + numberOfPrinters.ToString());
                if (IsCoderSimulator(printerType))
                {
                    _availableSimulators.Add(printerType);
                }
                else
                {
                    _availablePrinters.Add(printerType);
                }

                numberOfPrinters++;
            }

            _availablePrinters.Sort();
            _availableSimulators.Sort();

            // Selecting the converted type raises printerType_SelectedIndexChanged, which fills
            // ports and intensity ranges for it. An internal type without a display name converts
            // to an empty string.
            cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(_clientSettings.DeviceType));
            cmbPrinterType.SelectedItem = ConvertPrinterTypeToUI(_clientSettings.DeviceType);
        }

        /// <summary>
        /// Treats the two simulator types and the Windows printer alike, which keeps all three out
        /// of the regular printer list in the drop-down.
        /// </summary>
        private bool IsCoderSimulator(string printerSet)
        {
            var coderSim = "CoderSimulator";
            var coderSimGui = "CoderSimulatorGui";
            var windowsPrinter = "WindowsPrinter";
            if (printerSet == coderSim || printerSet == coderSimGui || printerSet == windowsPrinter)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps an internal device type to its localized display name; for example, "COx70" becomes
        /// Resources.PrinterType_Cox70TX. Matching is exact and case-sensitive; any unlisted name,
        /// including null, returns an empty string.
        /// </summary>
        public static string ConvertPrinterTypeToUI(string internalPrinterType)
        {
            string returnValue = string.Empty;

            switch (internalPrinterType)
            {
                case "COx70":
                    returnValue = Resources.PrinterType_Cox70TX;
                    break;

                case "Cox70TDM":
                    returnValue = Resources.PrinterType_Cox70TDM;
                    break;

                case "KeyDetectorDuo":
                    returnValue = Resources.PrinterType_KeyDetector;
                    break;

                case "KeyDetector.Gate":
                    returnValue = Resources.PrinterType_KeyDetector_Gate;
                    break;

                case "MobileReader.Gate":
                    returnValue = Resources.PrinterType_MobileReader_Gate;
                    break;

                case "CoderBasic":
                    returnValue = Resources.PrinterType_CoderBasic;
                    break;

                case "CoderUnlimited":
                    returnValue = Resources.PrinterType_CoderUnlimited;
                    break;

                case "CoderLight":
                    returnValue = Resources.PrinterType_CoderLight;
                    break;

                case "CoderSimulator":
                    returnValue = Resources.PrinterType_CoderSimulator;
                    break;

                case "CoderSimulatorGui":
                    returnValue = Resources.PrinterType_CoderSimulatorGUI;
                    break;

                case "ManualSerialNumberInputDevice":
                    returnValue = Resources.PrinterType_ManualSerialNumberInputDevice;
                    break;

                case "WindowsPrinter":
                    returnValue = Resources.PrinterType_WindowsPrinter;
                    break;

                case "None":
                    returnValue = Resources.PrinterType_None;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Reverse of ConvertPrinterTypeToUI: compares the display text with each localized name
        /// ignoring case and returns the internal type. Null and unknown text give an empty string,
        /// which WriteValuesToConfig would store as DeviceType. If two resources share a text, the
        /// first test in this chain wins.
        /// </summary>
        public static String ConvertPrinterTypeFromUI(string uiPrinterType)
        {
            if (uiPrinterType == null)
            {
                return String.Empty;
            }
            string returnValue = string.Empty;

            if (uiPrinterType.Equals(Resources.PrinterType_Cox70TX, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "COx70";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_Cox70TDM, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "Cox70TDM";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_KeyDetector, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "KeyDetectorDuo";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_KeyDetector_Gate, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "KeyDetector.Gate";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_MobileReader_Gate, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "MobileReader.Gate";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_CoderBasic, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "CoderBasic";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_CoderUnlimited, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "CoderUnlimited";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_CoderLight, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "CoderLight";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_CoderSimulator, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "CoderSimulator";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_CoderSimulatorGUI, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "CoderSimulatorGui";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_ManualSerialNumberInputDevice, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "ManualSerialNumberInputDevice";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_WindowsPrinter, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "WindowsPrinter";
            }
            else if (uiPrinterType.Equals(Resources.PrinterType_None, StringComparison.OrdinalIgnoreCase))
            {
                returnValue = "None";
            }

            return returnValue;
        }

        /// <summary>
        /// Returns false for the two simulators, the manual serial number input, None and the
        /// Windows printer, compared case-insensitively, and true for every other type, including
        /// an empty string; btnDeviceMaintenanceApp_Click returns early on false.
        /// </summary>
        private bool IsCoderMaintenable(string coderType)
        {
            if (coderType.Equals("CoderSimulator", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if (coderType.Equals("CoderSimulatorGui", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if (coderType.Equals("ManualSerialNumberInputDevice", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if (coderType.Equals("None", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if (coderType.Equals("WindowsPrinter", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the ports listed under &lt;type&gt;Port0, &lt;type&gt;Port1 and so on until a key
        /// returns "notAvailable"; for CoderBasic the first key is "CoderBasicPort0". A printer
        /// type must be selected, since SelectedItem.ToString() is called, and the caller clears
        /// the port list first because this only appends.
        /// </summary>
        private void MapPrinterPort()
        {
            Int32 i = 0;
            string port = "";

            while (!(AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "Port" + i.ToString())).Equals("notAvailable"))
            {
                port = AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "Port" + i.ToString());
                cmbPrinterPort.Items.Add(port);
                i++;
            }
        }

        /// <summary>
        /// Soft eject is editable only for CoderUnlimited and CoderBasic, where it shows the stored
        /// value; for any other type the box is disabled and unchecked, and WriteValuesToConfig
        /// then leaves the stored flag alone.
        /// </summary>
        private void MapTicketSoftEject()
        {
            if (ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "CoderUnlimited" || ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "CoderBasic")
            {
                chkTicketSoftEject.Enabled = true;
                chkTicketSoftEject.Checked = _clientSettings.DeviceTicketSoftEject;
            }
            else
            {
                chkTicketSoftEject.Enabled = false;
                chkTicketSoftEject.Checked = false;
            }
        }

        /// <summary>
        /// The Windows printer settings button is visible only for the Windows printer type, and
        /// the maintenance button is disabled for it, matching IsCoderMaintenable.
        /// </summary>
        private void MapPrinterPreview()
        {
            btnWindowsPrinter.Visible = (ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "WindowsPrinter");

            btnMaintenanceApp.Enabled = (ConvertPrinterTypeFromUI(cmbPrinterType.Text) != "WindowsPrinter");
        }

        /// <summary>
        /// Tray configuration is offered only for CoderUnlimited, COx70 and the simulator with GUI.
        /// </summary>
        private void MapKeycardFromTray()
        {
            if (ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "CoderUnlimited" || ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "COx70" || ConvertPrinterTypeFromUI(cmbPrinterType.Text) == "CoderSimulatorGui")
            {
                this.btnTrayConfig.Enabled = true;
            }
            else
            {
                btnTrayConfig.Enabled = false;
            }

        }

        /// <summary>
        /// Sets the ranges of both intensity track bars from the &lt;type&gt;BurnMin/BurnMax and
        /// &lt;type&gt;EraseMin/EraseMax parameters, puts each thumb at the midpoint of its range
        /// and shows the values in the percent labels. A pair containing "NONE" or "notAvailable"
        /// disables its bar and leaves it at range 0 to 0 with value 0. A value that is neither
        /// sentinel nor an integer makes Int32.Parse throw.
        /// </summary>
        private void MapPrinterBurn()
        {
            Int32 burnMin = 0, burnMax = 0, intensityMin = 0, intensityMax = 0, averagePrintIntensity = 0, averageEraseIntensity = 0;

            string burnMinPort = Convert.ToString(AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "BurnMin"));
            string burnMaxPort = Convert.ToString(AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "BurnMax"));

            if ((burnMinPort.Equals("NONE") || burnMaxPort.Equals("NONE")) || (burnMinPort.Equals("notAvailable") || burnMaxPort.Equals("notAvailable")))
            {
                tbrPrintIntensity.Enabled = false;
            }
            else
            {
                tbrPrintIntensity.Enabled = true;
                burnMin = Int32.Parse(burnMinPort);
                burnMax = Int32.Parse(burnMaxPort);
                // Integer midpoint, rounded down: a range of 30 to 75 gives (30 + 75) / 2 = 52.
                averagePrintIntensity = (burnMin + burnMax) / 2;
            }

            string intensityMinPort = Convert.ToString(AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "EraseMin"));
            string intensityMaxPort = Convert.ToString(AvailableConfigParams.Get(ConvertPrinterTypeFromUI(cmbPrinterType.SelectedItem.ToString()) + "EraseMax"));

            if ((intensityMinPort.Equals("NONE") || intensityMaxPort.Equals("NONE")) || (intensityMinPort.Equals("notAvailable") || intensityMaxPort.Equals("notAvailable")))
            {
                tbrEraseIntensity.Enabled = false;
            }
            else
            {
                tbrEraseIntensity.Enabled = true;
                intensityMin = Int32.Parse(intensityMinPort);
                intensityMax = Int32.Parse(intensityMaxPort);
                averageEraseIntensity = (intensityMin + intensityMax) / 2;
            }
            // Ranges are set before values so each value lies inside its new range; SetTrackBar
            // may replace the midpoint with the stored intensity afterwards.
            tbrPrintIntensity.SetRange(burnMin, burnMax);
            tbrEraseIntensity.SetRange(intensityMin, intensityMax);
            tbrPrintIntensity.Value = averagePrintIntensity;
            tbrEraseIntensity.Value = averageEraseIntensity;

            lblPrintIntensityPercent.Text = tbrPrintIntensity.Value.ToString() + " %";
            lblEraseIntensityPercent.Text = tbrEraseIntensity.Value.ToString() + " %";
        }

        private void MapCurrencyCode()
        {
        }

        /// <summary>
        /// Applies the stored print and erase intensities only if they fall inside the ranges
        /// MapPrinterBurn set; otherwise the midpoint stays. Example: range 30 to 75 with a stored
        /// 90 keeps 52, while a stored 40 moves the thumb and label to 40.
        /// </summary>
        private void SetTrackBar()
        {
            int printintensity = _clientSettings.DevicePrintIntensity;
            int eraseIntesity = _clientSettings.DeviceEraseIntensity;
            if (printintensity >= tbrPrintIntensity.Minimum && printintensity <= tbrPrintIntensity.Maximum)
            {
                tbrPrintIntensity.Value = printintensity;
                lblPrintIntensityPercent.Text = printintensity.ToString() + " %";
            }

            if (eraseIntesity >= tbrEraseIntensity.Minimum && eraseIntesity <= tbrEraseIntensity.Maximum)
            {
                tbrEraseIntensity.Value = eraseIntesity;
                lblEraseIntensityPercent.Text = eraseIntesity.ToString() + " %";
            }
        }

        /// <summary>
        /// Copies the stored settings into every tab. Order matters: DetectPrinterTypes must run
        /// first, because selecting the printer type fills the port list and intensity ranges that
        /// the next three lines choose from.
        /// </summary>
        private void MapConfigParams()
        {
            DetectPrinterTypes();
            cmbPrinterPort.SelectedItem = _clientSettings.DeviceCommunicationPort;
            chkTicketSoftEject.Checked = _clientSettings.DeviceTicketSoftEject;
            SetTrackBar();

            // Service URLs come from the manager's configuration; the timeout text is loaded in
            // the same branch and parsed back by WriteValuesToConfig.
            if (_salesServiceManager != null)
            {
                tbxUrlPermissionService.Text = _salesServiceManager.Config.PermissionServiceDescriptor.Url.ToString();
                tbxUrlSalesService.Text = _salesServiceManager.Config.SalesServiceDescriptor.Url.ToString();
                tbxUrlInventoryService.Text = _salesServiceManager.Config.InventoryServiceDescriptor.Url.ToString();
                tbxUrlContactService.Text = _salesServiceManager.Config.ContactServiceDescriptor.Url.ToString();
                tbxUrlConfigurationService.Text = _salesServiceManager.Config.SalesConfigurationServiceDescriptor.Url.ToString();
                tbxServiceTimeout.Text = _clientSettings.WebServiceTimeout.ToString();
            }

            FillCountryCodeComboBox();

            // With custom URIs the host box is locked and shows a placeholder, and ComposeUrls
            // does nothing, so the URLs above stay as configured. Otherwise loading the host text
            // raises host_TextChanged when the text changes, which replaces the URLs above with
            // ones composed from that host.
            if (Settings.Default.UseCustomUris)
            {
                tbxHost.ReadOnly = true;
                tbxHost.Text = "<UseCustomUris>";
            }
            else
            {
                tbxHost.Text = _clientSettings.WsHost;
            }
            tbxUser.Text = _clientSettings.ServiceAuthenticationUser;
            // If the stored password cannot be decrypted, it is replaced in the settings by a
            // fixed encrypted default and that default is shown, so the Decrypt call in
            // WriteValuesToConfig works on a value that decrypts.
            try
            {
                tbxPassword.Text = OposDataProtection.Decrypt(_clientSettings.ServiceAuthenticationPassword);
            }
            catch
            {
                _clientSettings.ServiceAuthenticationPassword = OposDataProtection.Encrypt("defaultPWD");
                tbxPassword.Text = "defaultPWD";
            }
            tbxClient.Text = _clientSettings.ServiceAuthenticationClient;
            tbxOrganization.Text = _clientSettings.ServiceAuthenticationOrganization;
            tbxPointOfSale.Text = _clientSettings.ServiceAuthenticationPointOfSale;
            checkBoxReadTicketSerialNumberOnly.Checked = _clientSettings.ReadTicketSerialNumberOnly;
            // The check box means key logon and is the inverse of AutoLogon: AutoLogon true shows
            // it unchecked.
            checkBoxKeyLogon.Checked = !_clientSettings.AutoLogon;
            checkBoxMultiKeyLogon.Checked = _clientSettings.MultipleKeyLogon;
            UpdateKeyLogonClientsListView();
            // Applied after both logon check boxes are loaded; with key logon off it clears the
            // multi key logon box, overriding the stored MultipleKeyLogon in the UI, and with key
            // logon on it empties and disables the user and password boxes just filled.
            SetLogonUIdependOnKeyLogonState(checkBoxKeyLogon.Checked);
            chkBoxAutoReceipt.Checked = _clientSettings.AutoReceipt;
            chkBoxSmallPickupReceipt.Checked = _clientSettings.SmallPickupReceipt;
            checkBoxAddressHeaderOnReceipt.Checked = _clientSettings.PrintReceiptHeader;
            chkAllowPrintingOfReceiptFromTransactionList.Checked = _clientSettings.AllowPostReceiptFromBasketTransactionlist;
            chkBoxBulkReservationProduction.Checked = _clientSettings.BulkReservationProduction;
            numericUpDownNumberOfReceipts.Value = _clientSettings.NumberOfReceipts;
            chkBoxForceContactAssignment.Checked = _clientSettings.ForceContactAssignment;
            chkBoxCreateNewContactByDefault.Checked = _clientSettings.CreateNewContactByDefault;

            // fiscal
            tbxCommChannel.Text = _clientSettings.FiscalCommunicationChannel;
            tbxCurrencyCode.Text = _clientSettings.FiscalCurrencyCode;
            tbxTaxNumber.Text = _clientSettings.FiscalTaxRegistrationNumber;
            tbxDeviceId.Text = _clientSettings.FiscalDeviceId;
            tbxContractorName.Text = _clientSettings.FiscalContractorName;
            tbxContractorAddress1.Text = _clientSettings.FiscalContractorAddress1stLine;
            tbxContractorAddress2.Text = _clientSettings.FiscalContractorAddress2ndLine;
            tbxContractorZip.Text = _clientSettings.FiscalContractorZipCode;
            tbxContractorCity.Text = _clientSettings.FiscalContractorCity;
            // Cleared first so that a missing or unparsable country code below leaves no country
            // selected.
            cmbCountryCode.SelectedItem = null;
            // pickup receipt
            if (_clientSettings.PickUpReceiptBarcodeType == "Code93")
            {
                // Combo box indexes map to barcode names: 0 is Code39, 1 Code93, 2 Code128, 3
                // QRCode. Any other stored value shows index 0 and is written back as "Code39" by
                // WriteValuesToConfig.
                comboBoxBarcodeTypes.SelectedIndex = 1;
            }
            else if (_clientSettings.PickUpReceiptBarcodeType == "Code128")
            {
                comboBoxBarcodeTypes.SelectedIndex = 2;
            }
            else if (_clientSettings.PickUpReceiptBarcodeType == "QRCode")
            {
                comboBoxBarcodeTypes.SelectedIndex = 3;
            }
            else
            {
                comboBoxBarcodeTypes.SelectedIndex = 0;
            }

            checkBoxAllowReservations.Checked = _clientSettings.ReservationClient;
            // Country code
            try
            {
                // The stored code is an enum member name of Oss.Common.CountryCode; it is turned
                // into the converter's display string to select it in the sorted combo box. A name
                // that does not parse makes Enum.Parse throw, and the empty catch leaves the combo
                // box without a selection.
                if (!string.IsNullOrEmpty(_clientSettings.FiscalContractorCountryCode))
                {
                    Oss.Common.CountryCode countryCode = (Oss.Common.CountryCode)
                                                    Enum.Parse(
                                                        typeof(Oss.Common.CountryCode),
                                                        _clientSettings.FiscalContractorCountryCode
                                                    );
                    cmbCountryCode.SelectedItem =
                        (string)CountryCodeEnumConverter.Instance.ConvertTo(
                                    countryCode,
                                    typeof(string)
                                );
                }
            }
            catch
            {
            }

            //initial WindowsPrinter settings
            _newWindwsPrinterPrintDialogSetting = _clientSettings.WindowsPrinterPrintDialog;
            // Staging fields start equal to the stored Windows printer settings, so
            // WriteWindowsPrinterSettingsToConfig sees no change unless btnWindowsPrinter_Click
            // replaced them.
            _newWindowsPrinterPrintPreviewSetting = _clientSettings.WindowsPrinterPrintPreview;
            _newWindowsPrinterTicketBorderSetting = _clientSettings.WindowsPrinterTicketBorder;
            _newWindowsPrinterUsePrintmaskSetting = _clientSettings.WindowsPrinterUsePrintmask;
            _newWindowsPrinterPrinterNameSetting = _clientSettings.WindowsPrinterPrinterName;
        }

        /// <summary>
        /// Returns false for any string containing a backslash or one the Uri constructor rejects,
        /// tracing the exception message; a relative text such as "abc" fails because the
        /// constructor needs an absolute URI. A null argument throws on Contains before the try
        /// block.
        /// </summary>
        public bool CheckWebServiceUri(string uriToCheck)
        {
            if (uriToCheck.Contains("\\"))
            {
                return false;
            }

            try
            {
                new Uri(uriToCheck);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies every tab back into the settings object. For most fields the stored value is
        /// compared with the UI first and the difference is OR-ed into _changesInfo, then the new
        /// value is written, so the comparisons must stay ahead of the assignments. Printer fields
        /// flag PrinterOnly, connection and logon fields flag ConfigChangedRebootOfBusinessLogic,
        /// and multi key logon, WS tracing and culture set _restart.
        /// </summary>
        public void WriteValuesToConfig()
        {
            // The comparison uses the internal name, so only a change of the actual device type
            // counts.
            if (!_clientSettings.DeviceType.Equals(ConvertPrinterTypeFromUI(this.cmbPrinterType.Text)))
            {
                _changesInfo |= ChangesInfo.PrinterOnly;
            }

            if (!_clientSettings.DeviceCommunicationPort.Equals(this.cmbPrinterPort.Text))
            {
                _changesInfo |= ChangesInfo.PrinterOnly;
            }

            if(_clientSettings.DevicePrintIntensity!= this.tbrPrintIntensity.Value)
            {
                _changesInfo |= ChangesInfo.PrinterOnly;
            }

            if (_clientSettings.DeviceEraseIntensity != this.tbrEraseIntensity.Value)
            {
                _changesInfo |= ChangesInfo.PrinterOnly;
            }

            // All four device values are stored after the comparisons, whether or not any
            // differed; the port is stored trimmed.
            _clientSettings.DeviceType = ConvertPrinterTypeFromUI(this.cmbPrinterType.Text);
            _clientSettings.DeviceCommunicationPort = this.cmbPrinterPort.Text.Trim();
            _clientSettings.DevicePrintIntensity = this.tbrPrintIntensity.Value;
            _clientSettings.DeviceEraseIntensity = this.tbrEraseIntensity.Value;

            StringCollection chipIdCheckedCollection = new StringCollection();
            foreach (ListViewItem item in lsvTickets.CheckedItems)
            {
                chipIdCheckedCollection.Add ( item.Tag.ToString() );
            }

            // Soft eject is stored only for the two types that enable the check box; for other
            // types the stored value is left as it was.
            if (ConvertPrinterTypeFromUI(this.cmbPrinterType.Text) == "CoderUnlimited" || ConvertPrinterTypeFromUI(this.cmbPrinterType.Text) == "CoderBasic")
            {
                bool currentSoftEjectValue = _clientSettings.DeviceTicketSoftEject;
                if (!currentSoftEjectValue.Equals(this.chkTicketSoftEject.Checked))
                {
                    _changesInfo |= ChangesInfo.PrinterOnly;
                }
                _clientSettings.DeviceTicketSoftEject = this.chkTicketSoftEject.Checked;
            }

            // allow WS-Host change high-level, only
            if(!Settings.Default.UseCustomUris)
            {
                // With custom URIs on, the host box holds a placeholder, so the host is neither
                // compared nor stored; otherwise a changed, trimmed host is stored and flags a
                // business logic reboot.
                if (_clientSettings.WsHost != this.tbxHost.Text.Trim())
                {
                    _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
                    _clientSettings.WsHost = this.tbxHost.Text.Trim();
                }
            }

            // Compared as text: a stored 30 against a typed "030" counts as changed even though
            // both parse to the same number.
            if (!_clientSettings.WebServiceTimeout.ToString().Equals(tbxServiceTimeout.Text))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            uint dcErg = 0;
            ulong dcNr = 0;
            uint dcCl = 0;
            // A user name that parses as a data carrier number sets _dcError; the value is still
            // saved below, and IsValid reports it afterwards.
            if (DataCarrierHelper.TryParseDataCarrierNumber(tbxUser.Text.Trim(), out dcErg, out dcNr, out dcCl))
            {
                _dcError = true;
            }

            // A non-integer timeout shows a warning and keeps the stored timeout.
            try
            {
                _clientSettings.WebServiceTimeout = Convert.ToInt32(this.tbxServiceTimeout.Text.Trim());
            }
            catch
            {
                StandardMessageBox.Show(
                        Resources.ConfigErrorTimeoutNotInt,
                        Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        string.Empty
                    );
            }

            // The stored password is decrypted for comparison; MapConfigParams made sure it
            // decrypts. When key logon is on, the password box was emptied, so a stored non-empty
            // password counts as changed and an encrypted empty password is saved.
            if (!OposDataProtection.Decrypt(_clientSettings.ServiceAuthenticationPassword).Equals(this.tbxPassword.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            if (!_clientSettings.ServiceAuthenticationUser.Equals(this.tbxUser.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            if (!_clientSettings.ServiceAuthenticationClient.Equals(this.tbxClient.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            if (!_clientSettings.ServiceAuthenticationOrganization.Equals(this.tbxOrganization.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            if (!_clientSettings.ServiceAuthenticationPointOfSale.Equals(this.tbxPointOfSale.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            // Since the check box is the inverse of AutoLogon, equal values mean the logon mode
            // was switched; for example, AutoLogon true with the box now checked is a change.
            if (_clientSettings.AutoLogon == checkBoxKeyLogon.Checked)
            {
                _changesInfo |= ChangesInfo.ConfigChangedRebootOfBusinessLogic;
            }

            if (_clientSettings.AllowPostReceiptFromBasketTransactionlist != chkAllowPrintingOfReceiptFromTransactionList.Checked)
            {
                _changesInfo |= ChangesInfo.AllowReceiptPrintingFromRecentTransactionList;
            }

            // Switching multiple key logon requests a restart rather than a reboot flag.
            if (_clientSettings.MultipleKeyLogon != checkBoxMultiKeyLogon.Checked)
            {
                _restart = true;
            }

            // Stored values are the trimmed UI texts; the password is encrypted again even when it
            // did not change.
            _clientSettings.AutoLogon = !checkBoxKeyLogon.Checked;
            _clientSettings.ServiceAuthenticationUser = this.tbxUser.Text.Trim();
            _clientSettings.ServiceAuthenticationPassword = OposDataProtection.Encrypt(this.tbxPassword.Text.Trim());
            _clientSettings.ServiceAuthenticationClient = this.tbxClient.Text.Trim();
            _clientSettings.ServiceAuthenticationOrganization = this.tbxOrganization.Text.Trim();
            _clientSettings.ServiceAuthenticationPointOfSale = this.tbxPointOfSale.Text.Trim();
            _clientSettings.ReadTicketSerialNumberOnly = checkBoxReadTicketSerialNumberOnly.Checked;
            _clientSettings.AutoReceipt = chkBoxAutoReceipt.Checked;
            _clientSettings.SmallPickupReceipt = chkBoxSmallPickupReceipt.Checked;
            _clientSettings.PrintReceiptHeader = checkBoxAddressHeaderOnReceipt.Checked;
            _clientSettings.AllowPostReceiptFromBasketTransactionlist = chkAllowPrintingOfReceiptFromTransactionList.Checked;
            _clientSettings.BulkReservationProduction = chkBoxBulkReservationProduction.Checked;
            _clientSettings.ForceContactAssignment = chkBoxForceContactAssignment.Checked;
            _clientSettings.CreateNewContactByDefault = chkBoxCreateNewContactByDefault.Checked;
            _clientSettings.PaymentRandom = checkBoxPaymentRandom.Checked;
            _clientSettings.NumberOfReceipts = (int)numericUpDownNumberOfReceipts.Value;
            _clientSettings.MultipleKeyLogon = checkBoxMultiKeyLogon.Checked;

            // Writes the trace level only when the selection differs from what Initialize loaded;
            // with an uneditable level both are -1 and nothing is written.
            if (_tracelevelUIControl != _tracelevelConfiguration)
            {
                _clientSettings.TraceLevel = _tracelevelUIControl;
            }

            if (checkBoxIsWSTrace.Checked != _clientSettings.WsTrace)
            {
                _clientSettings.WsTrace = checkBoxIsWSTrace.Checked;
                _restart = true;
            }

            // A reset to the default language writes an empty culture name; otherwise a picked
            // culture other than the one captured in Initialize writes its name. Both cases
            // request a restart.
            if (_resetCultureInfo)
            {
                _clientSettings.Culture = "";
                _restart = true;
            }
            else if (_newCultureInfo != null && _newCultureInfo != _cultureInfo)
            {
                _clientSettings.Culture = _newCultureInfo.Name;
                _restart = true;
            }

            // Inverse of the barcode mapping in MapConfigParams; index 0 and no selection (-1)
            // both store "Code39".
            if (comboBoxBarcodeTypes.SelectedIndex == 1)
            {
                _clientSettings.PickUpReceiptBarcodeType = "Code93";
            }
            else if (comboBoxBarcodeTypes.SelectedIndex == 2)
            {
                _clientSettings.PickUpReceiptBarcodeType = "Code128";
            }
            else if (comboBoxBarcodeTypes.SelectedIndex == 3)
            {
                _clientSettings.PickUpReceiptBarcodeType = "QRCode";
            }
            else
            {
                _clientSettings.PickUpReceiptBarcodeType = "Code39";
            }

            _clientSettings.ReservationClient = checkBoxAllowReservations.Checked;

            // These run last, so _changesInfo already holds the flags above when the fiscal and
            // Windows printer comparisons add theirs.
            WriteFiscalDeviceValuesToConfig();

            WriteReceiptTemplateToConfig();

            WriteWindowsPrinterSettingsToConfig();
        }

        /// <summary>
        /// Writes each staged Windows printer value that differs from the stored one and flags
        /// PrinterOnly for it; the string settings are compared with !=, which for strings compares
        /// contents.
        /// </summary>
        private void WriteWindowsPrinterSettingsToConfig()
        {
            //WindowsPrinter settings
            if (_newWindwsPrinterPrintDialogSetting != _clientSettings.WindowsPrinterPrintDialog)
            {
                _clientSettings.WindowsPrinterPrintDialog = _newWindwsPrinterPrintDialogSetting;
                _changesInfo |= ChangesInfo.PrinterOnly;
            }
            if (_newWindowsPrinterPrintPreviewSetting != _clientSettings.WindowsPrinterPrintPreview)
            {
                _clientSettings.WindowsPrinterPrintPreview = _newWindowsPrinterPrintPreviewSetting;
                _changesInfo |= ChangesInfo.PrinterOnly;
            }
            if (_newWindowsPrinterTicketBorderSetting != _clientSettings.WindowsPrinterTicketBorder)
            {
                _clientSettings.WindowsPrinterTicketBorder = _newWindowsPrinterTicketBorderSetting;
                _changesInfo |= ChangesInfo.PrinterOnly;
            }
            if (_newWindowsPrinterUsePrintmaskSetting != _clientSettings.WindowsPrinterUsePrintmask)
            {
                _clientSettings.WindowsPrinterUsePrintmask = _newWindowsPrinterUsePrintmaskSetting;
                _changesInfo |= ChangesInfo.PrinterOnly;
            }
            if (_newWindowsPrinterPrinterNameSetting != _clientSettings.WindowsPrinterPrinterName)
            {
                _clientSettings.WindowsPrinterPrinterName = _newWindowsPrinterPrinterNameSetting;
                _changesInfo |= ChangesInfo.PrinterOnly;
            }
        }

        /// <summary>
        /// Joins the file names of the listed templates with '|' into ReceiptStylesheetUri,
        /// dropping any directory part. The default template alone is written as an empty string,
        /// which InitReceiptTemplateComboBox reads back as the default: [Default] gives "",
        /// [Default, Small] gives "Receipt.xsl|ReceiptSmall.xsl", and an empty list also gives "".
        /// Any exception is traced and leaves the stored value unchanged.
        /// </summary>
        private void WriteReceiptTemplateToConfig()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (object item in this.listBoxReceiptTemplates.Items)
                {
                    ReceiptTemplateIdentifier identifier = item as ReceiptTemplateIdentifier;
                    if (identifier != null)
                    {
                        if (stringBuilder.Length > 0)
                        {
                            stringBuilder.Append("|");
                        }
                        // The default entry is recognised by its localized display name, not by
                        // its file.
                        if (identifier.Name == Resources.ReceiptTemplateDefault)
                        {
                            if (this.listBoxReceiptTemplates.Items.Count > 1)
                            {
                                stringBuilder.Append(Path.GetFileName(identifier.Uri));
                            }
                            else
                            {
                                stringBuilder.Append("");
                            }
                        }
                        else
                        {
                            stringBuilder.Append(Path.GetFileName(identifier.Uri));
                        }
                    }
                }

                _clientSettings.ReceiptStylesheetUri = stringBuilder.ToString();
            }
            catch (Exception e)
            {
                TorvoZo.Common.Trace.Trace.WriteException("Receipt template config error", e, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// Compares the nine fiscal text fields and the country with the stored values, flagging
        /// FiscalDeviceOnly for any difference, then stores the trimmed texts. btnServiceDlg_Click
        /// also calls it, so these flags and values can be set before the user saves.
        /// </summary>
        private void WriteFiscalDeviceValuesToConfig()
        {
            if (!_clientSettings.FiscalCommunicationChannel.Equals(this.tbxCommChannel.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalCurrencyCode.Equals(this.tbxCurrencyCode.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalTaxRegistrationNumber.Equals(this.tbxTaxNumber.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalDeviceId.Equals(this.tbxDeviceId.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalContractorName.Equals(this.tbxContractorName.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalContractorAddress1stLine.Equals(this.tbxContractorAddress1.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalContractorAddress2ndLine.Equals(this.tbxContractorAddress2.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalContractorZipCode.Equals(this.tbxContractorZip.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            if (!_clientSettings.FiscalContractorCity.Equals(this.tbxContractorCity.Text.Trim()))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }
            // The selected display text is turned back into the enum member name; an empty box or
            // a text the converter rejects leaves an empty code.
            string countryCode = string.Empty;
            if (!string.IsNullOrEmpty(cmbCountryCode.Text))
            {
                try
                {
                    countryCode = ((Oss.Common.CountryCode)
                                CountryCodeEnumConverter.Instance.ConvertFrom(cmbCountryCode.Text)).ToString();
                }
                catch
                {
                }
            }
            // An empty code sets no flag; it is stored below like any other value.
            if (countryCode.Length > 0 && !_clientSettings.FiscalContractorCountryCode.Equals(countryCode))
            {
                _changesInfo |= ChangesInfo.FiscalDeviceOnly;
            }

            _clientSettings.FiscalCommunicationChannel = this.tbxCommChannel.Text.Trim();
            _clientSettings.FiscalCurrencyCode = this.tbxCurrencyCode.Text.Trim();
            _clientSettings.FiscalTaxRegistrationNumber = this.tbxTaxNumber.Text.Trim();
            _clientSettings.FiscalDeviceId = this.tbxDeviceId.Text.Trim();
            _clientSettings.FiscalContractorName = this.tbxContractorName.Text.Trim();
            _clientSettings.FiscalContractorAddress1stLine = this.tbxContractorAddress1.Text.Trim();
            _clientSettings.FiscalContractorAddress2ndLine = this.tbxContractorAddress2.Text.Trim();
            _clientSettings.FiscalContractorZipCode = this.tbxContractorZip.Text.Trim();
            _clientSettings.FiscalContractorCity = this.tbxContractorCity.Text.Trim();
            _clientSettings.FiscalContractorCountryCode = countryCode;
        }

        /// <summary>
        /// Compares two collections as multisets: equal counts, then both copies sorted with the
        /// same comparison and checked element by element. Example: {"b","a"} and {"a","b"} are
        /// equal; {"a","a"} and {"a","b"} are not; different counts return false at once.
        /// </summary>
        private bool IsEqualStringCollection (StringCollection c1, StringCollection c2)
        {
            bool returnValue;

            if (c1.Count != c2.Count)
            {
                returnValue = false;
            }
            else
            {
                List<String> el1 = new List<String>();
                List<String> el2 = new List<String>();

                foreach (String s in c1)
                {
                    el1.Add(s);
                }

                foreach (String s in c2)
                {
                    el2.Add(s);
                }

                el1.Sort(new Comparison<String>(StringSort));
                el2.Sort(new Comparison<String>(StringSort));

                bool allEqual = true;

                for (int i = 0; i < el1.Count; i++)
                {
                    if (el1[i] != el2[i])
                    {
                        allEqual = false;
                        break;
                    }
                }

                returnValue = allEqual;
            }

            return returnValue;
        }

        /// <summary>
        /// Uses String.CompareTo, a culture-sensitive comparison; a null s1 throws.
        /// </summary>
        private int StringSort (String s1, string s2)
        {
            return s1.CompareTo(s2);
        }


        #endregion

        #region EventHandler

        /// <summary>
        /// Rebuilds the printer tab for the newly selected type in order: ports, intensity ranges,
        /// soft eject, tray button, Windows printer and maintenance buttons. The port list is
        /// cleared first because MapPrinterPort only appends.
        /// </summary>
        private void printerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbPrinterPort.Items.Clear();
            MapPrinterPort();
            MapPrinterBurn();
            MapTicketSoftEject();
            MapKeycardFromTray();
            MapPrinterPreview();

            // The first port is preselected; during loading MapConfigParams then replaces it with
            // the stored port.
            if (cmbPrinterPort.Items.Count > 0)
            {
                cmbPrinterPort.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Scroll is raised for user moves of the thumb; programmatic value changes update the
        /// labels in MapPrinterBurn and SetTrackBar instead.
        /// </summary>
        private void tbrPrintIntensity_Scroll(object sender, EventArgs e)
        {
            lblPrintIntensityPercent.Text = tbrPrintIntensity.Value.ToString() + " %";
        }

        private void tbrEraseIntensity_Scroll(object sender, EventArgs e)
        {
            lblEraseIntensityPercent.Text = tbrEraseIntensity.Value.ToString() + " %";
        }

        /// <summary>
        /// Every change of the host text, whether typed, loaded or dropped, recomposes the five
        /// service URLs.
        /// </summary>
        private void host_TextChanged(object sender, EventArgs e)
        {
            ComposeUrls(this.tbxHost.Text.Trim());
        }


        private void port_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// complete webservice URIs (after input of Url host by user)
        /// </summary>
        /// <param name="hostInput"></param>
        private void ComposeUrls(string hostInput)
        {
            if (Settings.Default.UseCustomUris)
            {
                return;
            }

            // Each URL is the secure protocol prefix, the host, a slash and a fixed path per
            // service; the check button then probes these texts.
            string protocolSecure = ConfiguratorManager.UrlProtocolSSL;

            tbxUrlPermissionService.Text = protocolSecure + hostInput + "/" + ConfiguratorManager.UrlPermPathDefaultDTA;
            tbxUrlSalesService.Text = protocolSecure + hostInput + "/" + ConfiguratorManager.UrlSalesPathDefaultDTA;
            tbxUrlInventoryService.Text = protocolSecure + hostInput + "/" + ConfiguratorManager.UrlInventoryPathDefaultDTA;
            tbxUrlContactService.Text = protocolSecure + hostInput + "/" + ConfiguratorManager.UrlContactPathDefaultDTA;
            tbxUrlConfigurationService.Text = protocolSecure + hostInput + "/" + ConfiguratorManager.UrlConfigurationPathDefaultDTA;
        }

        /// <summary>
        /// Runs the external maintenance program for the selected device without blocking the UI
        /// thread. Types for which IsCoderMaintenable is false return at once. The parent form is
        /// disabled and taken out of topmost mode for the run, and the worker receives the internal
        /// type and the selected port; DeviceMaintenanceAppWorker_Completed undoes the form
        /// changes.
        /// </summary>
        private void btnDeviceMaintenanceApp_Click(object sender, EventArgs e)
        {
            if (!IsCoderMaintenable(ConvertPrinterTypeFromUI((string)cmbPrinterType.SelectedItem)))
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            this.ParentForm.Enabled = false;

            this.ParentForm.TopMost = false;
            _deviceMaintenanceAppWorker = new BackgroundWorker();
            _deviceMaintenanceAppWorker.DoWork += DeviceMaintenanceAppWorker_DoWork;
            _deviceMaintenanceAppWorker.RunWorkerCompleted +=

                    DeviceMaintenanceAppWorker_Completed;
            string[] argArray = new string[2];

            argArray[0] = ConvertPrinterTypeFromUI((string)cmbPrinterType.SelectedItem);

            argArray[1] = (string) cmbPrinterPort.SelectedItem;
            this._deviceMaintenanceAppWorker.RunWorkerAsync(argArray);

        }

        /// <summary>
        /// Runs on the UI thread after the worker ends; making the form topmost, focusing it and
        /// clearing topmost again brings it back in front once the external program has closed.
        /// </summary>
        private void DeviceMaintenanceAppWorker_Completed(object sender, RunWorkerCompletedEventArgs args)
        {
            this.ParentForm.TopMost = true;
            this.ParentForm.Enabled = true;
            this.ParentForm.Focus();
            this.ParentForm.TopMost = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On the worker thread: takes the current ticket handler out of service, starts the
        /// maintenance program with arguments "&lt;type&gt; &lt;port&gt; &lt;culture&gt;" and waits
        /// for it to exit, then in finally re-creates the handler with the saved configuration and
        /// UI provider, waits for its coding device and logs on again. Without a ticket handler
        /// nothing happens. Exceptions from the launch and from the restore are both ignored.
        /// </summary>
        private void DeviceMaintenanceAppWorker_DoWork(object sender, DoWorkEventArgs args)
        {

            // Sets the worker's UI culture to the one captured in Initialize, so that culture's
            // name becomes the program's third argument.
            Thread.CurrentThread.CurrentUICulture = this._cultureInfo;
            TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;

            if (ticketHandler != null)
            {
                TicketHandlerConfig ticketHandlerConfig = ticketHandler.TicketHandlerConfig;
                var ticketProcessingUIProvider =
                    ticketHandler.TicketProcessingUIProvider;
                try
                {
                    // The handler is removed before the program starts and restored in finally,
                    // even when starting the program fails.
                    SalesServiceManagerController.RemoveTicketHandler(ticketHandlerConfig);
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(((string[])args.Argument)[0]);
                    stringBuilder.Append(" ");
                    stringBuilder.Append(((string[])args.Argument)[1]);
                    stringBuilder.Append(" ");
                    stringBuilder.Append(Thread.CurrentThread.CurrentUICulture.Name);

                    string deviceMaintenanceAppName = "TorvoZo.Opos.DeviceMaintenanceApplication.exe";
                    var startInfo = new ProcessStartInfo((Path.Combine(Application.StartupPath, deviceMaintenanceAppName)), stringBuilder.ToString())
                    {
                        WindowStyle = ProcessWindowStyle.Normal
                    };

                    Process coderProcess = Process.Start(startInfo);

                    coderProcess.WaitForExit();
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        SalesServiceManagerController.SetTicketHandler(ticketHandlerConfig, ticketProcessingUIProvider);
                        // The wait passed to WaitUntilCodingDeviceIsInitialized is 15000, raised
                        // to 60000 when the re-created handler drives a WindowsPrinterDevice.
                        int timeout = 15000;
                        if (SalesServiceManagerController.TicketHandler.CodingDevice is WindowsPrinterDevice)
                        {
                            timeout = 60000;
                        }
                        SalesServiceManagerController.TicketHandler.WaitUntilCodingDeviceIsInitialized(timeout);
                        SalesServiceManagerController.Logon(this._clientSettings.AutoLogon);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the type list each time the drop-down opens: all real printers, plus the
        /// simulators when the current type is a simulator or Shift was pressed on the box. The
        /// current selection is converted to its internal name before the clear and selected again
        /// afterwards, so it survives the rebuild when it is still offered.
        /// </summary>
        private void cmbPrinterType_DropDown(object sender, EventArgs e)
        {
            var currentSelectedPrinter = ConvertPrinterTypeFromUI((string)cmbPrinterType.SelectedItem);

            cmbPrinterType.Items.Clear();

            foreach (string printerName in _availablePrinters)
            {
                cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(printerName));
            }

            if (IsCoderSimulator(currentSelectedPrinter) || _isShiftKeyDown)
            {
                foreach (string coderSimulatorName in _availableSimulators)
                {
                    cmbPrinterType.Items.Add(ConvertPrinterTypeToUI(coderSimulatorName));
                }
            }

            cmbPrinterType.SelectedItem = ConvertPrinterTypeToUI(currentSelectedPrinter);
        }

        /// <summary>
        /// Shift is recorded on key down and cleared in cmbPrinterType_DropDownClosed, so pressing
        /// Shift before opening the list reveals the simulators for that opening only.
        /// </summary>
        private void cmbPrinterType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
            {
                _isShiftKeyDown = true;
            }
        }

        private void cmbPrinterType_DropDownClosed(object sender, EventArgs e)
        {
            _isShiftKeyDown = false;
        }

        private void cmbPrinterType_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Appends every display value of the country converter; the combo box is sorted, so the
        /// list appears alphabetical by display text.
        /// </summary>
        private void FillCountryCodeComboBox()
        {
            foreach (string displayValue in CountryCodeEnumConverter.Instance.DisplayValues)
            {
                cmbCountryCode.Items.Add(displayValue);
            }
        }

        /// <summary>
        /// Probes a service by a GET on its URL plus "?wsdl", with a 3 second timeout. It returns
        /// true only for status 200; any other status returns false with an empty message, and any
        /// exception, including a timeout or an invalid URI, returns false with the exception
        /// message.
        /// </summary>
        private bool CheckWebservice(string webserviceUrl, out string exceptionMessage)
        {
            string wsdlDeclaration = webserviceUrl + "?wsdl";
            exceptionMessage = "";
            HttpClient httpClient;
            try
            {
                httpClient = new HttpClient();
                httpClient.Timeout = new TimeSpan(0, 0, 3);// 3 seconds
                // The request runs on a pool thread and .Result blocks the caller until it ends;
                // exceptions arrive wrapped in an AggregateException, whose message is what the
                // caller logs.
                HttpResponseMessage httpResponseMessage =
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        return await httpClient.GetAsync
                            (
                                new Uri(wsdlDeclaration)
                            );
                    }).Result;

                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                exceptionMessage = ex.Message;
                return false;
            }

            return true;
        }

        private void numericUpDownNumberOfReceipts_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Advances the progress bar one step, shows the status icon, lets the UI repaint with
        /// DoEvents and then pauses one second on the UI thread, so a full check of five services
        /// takes at least five seconds.
        /// </summary>
        private void UpdateWebserviceStatus(PictureBox pictureBox, Image icon)
        {
            progressBarCheckServices.PerformStep();

            pictureBox.Image = icon;
            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Checks the five service URLs one after another on the UI thread, marking each icon OK or
        /// error and collecting the failures into one message shown at the end.
        /// </summary>
        private void buttonCheckServices_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            progressBarCheckServices.Show();
            Application.DoEvents();

            // The bar starts with one step of 10, then each of the five services adds 18: 10 + 5 ×
            // 18 = 100, which fills a bar whose maximum is 100.
            progressBarCheckServices.Value = 0;
            progressBarCheckServices.Step = 10;
            progressBarCheckServices.PerformStep();
            Application.DoEvents();
            progressBarCheckServices.Step = 18;

            StringBuilder exceptionLog = new StringBuilder();

            pictureBoxPermissionService.Image = checkWebserviceWorking;
            pictureBoxContactService.Image = checkWebserviceWorking;
            pictureBoxConfigurationService.Image = checkWebserviceWorking;
            pictureBoxInventoryService.Image = checkWebserviceWorking;
            pictureBoxSalesService.Image = checkWebserviceWorking;
            Application.DoEvents();

            System.Threading.Thread.Sleep(200);

            // test permission service
            string requestUrl = tbxUrlPermissionService.Text.Trim();
            PictureBox pictureBox = pictureBoxPermissionService;
            string caption = lblPermissionService.Text.Trim();
            string exceptionMessage;
            if (CheckWebservice(requestUrl, out exceptionMessage))
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceOK);
            }
            else
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceError);
                // Each failure adds caption, URL and exception message on separate lines followed
                // by a blank line; the same format is used for all five services.
                exceptionLog.Append(caption + "\r\n" + requestUrl + "\r\n" + exceptionMessage + "\r\n\r\n");
            }

            // test sales service
            requestUrl = tbxUrlSalesService.Text.Trim();
            pictureBox = pictureBoxSalesService;
            caption = lblSalesService.Text.Trim();
            if (CheckWebservice(requestUrl, out exceptionMessage))
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceOK);
            }
            else
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceError);
                exceptionLog.Append(caption + "\r\n" + requestUrl + "\r\n" + exceptionMessage + "\r\n\r\n");
            }

            // test inventory service
            requestUrl = tbxUrlInventoryService.Text.Trim();
            pictureBox = pictureBoxInventoryService;
            caption = lblInventoryService.Text.Trim();
            if (CheckWebservice(requestUrl, out exceptionMessage))
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceOK);
            }
            else
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceError);
                exceptionLog.Append(caption + "\r\n" + requestUrl + "\r\n" + exceptionMessage + "\r\n\r\n");
            }

            // test contact service
            requestUrl = tbxUrlContactService.Text.Trim();
            pictureBox = pictureBoxContactService;
            caption = lblContactService.Text.Trim();
            if (CheckWebservice(requestUrl, out exceptionMessage))
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceOK);
            }
            else
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceError);
                exceptionLog.Append(caption + "\r\n" + requestUrl + "\r\n" + exceptionMessage + "\r\n\r\n");
            }

            // test configuration service
            requestUrl = tbxUrlConfigurationService.Text.Trim();
            pictureBox = pictureBoxConfigurationService;
            caption = lblConfigurationService.Text.ToString();
            if (CheckWebservice(requestUrl, out exceptionMessage))
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceOK);
            }
            else
            {
                UpdateWebserviceStatus(pictureBox, checkWebserviceError);
                exceptionLog.Append(caption + "\r\n" + requestUrl + "\r\n" + exceptionMessage + "\r\n\r\n");
            }

            // Only failures produce a message; when every service answers OK the bar simply hides.
            if (exceptionLog.Length > 0)
            {
                CashDeskError.Err(CashDeskError.Error.CheckWebServiceFailed,
                                        CashDeskError.Activity.MessageBox,
                                        exceptionLog.ToString(),
                                        MessageBoxIcon.Error);
            }
            progressBarCheckServices.Hide();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the tray configurator for the selected type; on OK the tray configurations are
        /// written to the settings at once and PrinterOnly is flagged, without waiting for
        /// WriteValuesToConfig.
        /// </summary>
        private void btnTrayConfig_Click(object sender, EventArgs e)
        {
            DeviceTrayConfiguratorForm2 trayConfig = new DeviceTrayConfiguratorForm2(ConvertPrinterTypeFromUI(cmbPrinterType.Text), _clientSettings);

            if (trayConfig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _clientSettings.DeviceTrayConfigs = trayConfig.TrayConfigs;
                this._changesInfo |= ChangesInfo.PrinterOnly;
            }
        }

        /// <summary>
        /// Uploads the trace file for the current settings and shows a success box, or reports any
        /// exception through CashDeskError; the wait cursor is restored in finally either way.
        /// </summary>
        private void buttonSendTraceFile_Click(object sender, EventArgs e)
        {
            try
            {
                //define cursur Wait
                this.Cursor = Cursors.WaitCursor;

                // Upload the trace log file.
                CashDeskEngine.SendTraceFileMetadata.SendTraceFile(_clientSettings);
                StandardMessageBox.Show(
                    ApplicationBase.Properties.Resources.SendTracefileSentOkMessage,
                    Resources.OposCashDesk,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    ApplicationBase.Properties.Resources.SendTracefileSentOKHeader);
            }
            catch(Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.SendTracefileFailed,
                                            CashDeskError.Activity.MessageBox,
                                            exc
                                            );
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the trace file with Explorer, using the engine's path or, when that is empty, the
        /// trace log name in the application data directory; a launch failure is reported in an
        /// error box.
        /// </summary>
        private void buttonViewTraceFile_Click(object sender, EventArgs e)
        {
            try
            {
                string traceFilePath = CashDeskEngine.TraceFilePath;

                if(string.IsNullOrEmpty(traceFilePath))
                {
                    traceFilePath = Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Torvozo.OposCashDesk.Trace.log") ;
                }
                Process.Start("explorer", traceFilePath);
            }
            catch (Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.TraceManagerLaunchFailed,
                                            CashDeskError.Activity.MessageBox,
                                            exc.Message,
                                            MessageBoxIcon.Error
                                            );
            }
        }

        /// <summary>
        /// Re-applies the logon field rules each time the key logon box toggles, including when
        /// MapConfigParams loads it.
        /// </summary>
        private void checkBoxKeyLogon_CheckedChanged(object sender, EventArgs e)
        {
            SetLogonUIdependOnKeyLogonState(checkBoxKeyLogon.Checked);
        }

        /// <summary>
        /// Key logon empties and disables user and password and enables the multi key logon option;
        /// password logon enables the two boxes with their current text and unchecks and disables
        /// multi key logon, which hides its panel through checkBoxMultiKeyLogon_CheckedChanged when
        /// it was checked.
        /// </summary>
        private void SetLogonUIdependOnKeyLogonState(bool isKeylogon)
        {
            if (isKeylogon)
            {
                tbxUser.Text = string.Empty;
                tbxUser.Enabled = false;
                tbxPassword.Text = string.Empty;
                tbxPassword.Enabled = false;
                checkBoxMultiKeyLogon.Enabled = true;
            }
            else
            {
                tbxUser.Enabled = true;
                tbxPassword.Enabled = true;
                checkBoxMultiKeyLogon.Checked = false;
                checkBoxMultiKeyLogon.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the fiscal device service dialog at administrator level. The current fiscal fields
        /// are written to the settings first, so the device configuration is built from what is on
        /// screen, and that write also flags FiscalDeviceOnly for any difference. A missing
        /// configuration or unavailable device shows an information box; any exception shows the
        /// service menu error box.
        /// </summary>
        private void btnServiceDlg_Click(object sender, EventArgs e)
        {
            bool available = false;
            FiscalDeviceConfig fiscalDeviceConfig = null;
            try
            {
                WriteFiscalDeviceValuesToConfig();

                fiscalDeviceConfig = SalesServiceManagerController.FiscalDeviceManager.CreateFiscalDeviceConfig(_clientSettings);
                if (fiscalDeviceConfig != null)
                {
                    available = SalesServiceManagerController.FiscalDeviceManager.IsFiscalDeviceAvailable();
                }
                if (!available)
                {
                    StandardMessageBox.Show(
                        Resources.FiscalDeviceNotAvailable,
                        Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        Resources.CashDeskInfoDialogCaption);
                    return;
                }
                SalesServiceManagerController.FiscalDeviceManager.InitializeFiscalDevice(SalesServiceManagerController.SalesServiceManager, fiscalDeviceConfig);
                SalesServiceManagerController.FiscalDeviceManager.OpenFiscalDeviceServiceDialog(
                    this.Handle,
                    FiscalDeviceServiceLevel.Administrator);
            }
            catch
            {
                StandardMessageBox.Show(
                        Resources.FiscalDeviceServiceMenuError,
                        Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        Resources.CashDeskErrorDialogCaption);
            }
        }

        /// <summary>
        /// Selects the system culture in the language drop-down at index 0, with en-US as the
        /// fallback, and marks the culture for reset. The flag is set after the selection so it
        /// holds even if the selection raises CultureChanged, which would clear it; errors during
        /// the selection are ignored and the flag is still set.
        /// </summary>
        private void SetDefaultLangauge()
        {
            try
            {
                if (toolStripLanguage.Items.Count == 0)
                {
                    return;
                }

                // set default
                LanguageToolStripDropDownButton defaultButton = toolStripLanguage.Items[0] as LanguageToolStripDropDownButton;

                if (defaultButton != null)
                {
                    defaultButton.SelectLanguageInfo(SystemInfo.Instance().CultureInfo, "en-US");
                }
            }
            catch
            {
            }

            _resetCultureInfo = true;
        }

        private void toolStripButtonDefaultLanguage_Click(object sender, EventArgs e)
        {
            SetDefaultLangauge();
        }

        /// <summary>
        /// Searches shifts opened between the start of the From day and the last second of the To
        /// day, so From day 3 and To day 5 give day 3 00:00:00 to day 5 23:59:59, filtered by
        /// status unless "*" is selected, and shows them in the report dialog.
        /// </summary>
        private void buttonShiftReport_Click(object sender, EventArgs e)
        {
            ShiftSearchCriteria shiftSearchCriteria = new ShiftSearchCriteria
            {
                FromOpenTimestamp = new DateTime(dateTimePickerShiftFrom.Value.Year,
                                                    dateTimePickerShiftFrom.Value.Month,
                                                    dateTimePickerShiftFrom.Value.Day,
                                                    0, 0, 0),
                ToOpenTimestamp = new DateTime(dateTimePickerShiftTo.Value.Year,
                                                dateTimePickerShiftTo.Value.Month,
                                                dateTimePickerShiftTo.Value.Day,
                                                23, 59, 59)
            };

            ShiftSearchCriteria shiftSearchCriteria2 = shiftSearchCriteria;

            if (comboBoxShiftStatus.SelectedItem != null)
            {
                if (((ShiftStatusInfo)comboBoxShiftStatus.SelectedItem).ShiftStatusEnum.HasValue)
                {
                    shiftSearchCriteria2.ShiftStatus = ((ShiftStatusInfo)comboBoxShiftStatus.SelectedItem).ShiftStatusEnum;
                }
            }

            List<Shift> trx = SalesServiceManagerController.SalesServiceManager.GetShifts(shiftSearchCriteria2, true);


            ShiftReportForm2 dialog = new ShiftReportForm2(trx, shiftSearchCriteria2);

            dialog.ShowDialog();
        }

        private void lblClient_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each picker pulls the other along so From never lies after To; the nested ValueChanged
        /// raised by that assignment finds the pair in order and stops.
        /// </summary>
        private void dateTimePickerShiftFrom_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerShiftFrom.Value > dateTimePickerShiftTo.Value)
            {
                dateTimePickerShiftTo.Value = dateTimePickerShiftFrom.Value;
            }
        }

        /// <summary>
        /// Mirror of dateTimePickerShiftFrom_ValueChanged: moving To before From drags From to the
        /// same value.
        /// </summary>
        private void dateTimePickerShiftTo_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerShiftTo.Value < dateTimePickerShiftFrom.Value)
            {
                dateTimePickerShiftFrom.Value = dateTimePickerShiftTo.Value;
            }
        }

        /// <summary>
        /// Fills the connection fields from dropped text of the form client;user;password;host.
        /// Fewer than four tokens change nothing and tokens after the fourth are ignored, so
        /// "c;u;p;h;x" sets all four fields. Setting the host raises host_TextChanged, which
        /// recomposes the service URLs.
        /// </summary>
        private void tbpgConnections_DragDrop(object sender, DragEventArgs e)
        {
            object data = e.Data.GetData(DataFormats.Text);
            if (data != null)
            {
                string connectionString = data as string;
                if (data != null)
                {
                    try
                    {
                        // expected format: client;user;password;host
                        string[] tokens = connectionString.Split(';');
                        if (tokens.Length > 3)
                        {
                            tbxClient.Text = tokens[0];
                            tbxUser.Text = tokens[1];
                            tbxPassword.Text = tokens[2];
                            tbxHost.Text = tokens[3];
                        }

                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only text drops, shown with the move effect; other data keeps the default
        /// no-drop effect, so DragDrop is not raised for it.
        /// </summary>
        private void tbpgConnections_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Adds a keycard to client assignment straight into KeyLogonClients; an already assigned
        /// keycard number shows an error instead of overwriting, and any other exception shows the
        /// assign error. The list view is reloaded afterwards whenever the dialog ended with OK.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            MultiKeyLogonForm dialog = new MultiKeyLogonForm(null, null);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (!_clientSettings.KeyLogonClients.ContainsKey(dialog.KeycardNumber))
                    {
                        _clientSettings.KeyLogonClients.Add(dialog.KeycardNumber, dialog.Client);
                    }
                    else
                    {
                        StandardMessageBox.Show(
                            string.Format(Resources.DcAlreadyAssignedError, dialog.KeycardNumber),
                            Resources.OposCashDesk,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            string.Empty
                            );
                    }
                }
                catch
                {
                    StandardMessageBox.Show(
                    string.Format(Resources.DcAssignError, dialog.KeycardNumber),
                    Resources.OposCashDesk,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    string.Empty
                    );
                }
                UpdateKeyLogonClientsListView();
            }
        }

        /// <summary>
        /// Redraws the list from the settings dictionary: one row per keycard number with its
        /// client in the second column.
        /// </summary>
        private void UpdateKeyLogonClientsListView()
        {
            listViewKeyLogonClients.Items.Clear();
            foreach (string key in _clientSettings.KeyLogonClients.Keys)
            {
                ListViewItem listViewItem = new ListViewItem(key);
                listViewItem.SubItems.Add(_clientSettings.KeyLogonClients[key]);
                listViewKeyLogonClients.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Edits the client of the first selected keycard in place; the keycard number stays the
        /// key, and the dictionary changes immediately rather than at save.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            if (listViewKeyLogonClients.SelectedItems.Count > 0)
            {
                string keycardNumber = listViewKeyLogonClients.SelectedItems[0].Text;
                if (keycardNumber != null)
                {
                    MultiKeyLogonForm dialog = new MultiKeyLogonForm(keycardNumber, _clientSettings.KeyLogonClients[keycardNumber]);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        _clientSettings.KeyLogonClients[keycardNumber] = dialog.Client;
                        UpdateKeyLogonClientsListView();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first selected keycard from KeyLogonClients at once, without confirmation,
        /// and reloads the list.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listViewKeyLogonClients.SelectedItems.Count > 0)
            {
                string keycardNumber = listViewKeyLogonClients.SelectedItems[0].Text;
                if (keycardNumber != null)
                {
                    _clientSettings.KeyLogonClients.Remove(keycardNumber);
                    UpdateKeyLogonClientsListView();
                }
            }
        }

        /// <summary>
        /// Shows the keycard list panel only while multiple key logon is checked.
        /// </summary>
        private void checkBoxMultiKeyLogon_CheckedChanged(object sender, EventArgs e)
        {
            panelMultiKeyLogon.Visible = checkBoxMultiKeyLogon.Checked;
            string client = _clientSettings.ServiceAuthenticationClient;
        }

        /// <summary>
        /// Change and delete are enabled only while a row is selected.
        /// </summary>
        private void listViewKeyLogonClients_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonChange.Enabled = (listViewKeyLogonClients.SelectedItems.Count > 0);
            buttonDelete.Enabled = buttonChange.Enabled;
        }

        /// <summary>
        /// Offers templates not yet listed: the known file names from the Receipt folder under the
        /// startup path with their localized names, and every .xsl file in the Receipt folder under
        /// the application data directory by file name. Unknown names in the first folder are
        /// skipped. A failure in either scan is traced and the templates found so far are still
        /// offered.
        /// </summary>
        private void buttonReceiptTemplateAdd_Click(object sender, EventArgs e)
        {
            List<ReceiptTemplateIdentifier> receiptTemplateList = new List<ReceiptTemplateIdentifier>();

            try
            {
                string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Receipt"), "*.xsl");
                foreach (string file in files)
                {
                    String fileName = Path.GetFileName(file);
                    if (fileName == "Receipt.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateDefault,
                                fileName));
                    }
                    else if (fileName == "ReceiptWithoutTax.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateWithoutTax,
                                fileName));
                    }
                    else if (fileName == "ReceiptSmall.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateSmall,
                                fileName));
                    }
                    else if (fileName == "ReceiptWithoutPrices.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateWithoutPrices,
                                fileName));
                    }
                    else if (fileName == "ReceiptContractor.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateContractor,
                                fileName));
                    }
                    else if (fileName == "ReceiptContractorWithoutTaxes.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateContractorWithoutTaxes,
                                fileName));
                    }
                    else if (fileName == "BookingInfoWithoutTaxes.xsl")
                    {
                        receiptTemplateList.Add(
                            new ReceiptTemplateIdentifier(
                                Resources.ReceiptTemplateBookingInfoWithoutTaxes,
                                fileName));
                    }
                }
                files = Directory.GetFiles(Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Receipt\\"), "*.xsl");
                foreach (string file in files)
                {
                    String fileName = Path.GetFileName(file);
                    receiptTemplateList.Add(new ReceiptTemplateIdentifier(fileName));
                }
            }
            catch (Exception exc)
            {
                TorvoZo.Common.Trace.Trace.WriteException("Error initialize receipt template combo box!", exc, "Cashdesk", "OPOS");
            }

            // Drops candidates whose URI equals that of a listed entry. Candidates hold bare file
            // names while listed entries keep the token they were loaded with, so the match works
            // when the stored token is a bare file name, as WriteReceiptTemplateToConfig writes
            // it.
            List<ReceiptTemplateIdentifier> receiptTemplateListRemove = new List<ReceiptTemplateIdentifier>();
            foreach (ReceiptTemplateIdentifier r in receiptTemplateList)
            {
                foreach (object o in this.listBoxReceiptTemplates.Items)
                {
                    ReceiptTemplateIdentifier rti = o as ReceiptTemplateIdentifier;
                    if (rti != null)
                    {
                        if (rti.Uri == r.Uri)
                        {
                            receiptTemplateListRemove.Add(r);
                        }
                    }
                }
            }
            foreach (ReceiptTemplateIdentifier r in receiptTemplateListRemove)
            {
                receiptTemplateList.Remove(r);
            }

            // Only the template the user picked is added; it reaches the settings when
            // WriteReceiptTemplateToConfig runs.
            ReceiptSelectForm form = new ReceiptSelectForm(receiptTemplateList);

            if (form.ShowDialog() == DialogResult.OK)
            {
                ReceiptTemplateIdentifier receiptTemplateIdentifier = form.GetSelected();
                if (receiptTemplateIdentifier != null)
                {
                    this.listBoxReceiptTemplates.Items.Add(receiptTemplateIdentifier);
                }
            }
        }

        /// <summary>
        /// Removes the selected entry from the list only; the settings change at save.
        /// </summary>
        private void buttonReceiptTemplateRemove_Click(object sender, EventArgs e)
        {
            if (this.listBoxReceiptTemplates.SelectedItem != null)
            {
                this.listBoxReceiptTemplates.Items.Remove(this.listBoxReceiptTemplates.SelectedItem);
            }

        }

        private void listBoxReceiptTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonReceiptTemplateRemove.Enabled = this.listBoxReceiptTemplates.SelectedIndex > -1;
        }

        /// <summary>
        /// Shows the Windows printer options for the current settings; on OK the choices are kept
        /// in the staging fields and written, with PrinterOnly flags, by
        /// WriteWindowsPrinterSettingsToConfig.
        /// </summary>
        private void btnWindowsPrinter_Click(object sender, EventArgs e)
        {
            WindowsPrinterSettingsForm form = new WindowsPrinterSettingsForm(_clientSettings);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                _newWindwsPrinterPrintDialogSetting = form.WindowsPrinterPrintDialog;
                _newWindowsPrinterPrintPreviewSetting = form.WindowsPrinterPrintPreview;
                _newWindowsPrinterTicketBorderSetting = form.WindowsPrinterTicketBorder;
                _newWindowsPrinterUsePrintmaskSetting = form.WindowsPrinterUsePrintmask;
                _newWindowsPrinterPrinterNameSetting = form.WindowsPrinterPrinterName;
            }
        }

        #endregion
    }
}
